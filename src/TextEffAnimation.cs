using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The score text floats up and fades out, then its object is destroyed.
/// </summary>
public class TextEffAnimation : MonoBehaviour
{
    public void startMove()
    {
        GameObject obj = gameObject;
        Sequence mySequence = DOTween.Sequence();
        mySequence.Append(transform.DOLocalMoveY(transform.localPosition.y + 80f, 0.8f).SetEase(Ease.OutSine));
        mySequence.Insert(0.4f, GetComponentInChildren<Text>().DOFade(0f, 0.4f));
        mySequence.AppendCallback(() => { Destroy(obj); });
    }
}
