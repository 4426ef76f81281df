/*
 * Plays a one-shot pop. Awake resets the scale to 1, then Start chains tweens to 1.35, 0.9, 1.15
 * and back to 1, taking 0.6 seconds in total.
 */
using DG.Tweening;
using UnityEngine;

public class PopRewardEff : MonoBehaviour
{
    void Awake()
    {
        transform.localScale = new Vector3(1f, 1f, 1f);
    }
	// Use this for initialization
	void Start ()
	{
        DOTween.Sequence().Append(transform.DOScale(new Vector3(1.35f, 1.35f, 1f), 0.17f)).Append(transform.DOScale(new Vector3(0.9f, 0.9f, 1f), 0.13f)).Append(transform.DOScale(new Vector3(1.15f, 1.15f, 1f), 0.13f)).Append(transform.DOScale(new Vector3(1f, 1f, 1f), 0.17f));
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
