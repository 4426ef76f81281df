using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A floating tip. showTipsEf pops a round tip in, holds it and fades it out; showTips1Ef shows a
/// warning that rises and fades. Both remove the tip when done.
/// </summary>
public class TipsDialogView : MonoBehaviour
{
    public Text m_Content;

    public static void showTipsEf(string text, Transform parent)
    {
        TipsDialogView view = create("Prefab/Public/TipsEf", text, parent);
        GameObject obj = view.gameObject;
        view.transform.localScale = new Vector3(0.3f, 0.3f, 0.3f);
        Sequence mySequence = DOTween.Sequence();
        mySequence.Append(view.transform.DOScale(new Vector3(1f, 1f, 1f), 0.3f).SetEase(Ease.OutBack));
        mySequence.AppendInterval(1.2f);
        mySequence.Append(view.m_Content.DOFade(0f, 0.5f));
        mySequence.AppendCallback(() => { Destroy(obj); });
    }

    public static void showTips1Ef(string text, Transform parent)
    {
        TipsDialogView view = create("Prefab/Public/Tips1Ef", text, parent);
        GameObject obj = view.gameObject;
        Sequence mySequence = DOTween.Sequence();
        mySequence.AppendInterval(0.8f);
        mySequence.Append(view.transform.DOLocalMoveY(150f, 0.6f).SetEase(Ease.OutSine));
        mySequence.Insert(0.8f, view.m_Content.DOFade(0f, 0.6f));
        mySequence.AppendCallback(() => { Destroy(obj); });
    }

    private static TipsDialogView create(string path, string text, Transform parent)
    {
        // The prefab sits active at local position zero, and the copy keeps that under parent.
        GameObject obj = Instantiate(ResourcesLoad.Load<GameObject>(path), parent);
        TipsDialogView view = obj.GetComponent<TipsDialogView>();
        view.m_Content.text = text;
        return view;
    }
}
