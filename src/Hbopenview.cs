/*
 * Runs an ad-gated reward popup. showview resets the popup to its first panel, and closes it at
 * once if GameManager's stored value is already 19.95 or more. Watching a rewarded ad draws a
 * random value, adds it to the total and shows the second panel. A second ad adds that same value
 * again.
 */
using UnityEngine;
using UnityEngine.UI;

public class Hbopenview : MonoBehaviour
{
    public Transform m_bg1;
    public Transform m_bg2;
    public Transform m_dbbtn;
    public Text m_hbnum;
    private float m_hbval;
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
        m_bg1.gameObject.SetActive(true);
        m_bg2.gameObject.SetActive(false);
        m_dbbtn.gameObject.SetActive(true);
        m_hbval = 0f;
        if(Util.Singleton<GameManager>.Instance.getHbVal() >= 19.95)
        {
            gameObject.SetActive(false);
        }
    }

    public void clickClose()
    {
        gameObject.SetActive(false);
    }

    public void clickAdOpen()
    {
        ControlsBase<AdControl>.Instance.ShowRwAd("3", () => {
            float hbval = Util.Singleton<GameManager>.Instance.getRandHbVal();
            m_hbval = hbval;
            m_hbnum.text = hbval + "元";
            Util.Singleton<GameManager>.Instance.addHbVal(hbval);
            m_dbbtn.gameObject.SetActive(true);
            m_bg1.gameObject.SetActive(false);
            m_bg2.gameObject.SetActive(true);
        }, () => {
        }, () => {
        });
    }

    public void clickDbAdGet()
    {
        ControlsBase<AdControl>.Instance.ShowRwAd("3", () => {
            Util.Singleton<GameManager>.Instance.addHbVal(m_hbval);
            // The value was already added once in clickAdOpen, so adding m_hbval again doubles the
            // round's reward: for example, 0.3 added twice displays 0.6.
            m_hbnum.text = (m_hbval * 2f) + "元";
            m_dbbtn.gameObject.SetActive(false);
        }, () => {
        }, () => {
        });
    }
}
