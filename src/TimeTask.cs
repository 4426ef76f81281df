/*
 * A concrete AbstractTimeTask whose DoAction runs the stored Action. Action must be set first,
 * since invoking a null delegate throws.
 */
using System;
using UnityEngine;

public class TimeTask : AbstractTimeTask
{
    private Action m_action;
    public override Action Action
    {
        get
        {
            return m_action;
        }
        set
        {
            m_action = value;
        }
    }
    public override void DoAction()
    {
        m_action();
    }
}
