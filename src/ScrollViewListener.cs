/*
 * Turns a horizontal drag into paged scrolling of content across four page positions set in Start.
 * OnBeginDrag picks a direction from the first drag delta. If the pointer then travelled more than
 * DragMinValue, OnEndDrag steps CurIndex one page and tweens content there; otherwise it snaps
 * back to the current page. canMove blocks new steps while a tween runs, and when the tween ends
 * OnPageChange is raised and Toggle highlights the matching indicator.
 */
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class ScrollViewListener : MonoBehaviour, IDragHandler, IBeginDragHandler, IEndDragHandler
{
    public float SingleItemWidth;
    public RectTransform content;
    public float DragMinValue = 5f;

    //若是要动态添加，max为子对象数量
    private int MaxIndex = 3;


    private MoveDirection direction;

    //0－n
    private int CurIndex;

    private Vector3 originalPos;
    public bool canMove = true;
    private float maxDeltaX = 0;
    public static System.Action<int> OnPageChange;//界面切换监听

    public List<int> m_PageVector;

    //记录左右按钮点击
    public List<GameObject> m_diandain;

    void Start()
    {
        // Page i sits at x = 890 - 600*i. These are appended, so any entries already in the
        // serialized list come first and shift these indices.
        m_PageVector.Add(890);
        m_PageVector.Add(290);
        m_PageVector.Add(-310);
        m_PageVector.Add(-910);
        // A duration of 0 places content on the first page at once.
        content.DOLocalMoveX(m_PageVector[0], 0);
    }

    private void MoveToNext()
    {
        // A leftward drag (negative delta) goes to the next page and a rightward drag to the
        // previous one.
        if (direction == MoveDirection.Left)
        {
            // MaxIndex defaults to 3, the last of the four positions; SetMaxIndex can lower it.
            if (CurIndex < MaxIndex)
            {
                CurIndex++;
                CheckCurIndex();
                canMove = false;
                content.DOLocalMoveX(m_PageVector[CurIndex], 0.3f).OnComplete(() =>
                    {
                        if (OnPageChange != null)
                            OnPageChange(CurIndex);
                        Toggle(CurIndex);
                        canMove = true;
                    });
            }
        }
        else if (direction == MoveDirection.Right)
        {
            if (CurIndex > 0)
            {
                CurIndex--;
                CheckCurIndex();
                canMove = false;
                content.DOLocalMoveX(m_PageVector[CurIndex], 0.3f).OnComplete(() =>
                    {
                        if (OnPageChange != null)
                            OnPageChange(CurIndex);
                        canMove = true;
                        Toggle(CurIndex);
                    });
            }
        }
    }

    //点击移动到比索引滚动
    public void CheckCurIndex()
    {
        // Clamps to 0..3 whatever MaxIndex is, matching the four positions added in Start.
        if (CurIndex >= 4)
        {
            CurIndex = 3;
           }
        if (CurIndex <= 0)
        {
            CurIndex = 0;
        }
    }

    public void SetMaxIndex(int max)
    {
        // Takes a page count, so max 4 gives a last index of 3.
        MaxIndex = max - 1;
    }

    /// <summary>
    /// Jumps straight to a clamped page and raises OnPageChange at once instead of after the 0.5 s
    /// tween; canMove is not checked.
    /// </summary>
    public void SetCurIndex(int index)
    {
        CurIndex = index;
        CheckCurIndex();
        content.DOLocalMoveX(m_PageVector[CurIndex], 0.5f);
        Toggle(CurIndex);
        if (OnPageChange != null)
            OnPageChange(CurIndex);
    }

    public void ResetPosition()
    {
        // Restores the position captured in Awake, which is not page 0's x from Start.
        content.localPosition = originalPos;
    }

    void Awake()
    {
        CurIndex = 0;
        originalPos = content.localPosition;
    }

    /// <summary>
    /// 拖动事件
    /// </summary>
    /// <param name="eventData"></param>
    public void OnDrag(PointerEventData eventData)
    {
        if (Mathf.Abs(eventData.delta.x) > maxDeltaX)
        {
            maxDeltaX = Mathf.Abs(eventData.delta.x);
        }
    }

    private float m_Beginx;
    private float m_endx;

    public void OnBeginDrag(PointerEventData eventData)
    {
        Debug.Log(eventData.position);
        m_Beginx = eventData.position.x;
        // Only the first drag event's delta sets the direction. A zero delta gives None, and
        // MoveToNext then does nothing.
        if (eventData.delta.x > 0)
        {
            direction = MoveDirection.Right;
        }
        else if (eventData.delta.x < 0)
        {
            direction = MoveDirection.Left;
        }
        else
        {
            direction = MoveDirection.None;
        }
    }

    public void OnEndDrag(PointerEventData eventData)
    {
        Debug.Log(eventData.position);
        m_endx = eventData.position.x;
        // Distance is measured between the begin and end positions. With DragMinValue 5, a 4-pixel
        // drag snaps back over 0.2 s, and a longer drag made while canMove is false does nothing.
        if (Mathf.Abs(m_Beginx - m_endx) > DragMinValue)
        {
            if (canMove)
            {
                MoveToNext();
            }
        }
        else
        {
            content.DOLocalMoveX(m_PageVector[CurIndex], 0.2f);
        }

        maxDeltaX = 0;
    }

    /// <summary>
    /// 点击相应按钮，标记当前所以处于开启状态。
    /// </summary>
    /// <param name="type"></param>
    public void Toggle(int type)
    {
        // Fixed at four indicators, so m_diandain needs at least four entries; the one at type
        // turns green and the rest turn white.
        for (int i = 0; i < 4; i++)
        {
            if (i == type)
                m_diandain[type].GetComponent<Image>().color = Color.green;
            else
                m_diandain[i].GetComponent<Image>().color = Color.white;
        }

    }
    public enum MoveDirection
    {
        None,
        Left,
        Right
    }
}
