/*
 * Creates a UserBaseModels instance on the first Init and keeps it privately; the listener methods
 * attach and detach nothing.
 */
using Engine;
using UnityEngine;
using System.Timers;

public class UserBaseInfoControl : ControlsBase<UserBaseInfoControl>
{
    private UserBaseModels m_UserBase;
    private bool m_IsInit;

    public void Init()
    {
        if (m_IsInit == false)
        {
            m_IsInit = true;
            m_UserBase = new UserBaseModels();
            InitEventListener();
        }
    }

    public void InitEventListener()
    {
        
    }
    public void RemoveEventListener()
    {

    }
}
