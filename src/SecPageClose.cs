/*
 * Closes a popup when this Button is clicked. Particles and texts under SecPage are destroyed at
 * once and input fields are cleared. Images and Spine skeletons fade to zero alpha over 0.17 s
 * while SecPage shrinks to half size. The parent's Image then fades over 0.23 s, and 0.4 s after
 * the click the parent object, with SecPage inside it, is destroyed.
 */
using DG.Tweening;
using Spine.Unity;
using UnityEngine.UI;
using UnityEngine;

public class SecPageClose : MonoBehaviour
{
    public Image SecPage;
    // Use this for initialization
    void Start ()
    {
        GetComponent<Button>().onClick.AddListener(onClick);
    }
	
	// Update is called once per frame
	void Update () {
		
	}

    private void onClick()
    {
        // With no SecPage assigned, a click does nothing.
        if (SecPage == null)
        {
            return;
        }
        foreach (var item in SecPage.GetComponentsInChildren<ParticleSystem>())
        {
            Destroy(item.gameObject);
        }
        foreach (var item in SecPage.GetComponentsInChildren<Image>())
        {
            item.DOFade(0, 0.17f);
        }
        foreach (var item in SecPage.GetComponentsInChildren<Text>())
        {
            Destroy(item.gameObject);
        }
        foreach (var item in SecPage.GetComponentsInChildren<InputField>())
        {
            item.text = string.Empty;
        }
        foreach (var item in SecPage.GetComponentsInChildren<SkeletonAnimation>())
        {
            DOTween.To(() => item.skeleton.A, x => item.skeleton.A = x, 0, 0.17f);
        }
        DOTween.Sequence().Append(SecPage.transform.DOScale(new Vector3(0.5f, 0.5f, 0), 0.17f)).AppendCallback(() =>
        {
            SecPage.transform.parent.GetComponent<Image>().DOFade(0, 0.23f);
        });
        DOTween.Sequence().AppendInterval(0.4f).AppendCallback(() =>
        {
            Destroy(SecPage.transform.parent.gameObject);
        });
    }
}
