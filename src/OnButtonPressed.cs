/*
 * Gives a UI object a pressed look. Pointer down shrinks it to 0.92 and pointer up restores 1,
 * both keeping the sign of the current x and y scale so mirrored objects stay mirrored. Each press
 * also fires a shared click event through EventsMgr, with a separate event for an object named
 * "close". Update logs a long-press marker once a press outlasts delay and then clears isDown.
 */
using Engine;
using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// 自定义按钮Scale属性
/// </summary>
public class OnButtonPressed : MonoBehaviour,IPointerDownHandler,IPointerUpHandler,IPointerExitHandler
{
    private bool isDown;
    private float delay = 0.2f;
    private float lastIsDownTime;
    void Update()
    {
        //以下为计时相关语
        if (isDown)
        {
            if (Time.time - lastIsDownTime > delay)
            {
                Debug.Log("长按");   //长按标志
                lastIsDownTime = Time.time;
                isDown = false;
            }
        }
    }
    /// <summary>
    /// (当鼠标短按时调用一次） 
    /// </summary>
    /// <param name="eventData"></param>
    /// 
    public void OnPointerDown(PointerEventData eventData) //PointerEventData:当前鼠标的位置信息
    {
        isDown = true;
        //以下为计时语句，true记录按下时间
        lastIsDownTime = Time.time;
        // Branches are tried in order, so an axis at zero takes the first branch that fits: scale
        // (-1, 0) fails the first test and becomes (-0.92, -0.92). z always ends up positive.
        if (transform.localScale.x >= 0 && transform.localScale.y >= 0)
        {
            transform.localScale = new Vector3(0.92f, 0.92f, 0.92f);
        }
        else if (transform.localScale.x <= 0 && transform.localScale.y <= 0)
        {
            transform.localScale = new Vector3(-0.92f, -0.92f, 0.92f);
        }
        else if (transform.localScale.x >= 0 && transform.localScale.y <= 0)
        {
            transform.localScale = new Vector3(0.92f, -0.92f, 0.92f);
        }
        else if (transform.localScale.x <= 0 && transform.localScale.y >= 0)
        {
            transform.localScale = new Vector3(-0.92f, 0.92f, 0.92f);  
        }
        // Listeners receive this GameObject as the argument; only the exact name "close" selects
        // the close-button event.
        if (transform.name != "close")
        {
            EventsMgr.Instance.TriggerEvent(PUBLIC_EVENT_TYPE.COMMON_BUTTON_CLICK.ToString(), this.gameObject);
        }
        else
        {
            EventsMgr.Instance.TriggerEvent(PUBLIC_EVENT_TYPE.COMMON_CLOSEBUTTON_CLICK.ToString(), this.gameObject);
        }
    }

    /// <summary>
    /// (鼠标松开时调用一次）
    /// </summary>
    /// <param name="eventData"></param>
    public void OnPointerUp(PointerEventData eventData)
    {
       isDown = false;
        // Uses the same quadrant test as on press, so the sign chosen there is kept and only the
        // size returns to 1.
        if (transform.localScale.x >= 0 && transform.localScale.y >= 0)
        {
            transform.localScale = new Vector3(1, 1, 1);
        }
        else if (transform.localScale.x <= 0 && transform.localScale.y <= 0)
        {
            transform.localScale = new Vector3(-1, -1, 1);
        }
        else if (transform.localScale.x >= 0 && transform.localScale.y <= 0)
        {
            transform.localScale = new Vector3(1, -1, 1);
        }
        else if (transform.localScale.x <= 0 && transform.localScale.y >= 0)
        {
            transform.localScale = new Vector3(-1, 1, 1);
        }
    }
    /// <summary>
    /// 离开按钮所在区域时调用一次
    /// </summary>
    /// <param name="eventData"></param>
    public void OnPointerExit(PointerEventData eventData)
    {
        // Leaving only cancels the long-press timer and does not restore the scale.
        isDown = false;
    }

   
}
