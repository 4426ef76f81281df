/*
 * Each frame, writes the local clock's short time string into a UI Text, using the Text on the
 * same GameObject when none is assigned.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class ShowTime : MonoBehaviour
{

    public Text m_UILabel;

    void Start()
    {
        if (m_UILabel == null)
            m_UILabel = GetComponent<Text>();
    }

    // Update is called once per frame
    void Update()
    {
        if (m_UILabel != null)
        {
            DateTime theTime = DateTime.Now;
            m_UILabel.text = theTime.ToShortTimeString();
        }
    }
}
