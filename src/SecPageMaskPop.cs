using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class SecPageMaskPop : MonoBehaviour
{

    //Use this for initialization

    void Awake()
    {
        // Starts fully transparent so no mask shows before the fade.
        GetComponent<Image>().color = new Color(0, 0, 0, 0);
    }
	void Start ()
    {
        // Fades to 70% black over 0.27 s.
        transform.GetComponent<Image>().DOColor(new Color(0, 0, 0, 0.7f), 0.27f);
    }
	
	// Update is called once per frame
	void Update ()
    {
		
	}
}
