using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class ScoreTxtView : MonoBehaviour
{
     public Text m_txt;
    public TextEffAnimation m_TextEffAnimation;
    // Use this for initialization
    void Start()
    {

    }

    /// <summary>
    /// Shows the value with a leading "+", for example 5 shows as "+5", then plays the text
    /// animation.
    /// </summary>
    public void showView(int val)
    {
        m_txt.text = "+" + val;
        m_TextEffAnimation.startMove();
    }

    // Update is called once per frame
    void Update()
    {

    }
}
