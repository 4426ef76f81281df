/*
 * Watches one level's traps. Start fills the trap arrays from children when unassigned, reports
 * their total to the main game view, and freezes every falling rigidbody for 0.1 seconds before
 * releasing it. Every 0.5 seconds checkTrap looks for any active trap still shown; once none is
 * left it stops all invokes here and calls nextRound.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Engine;
using Util;
public class TrapGroupView : MonoBehaviour
{
    public TrapView[] m_trapObjs;
    public STrapGroupView[] m_strapObjs;
    private List<Rigidbody> m_bodys = new List<Rigidbody>();
    // Use this for initialization
    void Start()
    {
        // The first check runs 0.5 seconds later, after Start has filled the arrays.
        InvokeRepeating("checkTrap", 0.5f, 0.5f);
        if (m_trapObjs.Length == 0)
        {
            this.m_trapObjs = GetComponentsInChildren<TrapView>();
        }
        if (m_strapObjs.Length == 0)
        {
            this.m_strapObjs = GetComponentsInChildren<STrapGroupView>();
        }
        MainMenuView.m_this.m_MainGameView.setMissTrapNum(this.m_trapObjs.Length + this.m_strapObjs.Length);


        Rigidbody[] bodys = gameObject.GetComponentsInChildren<Rigidbody>();
        for (int i = 0; i < bodys.Length; i++)
        {
            // Only bodies that would fall are frozen and remembered, so kinematic or gravity-free
            // ones stay as they were.
            if (bodys[i].useGravity && !bodys[i].isKinematic)
            {
                bodys[i].useGravity = false;
                bodys[i].isKinematic = true;
                m_bodys.Add(bodys[i]);
            }
        }
        Invoke("startBody", 0.1f);
    }
    private void startBody()
    {
        for (int i = 0; i < m_bodys.Count; i++)
        {
            m_bodys[i].useGravity = true;
            m_bodys[i].isKinematic = false;
        }
    }
    public void startShow()
    {
    }

    private void checkTrap()
    {
        bool isAnyShow = false;
        for (int i = 0; i < m_trapObjs.Length; i++)
        {
            if (m_trapObjs[i].gameObject.activeSelf && m_trapObjs[i].m_isShow)
            {
                isAnyShow = true;
                break;
            }
        }
        if (!isAnyShow)
        {
            for (int i = 0; i < m_strapObjs.Length; i++)
            {
                if (m_strapObjs[i].gameObject.activeSelf && m_strapObjs[i].m_isShow)
                {
                    isAnyShow = true;
                }
            }
        }
        if (!isAnyShow)
        {
            // Cancelling every invoke stops checkTrap itself, so nextRound is called once.
            CancelInvoke();
            GameManager.Instance.nextRound();
        }
    }

    // Update is called once per frame
    void Update()
    {

    }
}
