/*
 * Shows GameManager's total in two labels, both read from getHbVal when the view opens, so they do
 * not change while it stays open. It also toggles a record panel. A tip text shown by clickTx
 * hides itself two seconds later through Invoke.
 */
using UnityEngine;
using UnityEngine.UI;

public class Hbview : MonoBehaviour
{
    public Transform m_jlbg;
    public Transform m_txt;
    public Text m_allje;
    public Text m_nowje;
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
        m_allje.text = Util.Singleton<GameManager>.Instance.getHbVal() + "元";
        m_nowje.text = Util.Singleton<GameManager>.Instance.getHbVal() + "元";
    }

    public void clickClose()
    {
        gameObject.SetActive(false);
    }

    public void clickJl()
    {
        m_jlbg.gameObject.SetActive(true);
    }

    public void clickCloseJl()
    {
        m_jlbg.gameObject.SetActive(false);
    }

    public void clickItem1()
    {

    }

    public void clickItem2()
    {
        
    }

    public void clickItem3()
    {
        
    }

    public void clickItem4()
    {

    }

    public void clickTx()
    {
        m_txt.gameObject.SetActive(true);
        // Repeated clicks queue one hideTx per click, each due two seconds after its own click.
        Invoke("hideTx", 2f);
    }

    private void hideTx()
    {
        m_txt.gameObject.SetActive(false);
    }
}
