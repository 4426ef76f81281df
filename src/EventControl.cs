/*
 * Plays a sound effect when the common button-click or close-button events are raised, and
 * attaches or detaches handlers for a fixed set of shared UI events. Init attaches the handlers
 * once. RemoveEventListener detaches them by passing the same keys and method groups. The
 * list-move, menu-change and dialog open/close handlers are attached but do nothing.
 */
using Engine;
using UnityEngine;
using UnityEngine.Events;

public class EventControl : ControlsBase<EventControl>
{
    /// <summary>
    /// Set by Init so a second Init call does not attach every handler a second time.
    /// </summary>
    public bool m_isInit;

    public void Init()
    {
        if (m_isInit == false)
        {
            m_isInit = true;
            InitEventListener();
        }
    }

    /// <summary>
    /// Event keys are the enum member names from ToString, so a sender must raise exactly that
    /// string. Calling this directly skips the m_isInit guard.
    /// </summary>
    public void InitEventListener()
    {
        // 初始化公共事件类型
        EventsMgr.Instance.AttachEvent(PUBLIC_EVENT_TYPE.COMMON_BUTTON_CLICK.ToString(), onButtonClick);
        EventsMgr.Instance.AttachEvent(PUBLIC_EVENT_TYPE.COMMON_CLOSEBUTTON_CLICK.ToString(), onCloseButtonClick);
        EventsMgr.Instance.AttachEvent(PUBLIC_EVENT_TYPE.COMMON_LIST_MOVE.ToString(), onListMove);
        EventsMgr.Instance.AttachEvent(PUBLIC_EVENT_TYPE.COMMON_MENU_CHANGE.ToString(), onMenuChange);
        EventsMgr.Instance.AttachEvent(PUBLIC_EVENT_TYPE.COMMON_DIALOG_OPEN.ToString(), onDialogOpen);
        EventsMgr.Instance.AttachEvent(PUBLIC_EVENT_TYPE.COMMON_DIALOG_CLOSE.ToString(), onDialogClose);
    }

    /// <summary>
    /// 释放事件监听
    /// </summary>
    public void RemoveEventListener()
    {
        // This does not reset m_isInit, so a later Init will not attach the handlers again.
        EventsMgr.Instance.DetachEvent(PUBLIC_EVENT_TYPE.COMMON_BUTTON_CLICK.ToString(), onButtonClick);
        EventsMgr.Instance.DetachEvent(PUBLIC_EVENT_TYPE.COMMON_CLOSEBUTTON_CLICK.ToString(), onCloseButtonClick);
        EventsMgr.Instance.DetachEvent(PUBLIC_EVENT_TYPE.COMMON_LIST_MOVE.ToString(), onListMove);
        EventsMgr.Instance.DetachEvent(PUBLIC_EVENT_TYPE.COMMON_MENU_CHANGE.ToString(), onMenuChange);
        EventsMgr.Instance.DetachEvent(PUBLIC_EVENT_TYPE.COMMON_DIALOG_OPEN.ToString(), onDialogOpen);
        EventsMgr.Instance.DetachEvent(PUBLIC_EVENT_TYPE.COMMON_DIALOG_CLOSE.ToString(), onDialogClose);
    }

    private void onButtonClick(object data)
    {
        // The payload is ignored; only the clip name and the fixed 0.6 volume argument differ from
        // the close-button handler.
        AudioManager.PlayEffectAudio("B02", false, 0.6f, false);
    }

    private void onCloseButtonClick(object data)
    {
        AudioManager.PlayEffectAudio("B01", false, 0.6f, false);
    }

    private void onListMove(object data)
    {

    }

    private void onMenuChange(object data)
    {

    }

    private void onDialogOpen(object data)
    {

    }

    private void onDialogClose(object data)
    {

    }
}
