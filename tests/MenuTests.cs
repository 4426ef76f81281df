/*
 * Drives the start menu through the GameTest helpers. Each fact launches the game, presses menu
 * buttons or sets user and sign-in fields directly, then asserts on UI text, active objects, saved
 * fields and the Android calls logged to Output. Restart is placed between steps to see what a
 * save and reload keeps. SaveUser writes a raw user record into PlayerPrefs beforehand, so the
 * repairs made while loading can be checked. SignedYesterday moves the last sign-in date back one
 * day, so the next sign-in counts as the following day of a streak.
 */
using System;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class MenuTests : GameTest
{
    [Fact]
    public void ProgressIsSavedAndLoaded()
    {
        Launch();
        // A won level and a scene unlock, as WinView and ShopGridView set them; a cannon unlocked by
        // ad and chosen in the shop, the scene chosen, the sign-in; then the app leaves the screen.
        User.m_missInd = 6;
        User.m_viewTp[2] = 1;
        // clickCannon opens the shop; the 0.2 s run lets frames pass so the grid view exists
        // before Find looks it up.
        Menu.clickCannon();
        Run(0.2f);
        Find<ShopGridView>(1).clickAd();
        Find<ShopGridView>(1).clickChange();
        Game.changeView(2);
        Menu.m_SigninView.clickSign();
        // Pause comes before Restart so the state set above is stored the way an app leaving the
        // screen stores it, and Restart then loads it back.
        FrameLoop.Pause();
        Restart();
        // The level label reads the saved m_missInd of 6. The 20 diamonds and the one of each tool
        // come from the day-1 sign-in, so they prove the reward was saved rather than rebuilt.
        Assert.Equal("最高等级:6", Menu.m_missTxt.text);
        Assert.Equal("20", Menu.m_PublicView.m_diamondTxt.text);
        Assert.Equal(new[] { 1, 1, 1, 1 }, new[] { User.m_toolnum_1, User.m_toolnum_2, User.m_toolnum_3, User.m_toolnum_4 });
        // Index 2 of m_viewTp was unlocked and then chosen with changeView(2), so the third
        // background shows in place of the default first one.
        Assert.True(Menu.m_bg3.gameObject.activeSelf);
        Assert.False(Menu.m_bg1.gameObject.activeSelf);
        Assert.Equal(1, User.m_selectGunInd);
        Assert.Equal(1, User.m_playDays);
        Assert.False(Menu.m_SigninView.gameObject.activeSelf);
    }

    [Fact]
    public void SettingsTurnSoundAndVibrationOffAndAreSaved()
    {
        Launch();
        // Source(1) is the second AudioSource on the AudioManager; its played list is counted
        // before and after closing settings.
        AudioSource eff = Source(1);
        Menu.clickSysBtn();
        Assert.True(Menu.m_btnBg.gameObject.activeSelf);
        Assert.False(Menu.m_soundoffBtn.gameObject.activeSelf);
        Menu.clickSoundBtn();
        Menu.clickSharkBtn();
        Assert.True(Menu.m_soundoffBtn.gameObject.activeSelf);
        Assert.True(Menu.m_sharkoffBtn.gameObject.activeSelf);
        // With sound off, closing the panel must add nothing to the played list.
        int played = eff.played.Count;
        Menu.clickSysBtn();
        Assert.Equal(played, eff.played.Count);
        // With vibration off, PlayShock writes no vibrate line to Output.
        ControlsBase<AndroidControl>.Instance.PlayShock(100);
        Assert.DoesNotContain("vibrate", Output);

        Restart();
        // Both switches load as off. No AudioManager object exists after this restart, so Source
        // returns null.
        Assert.False(User.SoundState || User.YaoState);
        Assert.Null(Source(0));
        Menu.clickSysBtn();
        Assert.True(Menu.m_soundoffBtn.gameObject.activeSelf && Menu.m_sharkoffBtn.gameObject.activeSelf);
        Menu.clickSoundBtn();
        Menu.clickSharkBtn();
        // Turning sound back on starts the background music on the first source.
        Assert.Equal(new[] { "bgm" }, Source(0).played);
        ControlsBase<AndroidControl>.Instance.PlayShock(100);
        Assert.Contains("[Android] vibrate(100)", Output);
    }

    [Fact]
    public void DailySignInGrantsTheDaysGiftOnceAndTheAdDoublesIt()
    {
        Launch();
        // A new user has never signed in, so the sign-in panel is already open after launch.
        Assert.True(Menu.m_SigninView.gameObject.activeSelf);
        Menu.m_SigninView.clickSign();
        RewardView reward = Menu.m_RewardView;
        Assert.True(reward.gameObject.activeSelf);
        Assert.Equal("X20", reward.m_text3.text); // day 1: one of each tool and 20 diamonds
        Assert.Equal("20", Menu.m_PublicView.m_diamondTxt.text);
        Assert.Equal(1, User.m_toolnum_4);
        Assert.False(Menu.m_SigninView.gameObject.activeSelf);
        Assert.Equal(1, User.m_playDays);
        // Once today is recorded, IsCanSignin is false until the date is moved back.
        Assert.False(SigninManager.Instance.IsCanSignin());

        SignedYesterday();
        Menu.showSignView();
        // The ad path logs showRewardAd(1) and grants day 2 doubled.
        Menu.m_SigninView.clickAdSign();
        Assert.Contains("[Android] showRewardAd(1)", Output);
        Assert.Equal("X120", reward.m_text1.text); // day 2 doubled
        Assert.Equal("X50", reward.m_text2.text); // and the two-day streak's extra
        // 20 from day 1, plus 120 for day 2 doubled, plus the 50 extra, gives 190.
        Assert.Equal("190", Menu.m_PublicView.m_diamondTxt.text);
        Assert.Equal(2, User.m_playDays);
        Assert.False(Menu.m_SigninView.gameObject.activeSelf);

        // the days cycle 1 to 7; signing again the same day gives nothing; streak extras add on at 5 and 8
        SigninInfo info = SigninManager.Instance.m_SigninInfo;
        // Each step signs in the day after the last one. The cycle day runs 3, 4, 5, 6, 7, 1 while
        // the streak runs 3 to 8. Day 5 adds its 100 extra to 220, and the streak of 8 adds 200 to
        // day 1's 20.
        int[] gifts = { 100, 150, 220 + 100, 280, 350, 20 + 200 };
        for (int d = 0; d < gifts.Length; d++)
        {
            SignedYesterday();
            int had = User.m_diamond;
            Menu.m_SigninView.clickSign();
            // At d = 5, (5 + 2) % 7 + 1 = 1, so the cycle day wraps while ConSigninDays keeps
            // counting to 8.
            Assert.Equal((d + 2) % 7 + 1, info.NoConSigninDays);
            Assert.Equal(d + 3, info.ConSigninDays);
            Assert.Equal(gifts[d], User.m_diamond - had);
        }
        int now = User.m_diamond;
        // Signing a second time the same day still returns true but adds no diamonds and leaves
        // the cycle day at 1.
        Assert.True(SigninManager.Instance.DoSignin(true));
        Assert.Equal(now, User.m_diamond);
        Assert.Equal(1, info.NoConSigninDays);
        SignedYesterday();
        // With the streak forced to 4, this sign-in makes it 5. The doubled day-2 gift of 120 plus
        // the 100 extra at 5 gives 220.
        info.ConSigninDays = 4;
        SigninManager.Instance.DoSignin(true);
        Assert.Equal(120 + 100, User.m_diamond - now);

        // a restart keeps a streak signed yesterday and ends one with a day missed
        SignedYesterday();
        // OnPause stores the rewound date so that Restart reads it. A last sign-in of yesterday
        // keeps the streak of 5.
        SigninManager.Instance.OnPause();
        Restart();
        Assert.Equal(5, SigninManager.Instance.m_SigninInfo.ConSigninDays);
        SignedYesterday();
        // Moving the year back puts the last sign-in more than a day ago, so loading resets the
        // streak to 0.
        SigninManager.Instance.m_SigninInfo.LastSigninYaer--;
        SigninManager.Instance.OnPause();
        Restart();
        Assert.Equal(0, SigninManager.Instance.m_SigninInfo.ConSigninDays);
    }

    [Fact]
    public void RateUsAfterTwoPlayDaysIsSavedAndNoAdsAnswersUnpaid()
    {
        Launch();
        Assert.False(Menu.m_skipBtn.gameObject.activeSelf);
        // With one play day the rate button stays hidden; from two play days it shows.
        SaveUser("{\"m_playDays\":1}");
        Restart();
        Assert.False(Menu.m_skipBtn.gameObject.activeSelf);
        SaveUser("{\"m_playDays\":2}");
        Restart();
        Assert.True(Menu.m_skipBtn.gameObject.activeSelf);
        Menu.skipMarket();
        Assert.Contains("[Android] skipMarket()", Output);
        Menu.clickNoAd();
        Assert.Contains("[Android] buyNoAd(1)", Output);
        // m_isClickSkip, set by skipMarket, is saved, and once it is set the button stays hidden.
        Restart();
        Assert.True(User.m_isClickSkip);
        Assert.False(Menu.m_skipBtn.gameObject.activeSelf);
    }

    [Fact]
    public void MenuTipsShowForTwoSecondsSlideInAndTheLoadingCoverFades()
    {
        Launch();
        // Each lock tip hides two seconds after it shows: it is still up at 1.9 s and gone by 2.1
        // s.
        Menu.showTips(1);
        Menu.showTips(2);
        Assert.True(Menu.m_lockTips1.gameObject.activeSelf && Menu.m_lockTips2.gameObject.activeSelf);
        Run(1.9f);
        Assert.True(Menu.m_lockTips1.gameObject.activeSelf);
        Run(0.2f);
        Assert.False(Menu.m_lockTips1.gameObject.activeSelf || Menu.m_lockTips2.gameObject.activeSelf);

        Sprite gun = Resources.Load<Sprite>("Texture/Ui/shop/gun/13");
        Menu.showGunTips(gun);
        Menu.showSkinTips(gun);
        // After 0.3 s both slide-in tips sit at x 530. By 1.5 s in total the gun tip is back at x
        // 0.
        Run(0.3f);
        Assert.Equal(530, Menu.m_GetGunTips.m_bg.localPosition.x, 2);
        Assert.Equal(530, Menu.m_GetSkinTips.m_bg.localPosition.x, 2);
        Assert.Same(gun, Menu.m_GetGunTips.m_tipsp.sprite);
        Run(1.2f);
        Assert.Equal(0, Menu.m_GetGunTips.m_bg.localPosition.x, 2);

        Assert.False(Menu.m_LoadingView.gameObject.activeSelf);
        // Escape during a level returns to the menu with the loading cover partly faded, and 0.5 s
        // later the cover is hidden.
        Menu.clickStartMissGame();
        Run(1f);
        Input.PressKey(KeyCode.Escape);
        Run(0.1f);
        Assert.True(Menu.gameObject.activeSelf);
        Assert.True(Menu.m_LoadingView.gameObject.activeSelf);
        float alpha = Menu.m_LoadingView.GetComponent<Image>().color.a;
        Assert.True(alpha > 0 && alpha < 1);
        Run(0.5f);
        Assert.False(Menu.m_LoadingView.gameObject.activeSelf);
    }

    [Fact]
    public void StreakIsTrueOnlyForTheDayAfterTheLastSignIn()
    {
        // Checks every last date of the past 800 days against the calendar; which month-end or
        // leap-year branch decides depends on today's date. The year mend (31 December of an
        // earlier year is no streak) is only exercised when the test runs on 1 January.
        SigninManager sm = SigninManager.Instance;
        // IsConSignIn is private, so it is called through reflection with no arguments; it reads
        // the three date fields set below.
        MethodInfo isCon = typeof(SigninManager).GetMethod("IsConSignIn", BindingFlags.NonPublic | BindingFlags.Instance);
        DateTime today = DateTime.Now.Date;
        for (DateTime last = today.AddDays(-800); last <= today; last = last.AddDays(1))
        {
            sm.m_SigninInfo.LastSigninYaer = last.Year;
            sm.m_SigninInfo.LastSigninMonth = last.Month;
            sm.m_SigninInfo.LastSigninDay = last.Day;
            // The bool equality holds only when the method returns true exactly for the date one
            // day before today. The date string labels a failing day.
            Assert.True(last.AddDays(1) == today == (bool)isCon.Invoke(sm, null), last.ToString("yyyy-MM-dd"));
        }
    }

    [Fact]
    public void DiamondsAndToolsNeverGoNegative()
    {
        Launch();
        // A change that would take the total below zero returns false and leaves it as it was.
        // From 50, -51 is refused and -50 reaches 0.
        Assert.False(Game.AddDiamonds(-1));
        Assert.Equal(0, User.m_diamond);
        Assert.True(Game.AddDiamonds(50));
        Assert.Equal("50", Menu.m_PublicView.m_diamondTxt.text);
        Assert.False(Game.AddDiamonds(-51));
        Assert.True(Game.AddDiamonds(-50));
        Assert.Equal("0", Menu.m_PublicView.m_diamondTxt.text);
        // For tool tp, adding tp and then removing tp + 1 is refused, which leaves the counts at
        // 1, 2, 3 and 4.
        for (int tp = 1; tp <= 4; tp++)
        {
            Assert.False(Game.AddTools(tp, -1));
            Assert.True(Game.AddTools(tp, tp));
            Assert.False(Game.AddTools(tp, -tp - 1));
        }
        Assert.Equal(new[] { 1, 2, 3, 4 }, new[] { User.m_toolnum_1, User.m_toolnum_2, User.m_toolnum_3, User.m_toolnum_4 });
    }

    [Fact]
    public void ABrokenSaveIsRepairedOutOfRangeSelectionsResetAndLevel100UnlocksAll()
    {
        // The load repairs this record. missInd 0 is raised to 1. Gun 12 and view 6 are past the
        // last index, so both selections reset to 0. The empty m_gunTp grows to 12 slots with gun
        // 0 owned. m_viewTp grows to 6 with its first two owned. m_ballTp is cut to 10.
        SaveUser("{\"m_missInd\":0,\"m_selectGunInd\":12,\"m_selectViewInd\":6,\"m_diamond\":5,"
            + "\"m_gunTp\":[],\"m_viewTp\":[0,1],\"m_ballTp\":[1,1,1,1,1,1,1,1,1,1,1,1]}");
        Launch();
        Assert.Equal("最高等级:1", Menu.m_missTxt.text);
        Assert.Equal("5", Menu.m_PublicView.m_diamondTxt.text);
        int[] guns = new int[12];
        guns[0] = 1;
        Assert.Equal(guns, User.m_gunTp);
        Assert.Equal(new[] { 1, 1, 0, 0, 0, 0 }, User.m_viewTp);
        Assert.Equal(10, User.m_ballTp.Length);
        Assert.Equal(0, User.m_selectGunInd);
        Assert.Equal(0, User.m_selectViewInd);
        Assert.True(Menu.m_bg1.gameObject.activeSelf);

        // selections in range stay, owned or not; level 100 unlocks every gun and view
        SaveUser("{\"m_missInd\":99,\"m_selectGunInd\":11,\"m_selectViewInd\":5}");
        // Gun 11 and view 5 are the last valid indexes, so they stay selected with both unowned.
        // The sixth background then shows.
        Restart();
        Assert.Equal(11, User.m_selectGunInd);
        Assert.True(Menu.m_bg6.gameObject.activeSelf);
        Assert.Equal(0, User.m_gunTp[11] + User.m_viewTp[5]);
        SaveUser("{\"m_missInd\":100}");
        Restart();
        Assert.DoesNotContain(0, User.m_gunTp);
        Assert.DoesNotContain(0, User.m_viewTp);
    }

    /// <summary>
    /// Returns the i-th AudioSource on the AudioManager object, or null while that object does not
    /// exist.
    /// </summary>
    static AudioSource Source(int i)
    {
        GameObject go = GameObject.Find("AudioManager");
        return go == null ? null : go.GetComponents<AudioSource>()[i];
    }

    /// <summary>
    /// Writes yesterday's date into the live sign-in info. Callers then sign in, or call OnPause to
    /// store it.
    /// </summary>
    static void SignedYesterday()
    {
        DateTime y = DateTime.Now.AddDays(-1);
        SigninInfo info = SigninManager.Instance.m_SigninInfo;
        info.LastSigninYaer = y.Year;
        info.LastSigninMonth = y.Month;
        info.LastSigninDay = y.Day;
    }

    /// <summary>
    /// Wraps the user fields in the m_UserInfo envelope under the user save key, so the next Launch
    /// or Restart loads them.
    /// </summary>
    static void SaveUser(string userJson)
    {
        PlayerPrefs.SetString(LocalDataDefine.LOCAL_KEY_USER_SAVEDATA, "{\"m_UserInfo\":" + userJson + "}");
    }
}
