using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
public class GetGunTips : MonoBehaviour
{
    public Transform m_bg;
    public Image m_tipsp;
    // Start is called before the first frame update
    void Start()
    {

    }
    public void showView(Sprite sp)
    {
        m_bg.localPosition = Vector3.zero;
        m_tipsp.sprite = sp;
        m_tipsp.SetNativeSize();
        Sequence sequence = DOTween.Sequence();
        // Slides the tip 530 units along x, holds it for one second, then slides it back to its
        // start.
        sequence.Append(m_bg.DOLocalMoveX(530, 0.2f).SetEase<Tweener>(Ease.InSine));
        sequence.AppendInterval(1);
        sequence.Append(m_bg.DOLocalMoveX(0, 0.2f).SetEase<Tweener>(Ease.OutSine));
    }
    // Update is called once per frame
    void Update()
    {

    }
}
