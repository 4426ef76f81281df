using UnityEngine;
using UnityEngine.UI;

public class AdaptiveBubble : MonoBehaviour {

	public Text m_Content;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Once the text is taller than 180, the bubble follows it: a height of 200 gives 440 by
		// 250.
		if (m_Content.GetComponent<RectTransform>().sizeDelta.y> 180)
		{
			this.GetComponent<RectTransform>().sizeDelta = new Vector2(440, m_Content.GetComponent<RectTransform>().sizeDelta.y + 50);
		}
	}
}
