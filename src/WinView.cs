/*
 * Runs the level-win panel. showEf pops the panel in, sets the level label, plays the win sound,
 * unlocks a skin at fixed milestones, shows one of four random reward icons and reports the level
 * to Android. From there, clickNext shows an interstitial ad and moves to the next level.
 * clickReward plays a rewarded ad whose first callback moves on and grants the gift that matches
 * the icon chosen in showEf.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using Util;

public class WinView : MonoBehaviour {
    public Transform m_obj = null;

    public Image m_rwobjView0 = null;
    public Image m_rwobjView1 = null;
    public Image m_rwobjView2 = null;
    public Image m_rwobjView3 = null;
    
    public Text m_lvNum = null;

    /// <summary>
    /// Chosen in showEf and read by clickReward, so the granted gift matches the icon the player
    /// saw.
    /// </summary>
    private int m_rwInd = 0;

    private int m_adInd = 0;
    // Start is called before the first frame update
    void Start () {

    }

    public void showEf()
    {
        this.WinDoScale();

        // The number shown is m_missInd minus 1, so at m_missInd 6 the label shows 5.
        m_lvNum.text = "关卡:" + (Util.Singleton<GameManager>.Instance.m_UserInfo.m_missInd - 1);

        AudioManager.PlayEffectAudio("win");

        // The integer overload of Range excludes its maximum, so the index is 0, 1, 2 or 3, one
        // for each icon below.
        m_rwInd = UnityEngine.Random.Range(0, 4);

        m_rwobjView0.gameObject.SetActive(false);
        m_rwobjView1.gameObject.SetActive(false);
        m_rwobjView2.gameObject.SetActive(false);
        m_rwobjView3.gameObject.SetActive(false);

        // Milestones 6, 11, 21 and 41 set m_viewTp slots 2 to 5 and show a tip sprite. Only
        // milestone 6 also selects the new view and applies it through changeView.
        if(Util.Singleton<GameManager>.Instance.m_UserInfo.m_missInd == 6)
        {
            Util.Singleton<GameManager>.Instance.m_UserInfo.m_viewTp[2] = 1;
            Util.Singleton<GameManager>.Instance.m_UserInfo.m_selectViewInd = 2;

            MainMenuView.m_this.changeView();

            Sprite tips = ResourcesLoad.Load<Sprite>("Texture/Ui/05game_xuanzedapao/1/03");
            MainMenuView.m_this.showSkinTips(tips);
        }
        else if(Util.Singleton<GameManager>.Instance.m_UserInfo.m_missInd == 11)
        {
            Util.Singleton<GameManager>.Instance.m_UserInfo.m_viewTp[3] = 1;
            Sprite tips = ResourcesLoad.Load<Sprite>("Texture/Ui/05game_xuanzedapao/1/04");
            MainMenuView.m_this.showSkinTips(tips);
        }
        else if(Util.Singleton<GameManager>.Instance.m_UserInfo.m_missInd == 21)
        {
            Util.Singleton<GameManager>.Instance.m_UserInfo.m_viewTp[4] = 1;
            Sprite tips = ResourcesLoad.Load<Sprite>("Texture/Ui/05game_xuanzedapao/1/05");
            MainMenuView.m_this.showSkinTips(tips);
        }
        else if(Util.Singleton<GameManager>.Instance.m_UserInfo.m_missInd == 41)
        {
            Util.Singleton<GameManager>.Instance.m_UserInfo.m_viewTp[5] = 1;
            Sprite tips = ResourcesLoad.Load<Sprite>("Texture/Ui/05game_xuanzedapao/1/06");
            MainMenuView.m_this.showSkinTips(tips);
        }

        if(m_rwInd == 0)
        {
            m_rwobjView0.gameObject.SetActive(true);
        }
        else if(m_rwInd == 1)
        {
            m_rwobjView1.gameObject.SetActive(true);
        }
        else if(m_rwInd == 2)
        {
            m_rwobjView2.gameObject.SetActive(true);
        }
        else if(m_rwInd == 3)
        {
            m_rwobjView3.gameObject.SetActive(true);
        }
        
        ControlsBase<AndroidControl>.Instance.CallAndroidUseToolsFunc("SetUserLv", "" + Util.Singleton<GameManager>.Instance.m_UserInfo.m_missInd);
        MainMenuView.m_this.showHbopenview();
    }

    public void WinDoScale()
    {
        Vector3 endVal = new Vector3(1, 1, 1);
        float duration = 0.2f;

        // Starting from near-zero scale lets the OutBack ease overshoot past 1 and then settle,
        // which gives a 0.2s pop-in.
        this.m_obj.localScale = new Vector3(0.01f, 0.01f, 0.01f);
        this.m_obj.DOScale(endVal, duration).SetEase(Ease.OutBack);
    }

    private void showAd()
    {
        // No interstitial is shown when m_missInd is 3 or below. Both ad callbacks are empty, so
        // play continues whatever the ad's outcome.
        if(Util.Singleton<GameManager>.Instance.m_UserInfo.m_missInd <= 3)
        {
            return;
        }

        ControlsBase<AndroidControl>.Instance.CallAndroidUseToolsFunc("UseTools", "胜利插屏");

        ControlsBase<AdControl>.Instance.ShowIntAd("4", delegate {
        }, () => {
        });
        
        m_adInd++;
    }

    private void showEnd () {
        this.gameObject.SetActive(false);

        MainMenuView.m_this.nextMiss();
    }

    // Update is called once per frame
    void Update () {

    }

    public void clickNext () {
        this.showAd();

        this.gameObject.SetActive(false);

        // showEnd runs 0.1s later to hide the panel and call nextMiss, after showAd has already
        // started the ad request.
        this.Invoke("showEnd", 0.1f);
    }

    public void clickReward () {
        //看视频
        ControlsBase<AdControl>.Instance.ShowRwAd("3",
            delegate {
                ControlsBase<AndroidControl>.Instance.CallAndroidUseToolsFunc("UseTools", "胜利奖励");

                // showEnd calls nextMiss before ShowGift runs. Only this first callback does
                // anything; the other two are empty, so the panel stays open in those cases.
                this.showEnd();

                if(m_rwInd == 0)
                {
                    MainMenuView.m_this.ShowGift("11-1");
                }
                else if(m_rwInd == 1)
                {
                    MainMenuView.m_this.ShowGift("12-1");
                }
                else if(m_rwInd == 2)
                {
                    MainMenuView.m_this.ShowGift("13-1");
                }
                else if(m_rwInd == 3)
                {
                    MainMenuView.m_this.ShowGift("14-1");
                }
            },
            delegate
            {
            },
             delegate {
            } );
    }
}
