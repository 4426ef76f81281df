/*
 * Shows a reward popup and grants the rewards it lists. ShowView splits a string such as
 * "1-50|11-2" on '|' into entries stored in m_listData. showGift lays out one slot per entry,
 * parses each entry on '-' into a type code and an amount, sets the slot's icon and text, and
 * credits diamonds or a numbered tool through GameManager. After all entries GameManager.OnPause
 * is called and the panel pops in with a scale tween.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class RewardView : MonoBehaviour
{
    public Transform m_effView;
    public Transform m_bg;
    public Image m_itembg1;
    public Image m_itembg2;
    public Image m_itembg3;
    public Image m_itembg4;
    public Image m_itembg5;
    public Image m_item1;
    public Image m_item2;
    public Image m_item3;
    public Image m_item4;
    public Image m_item5;
    public Text m_text1;
    public Text m_text2;
    public Text m_text3;
    public Text m_text4;
    public Text m_text5;
    // Use this for initialization
    void Start()
    {
    }

    /// <summary>
    /// Starts at scale 0.01 and grows to full size in 0.4 s. OutBack overshoots slightly past 1
    /// before it settles.
    /// </summary>
    public void WinDoScale()
    {
        Vector3 scaleVecEnd = new Vector3(1, 1, 1);
        float scaleTime = 0.4f;

        m_bg.localScale = new Vector3(0.01f, 0.01f, 0.01f);
        m_bg.DOScale(scaleVecEnd, scaleTime).SetEase(Ease.OutBack);
    }

    /// <summary>
    /// The list is cleared on every call, so entries from an earlier popup are never granted twice.
    /// An empty string leaves the list empty; showGift then hides the panel again without granting
    /// anything, though the getreward sound has already played.
    /// </summary>
    public void ShowView(string giftStr)
    {
        m_listData.Clear();
        this.transform.gameObject.SetActive(true);
        AudioManager.PlayEffectAudio("getreward", false, false);
        if (giftStr.Length > 0)
        {
            // For example, "1-50|13-3" yields two entries: "1-50" for 50 diamonds and "13-3" for 3
            // of tool 3.
            string[] listGift = giftStr.Split('|');
            for (int i = 0; i < listGift.Length; i++)
            {
                m_listData.Add(listGift[i]);
            }
        }
        showGift();
    }

    void showGift()
    {
        if (m_listData.Count <= 0)
        {
            this.transform.gameObject.SetActive(false);
            return;
        }

        m_itembg1.gameObject.SetActive(false);
        m_itembg2.gameObject.SetActive(false);
        m_itembg3.gameObject.SetActive(false);
        m_itembg4.gameObject.SetActive(false);
        m_itembg5.gameObject.SetActive(false);
        // Slots sit at y 65 and are centred on x 0: one entry at 0, two at ±100, three at -200, 0
        // and 200, four at ±80 and ±240, five at steps of 133. The layout covers 1 to 5 entries.
        int ind = m_listData.Count;
        if (ind == 1)
        {
            m_itembg1.gameObject.SetActive(true);
            m_itembg1.transform.localPosition = new Vector3(0f, 65f, 0f);
        }
        if (ind == 2)
        {
            m_itembg1.gameObject.SetActive(true);
            m_itembg1.transform.localPosition = new Vector3(-100f, 65f, 0f);

            m_itembg2.gameObject.SetActive(true);
            m_itembg2.transform.localPosition = new Vector3(100f, 65f, 0f);
        }
        if (ind == 3)
        {
            m_itembg1.gameObject.SetActive(true);
            m_itembg1.transform.localPosition = new Vector3(-200f, 65f, 0f);

            m_itembg2.gameObject.SetActive(true);
            m_itembg2.transform.localPosition = new Vector3(0f, 65f, 0f);

            m_itembg3.gameObject.SetActive(true);
            m_itembg3.transform.localPosition = new Vector3(200f, 65f, 0f);
        }

        if (ind == 4)
        {
            m_itembg1.gameObject.SetActive(true);
            m_itembg1.transform.localPosition = new Vector3(-240f, 65f, 0f);

            m_itembg2.gameObject.SetActive(true);
            m_itembg2.transform.localPosition = new Vector3(-80f, 65f, 0f);

            m_itembg3.gameObject.SetActive(true);
            m_itembg3.transform.localPosition = new Vector3(80f, 65f, 0f);

            m_itembg4.gameObject.SetActive(true);
            m_itembg4.transform.localPosition = new Vector3(240f, 65f, 0f);
        }

        if (ind == 5)
        {
            m_itembg1.gameObject.SetActive(true);
            m_itembg1.transform.localPosition = new Vector3(-266f, 65f, 0f);

            m_itembg2.gameObject.SetActive(true);
            m_itembg2.transform.localPosition = new Vector3(-133f, 65f, 0f);

            m_itembg3.gameObject.SetActive(true);
            m_itembg3.transform.localPosition = new Vector3(0f, 65f, 0f);

            m_itembg4.gameObject.SetActive(true);
            m_itembg4.transform.localPosition = new Vector3(133f, 65f, 0f);

            m_itembg5.gameObject.SetActive(true);
            m_itembg5.transform.localPosition = new Vector3(266f, 65f, 0f);
        }

        for (var i = 0; i < m_listData.Count; i++)
        {

            string[] arr = m_listData[i].Split('-');
            // Defaults to slot 1. The branches below pick slot i+1 for i from 0 to 4.
            Image m_item = m_item1;
            Text m_text = m_text1;
            if (i == 0)
            {
                m_item = m_item1;
                m_text = m_text1;
            }
            else if (i == 1)
            {
                m_item = m_item2;
                m_text = m_text2;
            }
            else if (i == 2)
            {
                m_item = m_item3;
                m_text = m_text3;
            }
            else if (i == 3)
            {
                m_item = m_item4;
                m_text = m_text4;
            }
            else if (i == 4)
            {
                m_item = m_item5;
                m_text = m_text5;
            }

            // Type code 1 grants diamonds, and codes 11 to 14 grant tool ids 1 to 4 through
            // AddTools. Any other code leaves the slot's previous icon and text and grants
            // nothing. arr[1] must parse as an int; int.Parse throws otherwise, and the later
            // entries, the OnPause call and the tween are then skipped.
            if (arr[0].Equals("1"))
            {
                m_item.sprite = ResourcesLoad.Load<Sprite>("Texture/Ui/07game_goumaichenggong/guoguan_zs");
                m_item.SetNativeSize();
                m_item.transform.localScale = new Vector3(0.85f, 0.85f, 0.85f);
                // For "1-50" the label reads "X50" and AddDiamonds receives 50.
                m_text.text = "X" + arr[1];
                int num = int.Parse(arr[1]);
                Util.Singleton<GameManager>.Instance.AddDiamonds(num);
            }
            else if (arr[0].Equals("11"))
            {
                m_item.sprite = ResourcesLoad.Load<Sprite>("Texture/Ui/02game_mid/game_mid_dg");
                m_item.SetNativeSize();
                m_item.transform.localScale = new Vector3(0.85f, 0.85f, 0.85f);
                m_text.text = "X" + arr[1];
                int num = int.Parse(arr[1]);
                Util.Singleton<GameManager>.Instance.AddTools(1, num);
            }
            else if (arr[0].Equals("12"))
            {
                m_item.sprite = ResourcesLoad.Load<Sprite>("Texture/Ui/02game_mid/game_mid_wx");
                m_item.SetNativeSize();
                m_item.transform.localScale = new Vector3(0.85f, 0.85f, 0.85f);
                m_text.text = "X" + arr[1];
                int num = int.Parse(arr[1]);
                Util.Singleton<GameManager>.Instance.AddTools(2, num);
            }
            else if (arr[0].Equals("13"))
            {
                m_item.sprite = ResourcesLoad.Load<Sprite>("Texture/Ui/02game_mid/game_mid_sd");
                m_item.SetNativeSize();
                m_item.transform.localScale = new Vector3(0.85f, 0.85f, 0.85f);
                m_text.text = "X" + arr[1];
                int num = int.Parse(arr[1]);
                Util.Singleton<GameManager>.Instance.AddTools(3, num);
            }
            else if (arr[0].Equals("14"))
            {
                m_item.sprite = ResourcesLoad.Load<Sprite>("Texture/Ui/02game_mid/game_mid_bl");
                m_item.SetNativeSize();
                m_item.transform.localScale = new Vector3(0.85f, 0.85f, 0.85f);
                m_text.text = "X" + arr[1];
                int num = int.Parse(arr[1]);
                Util.Singleton<GameManager>.Instance.AddTools(4, num);
            }

        }

        // Called after all grants, so the save holds the new balances.
        Util.Singleton<GameManager>.Instance.OnPause();

        WinDoScale();

    }

    public void clickClose()
    {
        // Only hides the panel. m_listData is cleared by the next ShowView.
        this.transform.gameObject.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {

    }
    //===================
    string m_giftstr = "";
    /// <summary>
    /// Filled by ShowView and read by showGift. Each entry is one 'type-amount' string.
    /// </summary>
    List<string> m_listData = new List<string>();

}
