using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class ScoreShowView : MonoBehaviour {
    public Text m_Txt = null;
    // Start is called before the first frame update
    void Start () {
        Sequence seq = DOTween.Sequence();
        // Both tweens start at 0.2s and run together for 1s, rising 50 units while fading out,
        // 1.2s in all.
        seq.Insert(0.2f,base.transform.DOLocalMoveY(base.transform.localPosition.y + 50, 1));
        seq.Insert(0.2f,m_Txt.DOFade(0, 1));
        seq.AppendCallback(showEnd);
    }

    // Update is called once per frame
    void Update () {
    }

    private void showEnd () {
        // Detach first because Destroy only takes effect at the end of the frame.
        this.transform.SetParent(null);
        Destroy(this.gameObject);
    }
}
