/*
 * Runs the diamond shop popup. clickBuy index 0 plays a rewarded ad and then locks the free button
 * for a 120-second cooldown, and indexes 1 to 3 buy a product by id and show the matching diamond
 * gift. A one-second repeating loop started in Start counts the cooldown down, writes it as mm:ss,
 * and unlocks the button again at zero.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using Util;
public class ShopDiamondView : MonoBehaviour
{
    public Button m_adBtn;
    public Image m_adBtnBg;
    /// <summary>
    /// Indexed by the clickBuy argument; entry 0 is never read there, because index 0 takes the ad
    /// path instead.
    /// </summary>
    public static string[] m_purId = { "product1", "product1", "product2", "product3" };
    public Transform m_obj;
    public Text m_timeTxt;
    /// <summary>
    /// Seconds left in the free-ad cooldown; 0 means none, and loopTimes does nothing while it is
    /// 0.
    /// </summary>
    private int m_flushTimes = 0;
    public static bool m_isLook = false;
    // Use this for initialization
    void Start () {
        InvokeRepeating("loopTimes",1,1);
	}
	
	// Update is called once per frame
	void Update () {
		
	}
    // 弹窗动画
    public void WinDoScale()
    {
        Vector3 endVal = new Vector3(1.0f, 1.0f, 1.0f);
        float duration = 0.2f;
        m_obj.localScale = new Vector3(0.01f, 0.01f, 0.01f);
        m_obj.DOScale(endVal, duration).SetEase(Ease.OutBack);
    }
    // 显示钻石商店窗口
    public void ShowView()
    {
        gameObject.SetActive(true);
        WinDoScale();
    }
    public void clickBack()
    {
        AudioManager.PlayEffectAudio("click");
        transform.gameObject.SetActive(false);
    }
    public void clickBuy(int ind)
    {
        if (ind == 0)
        {
            ControlsBase<AdControl>.Instance.ShowRwAd("2", () =>
            {
                ShopDiamondView.m_isLook = true;
                if (ind == 0)
                {
                    MainMenuView.m_this.ShowGift("1-50");
                    ControlsBase<AndroidControl>.Instance.CallAndroidUseToolsFunc("UseTools", "免费钻石");
                    Engine.EventsMgr.Instance.TriggerEvent("Diamond_FreeTipsHide", null);
                    // Two minutes of cooldown, counted down one step per second by loopTimes.
                    m_flushTimes = 120;
                    m_adBtnBg.gameObject.SetActive(true);
                    this.m_timeTxt.text = "02:00";
                }
                m_adBtn.interactable = false;
            }, () =>
            {
            }, () =>
            {
            });
        }
        else
        {
            ControlsBase<AdControl>.Instance.BuyItem(m_purId[ind], () =>
        {
            if (ind == 1)
            {
                MainMenuView.m_this.ShowGift("1-500");
            }
            else if (ind == 2)
            {
                MainMenuView.m_this.ShowGift("1-1800");
            }
            else if (ind == 3)
            {
                MainMenuView.m_this.ShowGift("1-7000");
            }
        });
        }
    }
    private void loopTimes()
    {
        if (m_flushTimes > 0)
        {
            m_flushTimes--;
            if (m_flushTimes <= 0)
            {
                Engine.EventsMgr.Instance.TriggerEvent("Diamond_FreeTipsShow", null);
                m_adBtn.interactable = true;
                m_adBtnBg.gameObject.SetActive(false);
                return;
            }
            // With 75 seconds left, min is 1 and sec is 15, giving 01:15; with 65, sec is 5 and
            // the else branch pads it to 01:05. Starting from 120, min never reaches 10, so the
            // fixed leading 0 holds.
            int min = m_flushTimes / 60;
            int sec = m_flushTimes % 60;
            if (sec >= 10)
            {
                this.m_timeTxt.text = "0" + min + ":" + sec;
            }
            else
            {
                this.m_timeTxt.text = "0" + min + ":0" + sec;
            }
        }

    }
}
