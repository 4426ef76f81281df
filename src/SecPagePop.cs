/*
 * Opens a popup. Awake collapses SecPage to zero scale and makes its parent's Image transparent.
 * Start then overshoots SecPage to 1.1 and settles at 1 over 0.27 s, while the parent Image fades
 * to 0.7 alpha over 0.23 s. With SecPage unassigned nothing happens, and the parent Image is
 * optional.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class SecPagePop : MonoBehaviour
{
    public GameObject SecPage;
    void Awake()
    {
        if (SecPage != null)
        {
            SecPage.transform.localScale = new Vector3(0, 0, 0);
            if (SecPage.transform.parent.GetComponent<Image>() != null)
            {
                SecPage.transform.parent.GetComponent<Image>().DOFade(0, 0f);
            }
        }
    }
    // Use this for initialization
    void Start ()
    {
	    if (SecPage != null)
	    {
	        DOTween.Sequence().Append(SecPage.transform.DOScale(new Vector3(1.1f, 1.1f, 1.1f), 0.17f)).Append(SecPage.transform.DOScale(new Vector3(1f, 1f, 1f), 0.1f));
            if (SecPage.transform.parent.GetComponent<Image>() != null)
            {
                DOTween.Sequence().Append(SecPage.transform.parent.GetComponent<Image>().DOFade(0.7f, 0.23f));
            }
	    }
	}
	
	// Update is called once per frame
	void Update ()
    {
		
	}
}
