/*
 * Each frame, gives every active Button and Toggle under this object an OnButtonAudio component if
 * it lacks one, so controls added later also get it.
 */
using UnityEngine;
using UnityEngine.UI;

public class AddBtnPressComponent : MonoBehaviour
{
	
	
	// Update is called once per frame
	void Update ()
	{
		foreach (Button item in GetComponentsInChildren<Button> ()) {
			// The null check keeps each control to one OnButtonAudio, however many frames run.
			if (item.gameObject.GetComponent<OnButtonAudio> () == null) {
				item.gameObject.AddComponent<OnButtonAudio> ();
			}
		}
		
		foreach (Toggle item in GetComponentsInChildren<Toggle> ()) {
			if (item.gameObject.GetComponent<OnButtonAudio> () == null) {
				item.gameObject.AddComponent<OnButtonAudio> ();
			}
		}
	}

	void Awake ()
	{
	}
}
