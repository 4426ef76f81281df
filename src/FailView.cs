/*
 * Drives the failure screen. showView hides the revive UI, fills an effect image over 5 s, rolls
 * one of four reward items and schedules showVEnd. showVEnd pops in the revive UI, starts a 10 s
 * bar with a 9-to-0 text countdown, and schedules showCEnd at 2 s and timeEnd at 10 s. timeEnd
 * swaps the revive button for the close button and the reward area. The buttons then restart the
 * game through a rewarded ad, skip straight to timeEnd, close back to the menu, or grant the
 * rolled item after an ad.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
public class FailView : MonoBehaviour
{
    public Transform m_obj;
    public Transform m_saveBtn;
    public Transform m_closeBtn;
    public Transform m_thanksBtn;
    public Image m_timeImg;
    public Transform m_efBg;
    public Transform m_uiBg;
    public Transform m_rwBg;
    public Image m_efSp;
    public Image m_rwobjView0;
    public Image m_rwobjView1;
    public Image m_rwobjView2;
    public Image m_rwobjView3;
    /// <summary>
    /// Rolled item index 0 to 3, shown by showView and granted by clickReward as key 11 to 14 with
    /// amount 1.
    /// </summary>
    int m_rwInd;

    public Text m_lvNum;
    public Text m_timeNum;
    int m_adInd = 0;
    // Start is called before the first frame update
    void Start()
    {

    }
    public void WinDoScale()
    {
        var endVal = new Vector3(1f, 1f, 1f);
        var duration = 0.3f;
        m_obj.localScale = new Vector3(0.01f, 0.01f, 0.01f);
        m_obj.DOScale(endVal, duration).SetEase(Ease.OutBack);
    }
    public void showView()
    {
        m_rwBg.gameObject.SetActive(false);
        gameObject.SetActive(true);
        m_thanksBtn.gameObject.SetActive(false);
        m_uiBg.gameObject.SetActive(false);
        m_efBg.gameObject.SetActive(true);
        m_efSp.fillAmount = 0;
        m_efSp.DOFillAmount(1, 5);
        // Timed to match the 5 s fill so the revive UI appears when the bar is full.
        Invoke("showVEnd", 5);
        AudioManager.PlayEffectAudio("fail", false);
        // Integer Random.Range excludes the upper bound, giving 0 to 3.
        m_rwInd = Random.Range(0, 4);
        m_rwobjView0.gameObject.SetActive(false);
        m_rwobjView1.gameObject.SetActive(false);
        m_rwobjView2.gameObject.SetActive(false);
        m_rwobjView3.gameObject.SetActive(false);
        if (m_rwInd == 0)
        {
            m_rwobjView0.gameObject.SetActive(true);
        }
        else if (m_rwInd == 1)
        {
            m_rwobjView1.gameObject.SetActive(true);
        }
        else if (m_rwInd == 2)
        {
            m_rwobjView2.gameObject.SetActive(true);
        }
        else if (m_rwInd == 3)
        {
            m_rwobjView3.gameObject.SetActive(true);
        }
        MainMenuView.m_this.showHbopenview();
    }
    void showCEnd()
    {
        m_thanksBtn.gameObject.SetActive(true);
    }
    void showVEnd()
    {
        WinDoScale();
        // showCEnd reveals the thanks button 2 s into the countdown.
        Invoke("showCEnd", 2);
        m_uiBg.gameObject.SetActive(true);
        m_efBg.gameObject.SetActive(false);
        m_saveBtn.gameObject.SetActive(true);
        m_closeBtn.gameObject.SetActive(false);
        // timeEnd, the 10 s bar and the ten 1 s text steps all finish together.
        Invoke("timeEnd", 10);
        m_timeImg.fillAmount = 0;
        m_timeImg.DOFillAmount(1, 10);
        Sequence sequence = DOTween.Sequence();
        sequence.Append(m_timeNum.DOText("9", 1));
        sequence.Append(m_timeNum.DOText("8", 1));
        sequence.Append(m_timeNum.DOText("7", 1));
        sequence.Append(m_timeNum.DOText("6", 1));
        sequence.Append(m_timeNum.DOText("5", 1));
        sequence.Append(m_timeNum.DOText("4", 1));
        sequence.Append(m_timeNum.DOText("3", 1));
        sequence.Append(m_timeNum.DOText("2", 1));
        sequence.Append(m_timeNum.DOText("1", 1));
        sequence.Append(m_timeNum.DOText("0", 1));
        // The label shows the mission index in mission mode and the round index in every other
        // mode.
        if (MainMenuView.m_this.m_MainGameView.m_gameMod == GameModel.missGame)
        {
            m_lvNum.text = "关卡:" + Util.Singleton<GameManager>.Instance.m_UserInfo.m_missInd;
        }
        else
        {
            m_lvNum.text = "关卡:" + Util.Singleton<GameManager>.Instance.m_roundInd;
        }
    }
    void timeEnd()
    {
        m_saveBtn.gameObject.SetActive(false);
        m_closeBtn.gameObject.SetActive(true);
        m_rwBg.gameObject.SetActive(true);
    }
    void showEnd()
    {

    }
    void Update()
    {

    }
    public void clickSave()
    {
        ControlsBase<AdControl>.Instance.ShowRwAd("4", () =>
        {
            // Cancels every pending Invoke on this component, such as showCEnd or timeEnd, so they
            // don't fire after the restart.
            CancelInvoke();
            Util.Singleton<GameManager>.Instance.reStartGame();
            // Reports a revive event named after the current game mode.
            if (MainMenuView.m_this.m_MainGameView.m_gameMod == GameModel.missGame)
            {
                ControlsBase<AndroidControl>.Instance.CallAndroidUseToolsFunc("UseTools", "关卡复活");
            }
            else if (MainMenuView.m_this.m_MainGameView.m_gameMod == GameModel.timeEnd)
            {
                ControlsBase<AndroidControl>.Instance.CallAndroidUseToolsFunc("UseTools", "时间复活");
            }
            else
            {
                ControlsBase<AndroidControl>.Instance.CallAndroidUseToolsFunc("UseTools", "无尽复活");
            }
        }, () =>
        {

        }, () =>
        {

        });



    }
    public void clickNo()
    {

        // Declining skips the rest of the countdown and shows the close and reward options at
        // once.
        timeEnd();
    }
    public void clickClose()
    {
        AudioManager.PlayEffectAudio("button_press", false);
        gameObject.SetActive(false);
        MainMenuView.m_this.initView(true);
        // Players on mission index 3 or lower return to the menu without an interstitial.
        if (Util.Singleton<GameManager>.Instance.m_UserInfo.m_missInd <= 3)
        {
            return;

        }
        ControlsBase<AndroidControl>.Instance.CallAndroidUseToolsFunc("UseTools", "失败插屏");
        ControlsBase<AdControl>.Instance.ShowIntAd("2", () =>
        {

        }, () =>
        {
        });
        m_adInd++;
    }
    public void clickReward()
    {
        // Closing, returning to the menu and granting the item all happen in the ad's first
        // callback.
        ControlsBase<AdControl>.Instance.ShowRwAd("6", () =>
        {
            gameObject.SetActive(false);
            MainMenuView.m_this.initView(true);
            ControlsBase<AndroidControl>.Instance.CallAndroidUseToolsFunc("UseTools", "失败奖励");
            if (m_rwInd == 0)
            {
                MainMenuView.m_this.ShowGift("11-1");

            }
            else if (m_rwInd == 1)
            {
                MainMenuView.m_this.ShowGift("12-1");

            }
            else if (m_rwInd == 2)
            {
                MainMenuView.m_this.ShowGift("13-1");

            }
            else if (m_rwInd == 3)
            {
                MainMenuView.m_this.ShowGift("14-1");

            }
        }, () =>
        {

        }, () =>
        {

        });
    }
}
