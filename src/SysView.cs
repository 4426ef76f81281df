using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Pause panel: timeScale follows whether it is active, so disabling it by any route resumes play.
/// </summary>
public class SysView : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
    void OnEnable()
    {
        Time.timeScale = 0;
    }

    void OnDisable()
    {
        Time.timeScale = 1;
    }
    public void clickClose()
    {
        gameObject.SetActive(false);
    }
}
