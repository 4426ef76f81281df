/*
 * Polled timer counted in the integer units of Engine.SystemManager.GetLocSystemTime, so its owner
 * must call Update regularly. Once started, a countdown timer fires OnFinished and then
 * onTimerOver with the stored args when the current time passes the trigger time, and then stops.
 * Start, Stop and Continue only toggle the running flag, while Restart and ResetTriggerTime also
 * recompute the trigger from now. Count-up timers never fire.
 */
using System;
using UnityEngine;
using DG.Tweening;

public class TimerManager
{
    public void Update()
    {
        if (b_IsTricking && bIsCountDown)
        {
            m_CurrentTime = Engine.SystemManager.GetLocSystemTime();

            // The comparison is strict, so the callbacks run on the first Update after the trigger
            // time, not on it.
            if (m_CurrentTime > m_TriggerTime)
            {
                // The flag is cleared before the callbacks, so a callback that calls Restart
                // re-arms the timer instead of having that undone.
                b_IsTricking = false;

                if (OnFinished != null)
                {
                    OnFinished();
                }

                if (onTimerOver != null)
                {
                    onTimerOver(m_Args);
                }
            }
        }
    }

    /// <summary>
    /// The trigger is fixed here and Start does not recompute it, so time spent before Start counts
    /// toward the countdown.
    /// </summary>
    public TimerManager(int second, bool iscountdown = true)
    {
        m_CurrentTime = Engine.SystemManager.GetLocSystemTime();
        m_TimeOffset = second;
        m_TriggerTime = Engine.SystemManager.GetLocSystemTime() + m_TimeOffset;
        bIsCountDown = iscountdown;
    }


    public TimerManager(int second, bool iscountdown, params object[] args)
    {
        m_CurrentTime = Engine.SystemManager.GetLocSystemTime();
        m_TimeOffset = second;
        m_TriggerTime = Engine.SystemManager.GetLocSystemTime() + m_TimeOffset;
        bIsCountDown = iscountdown;
        m_Args = args;
    }

    public void Start()
    {
        b_IsTricking = true;
    }

    public void Stop()
    {
        b_IsTricking = false;
    }

    public void Continue()
    {
        b_IsTricking = true;
    }

    public void Restart()
    {
        b_IsTricking = true;
        m_CurrentTime = Engine.SystemManager.GetLocSystemTime();
        m_TriggerTime = Engine.SystemManager.GetLocSystemTime() + m_TimeOffset;
    }

    public void ResetTriggerTime(int second)
    {
        b_IsTricking = true;
        m_TimeOffset = second;
        m_CurrentTime = Engine.SystemManager.GetLocSystemTime();
        m_TriggerTime = Engine.SystemManager.GetLocSystemTime() + m_TimeOffset;
    }

    /// <summary>
    /// Also true before Start and after Stop, not only after firing.
    /// </summary>
    public bool IsTimeFinished()
    {
        return !b_IsTricking;

    }

    public int GetElapsedTime()
    {
        if (bIsCountDown)
        {
            if (b_IsTricking)
            {
                // Returns the time remaining as of the last Update's reading; for example, trigger
                // 110 and last reading 104 give 6.
                return m_TriggerTime - m_CurrentTime;
            }

            return 0;
        }
        //count up
        else
        {
            // Time since m_CurrentTime plus the offset, so a timer built with 5 reads 5 at once
            // and 8 three units later.
            return Engine.SystemManager.GetLocSystemTime() - m_CurrentTime + m_TimeOffset;
        }
    }

    public delegate void EventHandler();

    public EventHandler OnFinished;

    public delegate void OnSpecialEvent();

    public OnSpecialEvent onSpecialEvent;

    private bool b_IsTricking;

    private int m_TimeOffset;

    private int m_CurrentTime;

    private int m_TriggerTime;

    private bool bIsCountDown;

    public object[] m_Args;

    public delegate void OnTimerOver(object[] args);

    public OnTimerOver onTimerOver;
}
