/*
 * Drives the main menu screen. Start publishes the component through the static m_this so other
 * scripts, such as PlantView, can reach MainGameView. It then builds the menu, applies the saved
 * sound setting, starts the background music, asks the Android layer about ads and queues the
 * sign-in popup. initView does the first setup and also brings the menu back; the static m_isFirst
 * flag lets only its later calls show the loading view and possibly an interstitial ad. The three
 * clickStart handlers hide the menu and hand control to MainGameView with a GameModel. The
 * settings toggles flip flags on GameManager's user info and then call GameManager.OnPause.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class MainMenuView : MonoBehaviour
{
    /// <summary>
    /// Assigned in Start. PlantView reads m_this.m_MainGameView on every trigger hit, so this is
    /// null until this component's Start has run.
    /// </summary>
    public static MainMenuView m_this;
    /// <summary>
    /// Static, so it keeps its value for the whole process rather than per instance. initView
    /// clears it on its first call, and only later calls show the loading view and roll for an ad.
    /// </summary>
    public static bool m_isFirst = true;

    public MainGameView m_MainGameView;
    public SigninView m_SigninView;
    public GiftView m_GiftView;
    public GetGunTips m_GetGunTips;
    /// <summary>
    /// Same type as m_GetGunTips but a separate instance, used only by showSkinTips.
    /// </summary>
    public GetGunTips m_GetSkinTips;
    public ShopView m_ShopView;
    public PublicView m_PublicView;
    public ShopDiamondView m_ShopDiamondView;
    public RewardView m_RewardView;
    public CameraShark m_CameraShark;
    public CameraEff m_CameraEff;

    public Image m_sharkBtn;
    public Image m_soundBtn;
    public Text m_missTxt;
    public Text m_rEndTxt;
    public Text m_tEndTxt;

    /// <summary>
    /// Six menu backgrounds. changeView turns on the one whose position matches m_selectViewInd 0
    /// to 5.
    /// </summary>
    public Transform m_bg1;
    public Transform m_bg2;
    public Transform m_bg3;
    public Transform m_bg4;
    public Transform m_bg5;
    public Transform m_bg6;

    public Transform m_skipBtn;
    public Transform m_btnBg;
    public Image m_sharkoffBtn;
    public Image m_soundoffBtn;

    public int m_themeInd = 0;

    public Transform m_themeBg;
    public Transform m_themeObj;

    public Transform m_shopBtn;
    public Transform m_cannonBtn;
    public LoadingView m_LoadingView;
    public Transform m_lockBg1;
    public Transform m_lockTips1;

    public Transform m_lockBg2;
    public Transform m_lockTips2;
    public Transform m_effBg;
    public Transform m_tipsBg;
    public Transform m_gunTips;

    /// <summary>
    /// Set to true by readyAd when the Android side calls back from the isCatchAd query, and passed
    /// to SigninView.ShowView. showSign runs 0.1 s after the query, so it passes false if the
    /// callback has not arrived by then.
    /// </summary>
    public bool m_isCatchAd = false;

    public Hbview m_Hbview;
    public Hbinfoview m_Hbinfoview;
    public Hbopenview m_Hbopenview;

    // Use this for initialization
    void Start()
    {
        // Assigned before initView so that code reached from initView, and callbacks fired later,
        // can use the static reference.
        m_this = this;
        // false lets initView roll for an interstitial. On the first call in the process m_isFirst
        // is still true, so neither the loading view nor the ad appears.
        initView(false);
        SetNoAd();

        // AudioManager.m_isStop is set to the opposite of the saved SoundState before PlayBGM
        // runs, the same pairing clickSoundBtn keeps.
        if (Util.Singleton<GameManager>.Instance.m_UserInfo.SoundState)
        {
            AudioManager.m_isStop = false;
        }
        else
        {
            AudioManager.m_isStop = true;
        }
        AudioManager.SetBGMVolume(100);
        AudioManager.PlayBGM("bgm");

        // readyAd is the callback, so m_isCatchAd stays false unless the Android side answers.
        ControlsBase<AndroidControl>.Instance.CallAndroidFunc("isCatchAd", "", readyAd);

        // Invoke finds the method by its name string. Renaming showSign without updating this
        // string stops the sign-in popup from opening.
        Invoke("showSign", 0.1f);

        //显示好评弹窗
        if (!Util.Singleton<GameManager>.Instance.m_UserInfo.m_isClickSkip && Util.Singleton<GameManager>.Instance.m_UserInfo.m_playDays >= 2)
        {
            m_skipBtn.gameObject.SetActive(true);
        }

        changeView();

        showHbopenview();

    }

    /// <summary>
    /// Unity calls this with true when the app goes to the background and with false when it
    /// returns. Both managers get the pause call, but only GameManager gets a resume call.
    /// </summary>
    void OnApplicationPause(bool pause)
    {
        if (pause)
        {
            Util.Singleton<GameManager>.Instance.OnPause();
            Util.Singleton<SigninManager>.Instance.OnPause();
        }
        else
        {
            Util.Singleton<GameManager>.Instance.OnResume();
        }
    }

    void showSign()
    {
        // Opens the sign-in view only when SigninManager allows a sign-in. showSignView opens it
        // without this check.
        if (Util.Singleton<SigninManager>.Instance.IsCanSignin())
        {
            m_SigninView.ShowView(m_isCatchAd);
        }
    }

    void readyAd()
    {
        m_isCatchAd = true;
    }

    void SetNoAd()
    {
    }

    /// <summary>
    /// Resets GameManager for level mode and restarts the game view with argument 1. The menu's own
    /// visibility is left as it is.
    /// </summary>
    public void nextMiss()
    {
        Util.Singleton<GameManager>.Instance.initGame(GameModel.missGame);
        //开始关卡模式
        m_MainGameView.startGameView(GameModel.missGame, 1);
    }

    /// <summary>
    /// Shows the menu and its shared top bar, refreshes the three best-record labels from user
    /// info, hides the game view and resets GameManager to level mode. isAd true skips the
    /// interstitial roll for this call only.
    /// </summary>
    public void initView(bool isAd = false)
    {
        //关卡模式
        this.transform.gameObject.SetActive(true);
        m_PublicView.gameObject.SetActive(true);
        m_missTxt.text = "最高等级:" + Util.Singleton<GameManager>.Instance.m_UserInfo.m_missInd;
        m_rEndTxt.text = "最高得分:" + Util.Singleton<GameManager>.Instance.m_UserInfo.m_reEndMax;
        m_tEndTxt.text = "最高等级:" + Util.Singleton<GameManager>.Instance.m_UserInfo.m_timeEndMax;

        //改变界面
        changeView();
        //关闭游戏界面
        m_MainGameView.gameObject.SetActive(false);
        //初始化关卡
        m_MainGameView.m_gameMod = GameModel.missGame;
        Util.Singleton<GameManager>.Instance.initGame(GameModel.missGame);

        // OnPause writes the save, here and in the toggles, right after the user info changes.
        Util.Singleton<GameManager>.Instance.OnPause();

        //背景光效
        m_MainGameView.m_effBg.gameObject.SetActive(false);
        if (m_isFirst)
        {
            m_isFirst = false;
        }
        else
        {
            // m_this and this refer to the same object once Start has set it.
            m_this.m_LoadingView.showView();

            // Random.value lies in 0 to 1 inclusive, so the truncated value runs from 0 to 10, and
            // a value of 7 or less gives roughly an 80 % chance. For example, 0.79 gives 7.9,
            // truncated to 7, so the ad is shown; 0.8 gives 8, so it is skipped.
            if (!isAd && (int)(Random.value*10 )<=7)
            {
                ControlsBase<AndroidControl>.Instance.CallAndroidUseToolsFunc("UseTools", "主页插屏");  //渠道聚合
                ControlsBase<AdControl>.Instance.ShowIntAd("5", () => { }, () => { });
            }
        }

        isLockBtn();

        //开启光效
        m_CameraEff.startEff();
    }

    /// <summary>
    /// The first lock overlay stays up while m_missInd is below 10: 9 shows it and 10 hides it. The
    /// second overlay is always hidden here.
    /// </summary>
    void isLockBtn()
    {
        if (Util.Singleton<GameManager>.Instance.m_UserInfo.m_missInd < 10)
        {
            m_lockBg1.gameObject.SetActive(true);
        }
        else
        {
            m_lockBg1.gameObject.SetActive(false);
        }
        m_lockBg2.gameObject.SetActive(false);
      
    }

    /// <summary>
    /// Shows lock tip 1 or 2 for 2 s using a DOTween sequence of a wait and then a hide callback;
    /// any other ind does nothing. A second call within 2 s starts its own sequence, and the
    /// earlier sequence's callback still hides the tip at its own time.
    /// </summary>
    public void showTips(int ind)
    {
        if (ind == 1)
        {
            m_lockTips1.gameObject.SetActive(true);
            Sequence s = DOTween.Sequence();
            s.AppendInterval(2f);
            s.AppendCallback(() =>
            {
                m_lockTips1.gameObject.SetActive(false);
            });
        }
        else if (ind == 2)
        {
            m_lockTips2.gameObject.SetActive(true);
            Sequence s = DOTween.Sequence();
            s.AppendInterval(2f);
            s.AppendCallback(() =>
            {
                m_lockTips2.gameObject.SetActive(false);
            });
        }

    }

    /// <summary>
    /// All six backgrounds are cleared first, so switching themes never leaves two visible. An
    /// index outside 0 to 5 leaves none shown.
    /// </summary>
    public void changeView()
    {
        m_bg1.gameObject.SetActive(false);
        m_bg2.gameObject.SetActive(false);
        m_bg3.gameObject.SetActive(false);
        m_bg4.gameObject.SetActive(false);
        m_bg5.gameObject.SetActive(false);
        m_bg6.gameObject.SetActive(false);

        if (Util.Singleton<GameManager>.Instance.m_UserInfo.m_selectViewInd == 0)
        {
            m_bg1.gameObject.SetActive(true);
        }
        else if (Util.Singleton<GameManager>.Instance.m_UserInfo.m_selectViewInd == 1)
        {
            m_bg2.gameObject.SetActive(true);
        }
        else if (Util.Singleton<GameManager>.Instance.m_UserInfo.m_selectViewInd == 2)
        {
            m_bg3.gameObject.SetActive(true);
           

        }
        else if (Util.Singleton<GameManager>.Instance.m_UserInfo.m_selectViewInd == 3)
        {
            m_bg4.gameObject.SetActive(true);
        }
        else if (Util.Singleton<GameManager>.Instance.m_UserInfo.m_selectViewInd == 4)
        {
            m_bg5.gameObject.SetActive(true);
        }
        else if (Util.Singleton<GameManager>.Instance.m_UserInfo.m_selectViewInd == 5)
        {
            m_bg6.gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// Passes the reward string on unchanged. RewardView parses it as '|'-separated 'type-amount'
    /// entries.
    /// </summary>
    public void ShowGift(string str)
    {
        m_RewardView.ShowView(str);
    }

    // Update is called once per frame
    void Update()
    {
        // On Android the back key arrives as KeyCode.Escape. The press is forwarded to the Android
        // side's doback handler with empty callbacks.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            ControlsBase<AndroidControl>.Instance.CallAndroidFunc("doback", "", () => { }, () => { });
        }
    }
    //=====================
    public void clickSysBtn()
    {
        AudioManager.PlayEffectAudio("click", false, false);
        // Toggles the settings panel. The off overlays are refreshed from user info only when the
        // panel opens, so they reflect state changed while it was closed.
        if (m_btnBg.gameObject.activeSelf)
        {
            m_btnBg.gameObject.SetActive(false);
        }
        else
        {
            m_btnBg.gameObject.SetActive(true);
            if (Util.Singleton<GameManager>.Instance.m_UserInfo.YaoState)
            {
                m_sharkoffBtn.gameObject.SetActive(false);
            }
            else
            {
                m_sharkoffBtn.gameObject.SetActive(true);
            }

            if (Util.Singleton<GameManager>.Instance.m_UserInfo.SoundState)
            {
                m_soundoffBtn.gameObject.SetActive(false);
            }
            else
            {
                m_soundoffBtn.gameObject.SetActive(true);
            }
        }
    }

    public void clickSharkBtn()
    {

        // The off overlay is shown exactly when YaoState becomes false, the same rule clickSysBtn
        // applies when the panel opens.
        if (Util.Singleton<GameManager>.Instance.m_UserInfo.YaoState)
        {
            Util.Singleton<GameManager>.Instance.m_UserInfo.YaoState = false;
            m_sharkoffBtn.gameObject.SetActive(true);
            
        }
        else
        {
            Util.Singleton<GameManager>.Instance.m_UserInfo.YaoState = true;
            m_sharkoffBtn.gameObject.SetActive(false);


        }
        Util.Singleton<GameManager>.Instance.OnPause();
    }

    public void clickSoundBtn()
    {
        // Keeps AudioManager.m_isStop equal to the opposite of SoundState, as Start sets it up,
        // and stops or restarts the BGM at once to match.
        if (Util.Singleton<GameManager>.Instance.m_UserInfo.SoundState)
        {
            Util.Singleton<GameManager>.Instance.m_UserInfo.SoundState = false;
            m_soundoffBtn.gameObject.SetActive(true);
            AudioManager.m_isStop = true;
            AudioManager.StopBGM();
        }
        else
        {
            Util.Singleton<GameManager>.Instance.m_UserInfo.SoundState = true;
            m_soundoffBtn.gameObject.SetActive(false);
            AudioManager.m_isStop = false;
            AudioManager.PlayBGM("bgm");
        }

        Util.Singleton<GameManager>.Instance.OnPause();
    }

    /// <summary>
    /// The three start handlers differ only in the GameModel passed and the UseTools label. Each
    /// hides this menu and the top bar, shows the game view's background effect and stops the
    /// camera effect that initView started.
    /// </summary>
    public void clickStartMissGame()
    {
        AudioManager.PlayEffectAudio("click", false, false);
        // initView is what turns this menu and m_PublicView back on.
        this.transform.gameObject.SetActive(false);

        m_MainGameView.startGameView(GameModel.missGame, 1);
        m_MainGameView.m_effBg.gameObject.SetActive(true);
        m_PublicView.gameObject.SetActive(false);

        //关闭光效
        m_CameraEff.stopEff();

        ControlsBase<AndroidControl>.Instance.CallAndroidUseToolsFunc("UseTools", "点击关卡模式");  //渠道聚合
    }

    public void clickStartREndGame()
    {
        AudioManager.PlayEffectAudio("click", false, false);
        this.transform.gameObject.SetActive(false);
        m_MainGameView.startGameView(GameModel.rollEnd, 1);
        m_MainGameView.m_effBg.gameObject.SetActive(true);
        m_PublicView.gameObject.SetActive(false);

        //关闭光效
        m_CameraEff.stopEff();

        ControlsBase<AndroidControl>.Instance.CallAndroidUseToolsFunc("UseTools", "点击无尽模式");  //渠道聚合
    }

    public void clickStartTEndGame()
    {
        AudioManager.PlayEffectAudio("click", false, false);
        this.transform.gameObject.SetActive(false);
        m_MainGameView.startGameView(GameModel.timeEnd, 1);
        m_MainGameView.m_effBg.gameObject.SetActive(true);
        m_PublicView.gameObject.SetActive(false);

        //关闭光效
        m_CameraEff.stopEff();

        ControlsBase<AndroidControl>.Instance.CallAndroidUseToolsFunc("UseTools", "点击时间模式");  //渠道聚合


    }

    public void clickNoAd()
    {
        AudioManager.PlayEffectAudio("click", false, false);
        ControlsBase<AdControl>.Instance.ShowNoAd("1", () => {
            SetNoAd();
        });
    }

    public void clickGift()
    {
        ControlsBase<AndroidControl>.Instance.CallAndroidUseToolsFunc("UseTools", "点击礼包");  //渠道聚合
        AudioManager.PlayEffectAudio("click", false, false);
        m_GiftView.ShowView();

    }

    public void clickShop()
    {
        ControlsBase<AndroidControl>.Instance.CallAndroidUseToolsFunc("UseTools", "点击商店");  //渠道聚合
        AudioManager.PlayEffectAudio("click", false, false);
        m_GiftView.ShowView();

    }



    public void clickDiamondShop()
    {
        AudioManager.PlayEffectAudio("click", false, false);
        m_ShopDiamondView.ShowView();

        ControlsBase<AndroidControl>.Instance.CallAndroidUseToolsFunc("UseTools", "点击钻石商店");  //渠道聚合

    }

    /// <summary>
    /// Opening the weapon shop also hides the m_gunTips marker for the rest of this menu session.
    /// </summary>
    public void clickCannon()
    {
        AudioManager.PlayEffectAudio("click", false, false);
        m_ShopView.showView();
        m_gunTips.gameObject.SetActive(false);
    }


    /// <summary>
    /// Unlike showSign, this opens the sign-in view without asking SigninManager.IsCanSignin.
    /// </summary>
    public void showSignView()
    {
        m_SigninView.ShowView(m_isCatchAd);
    }



    //解锁强力武器提示
    public void showGunTips(Sprite sp)
    {
        m_GetGunTips.showView(sp);
    }

    public void showSkinTips(Sprite sp)
    {
        m_GetSkinTips.showView(sp);
    }



    //==================================评分
    public void skipMarket()
    {
        // m_isClickSkip is set and OnPause is called before CallAndroidSkipMarketFunc, so the
        // change is handed over before the app leaves for the store.
        ControlsBase<AndroidControl>.Instance.CallAndroidUseToolsFunc("UseTools", "评分跳转");  //渠道聚合
        Util.Singleton<GameManager>.Instance.m_UserInfo.m_isClickSkip = true;
        Util.Singleton<GameManager>.Instance.OnPause();
        ControlsBase<AndroidControl>.Instance.CallAndroidSkipMarketFunc("skipMarket");
    }

    public void showHbview()
    {
        m_Hbview.showview();
    }

    /// <summary>
    /// Called at the end of Start, so this view is shown every time the menu starts.
    /// </summary>
    public void showHbopenview()
    {
        m_Hbopenview.showview();
    }

    public void showHbinfoview()
    {
        m_Hbinfoview.showview();
    }
}
