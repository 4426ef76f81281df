/*
 * Flashes a full-opacity white image and fades it out over 0.5 s, then deactivates the object.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
public class LoadingView : MonoBehaviour
{
    void Start()
    {

    }
    public void showView()
    {
        transform.gameObject.SetActive(true);
        // Resetting to opaque white lets a repeated call replay the fade from the start.
        GetComponent<Image>().color = Color.white;
        Sequence sequence = DOTween.Sequence();
       
        sequence.Append(GetComponent<Image>().DOFade(0, 0.5f).SetEase<Tweener>(Ease.Linear));
        sequence.AppendCallback(() =>
        {
            transform.gameObject.SetActive(false);
        });
        sequence.SetEase(Ease.Linear);
    }
    // Update is called once per frame
    void Update()
    {

    }
}
