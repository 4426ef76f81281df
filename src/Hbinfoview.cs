using UnityEngine;
using UnityEngine.UI;

public class Hbinfoview : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void showview()
    {
        gameObject.SetActive(true);
    }

    public void clickClose()
    {
        gameObject.SetActive(false);
    }

    public void clickGet()
    {
        gameObject.SetActive(false);
        // Closing this panel hands over to Hbview through the MainMenuView instance.
        MainMenuView.m_this.showHbview();
    }
    
}
