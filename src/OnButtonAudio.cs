/*
 * Plays the "button" effect sound through AudioManager each time a pointer goes down on this
 * object, and times how long it stays down. Update logs a long-press marker once the press has
 * lasted longer than delay, then clears isDown so that the marker fires once per press. Releasing
 * the pointer or leaving the object clears isDown sooner.
 */
using Engine;
using UnityEngine;
using UnityEngine.EventSystems;

public class OnButtonAudio : MonoBehaviour,IPointerDownHandler,IPointerUpHandler,IPointerExitHandler
{
    private bool isDown;
    private float delay = 0.2f;
    private float lastIsDownTime;
    void Update()
    {
        //以下为计时相关语句
        if (isDown)
        {
            // With delay 0.2, a press at time 5.0 logs on the first frame after 5.2.
            if (Time.time - lastIsDownTime > delay)
            {
                Debug.Log("长按");//长按标志
                lastIsDownTime = Time.time;
                isDown = false;
            }
        }
       
    }
    /// <summary>
    /// (当鼠标短按时调用一次） 
    /// </summary>
    /// <param name="eventData"></param>
    public void OnPointerDown(PointerEventData eventData)//PointerEventData:当前鼠标的位置信息
    {
        isDown = true;
        //以下为计时语句，true记录按下时间
        lastIsDownTime = Time.time;

        AudioManager.PlayEffectAudio("button", false, false);
    }

    /// <summary>
    /// (鼠标松开时调用一次）
    /// </summary>
    /// <param name="eventData"></param>
    public void OnPointerUp(PointerEventData eventData)
    {
        isDown = false;
    }
    /// <summary>
    /// 离开按钮所在区域时调用一次
    /// </summary>
    /// <param name="eventData"></param>
    public void OnPointerExit(PointerEventData eventData)
    {
        isDown = false;
    }


}
