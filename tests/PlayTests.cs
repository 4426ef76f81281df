/*
 * Drives MainGameView handlers directly and fakes physics contacts. Shoot taps and returns the
 * BallView added by that tap. Hit passes a ball and a target to Player.Program.Contact as an
 * OnCollisionEnter. Assertions read forces recorded on rigidbodies, the clip names collected by
 * Sounds, UI state and the Android lines in Output. Tools and Gains take snapshots of the four
 * tool counts, so a reward is checked by its sorted per-tool increase whichever tools it picked.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Playing a game: hits, fail and revive, power-up tools, chests and Back, and the rules they rest
/// on.
/// </summary>
public class PlayTests : GameTest
{
    static MainGameView G { get { return Menu.m_MainGameView; } }

    /// <summary>A tap on the touch area; returns the ball it fired.</summary>
    static BallView Shoot()
    {
        // The new ball is added at index n, the child count before the tap.
        int n = G.m_ballBg.childCount;
        G.onTouchEnter();
        G.onTouchClick();
        return G.m_ballBg.GetChild(n).GetComponent<BallView>();
    }

    static void Hit(BallView ball, Component target) { Player.Program.Contact("OnCollisionEnter", ball, target); }

    static string Sounds()
    {
        string s = "";
        foreach (AudioSource a in GameObject.Find("AudioManager").GetComponents<AudioSource>())
            s += string.Join(",", a.played) + ",";
        return s;
    }

    static int[] Tools() { return new[] { User.m_toolnum_1, User.m_toolnum_2, User.m_toolnum_3, User.m_toolnum_4 }; }

    /// <summary>How much each tool grew since before, sorted.</summary>
    static int[] Gains(int[] before)
    {
        int[] now = Tools();
        for (int i = 0; i < 4; i++) now[i] -= before[i];
        // Sorting drops which tool grew, so random picks compare only by their amounts.
        Array.Sort(now);
        return now;
    }

    [Fact]
    public void HitsScoreAndAClearedGroupStartsTheNextRound()
    {
        Launch();
        Menu.clickStartMissGame();
        Run(1f);
        Transform group = G.m_trapBg.GetChild(0);
        Collider a = group.GetComponentsInChildren<TrapView>()[0].GetComponent<Collider>();
        TrapView b = group.GetComponentsInChildren<TrapView>()[1];
        TrapView bump = group.GetComponentsInChildren<TrapView>()[2];
        STrapView piece = group.GetComponentInChildren<STrapView>();
        Rigidbody body = piece.m_STrapGroupView.m_bodys[0];

        // A trap hit plays impact and break sounds, vibrates for 100 ms and spawns a hit effect.
        // The score rises only when the trap lands.
        Hit(Shoot(), a);
        Assert.Contains("impact", Sounds());
        Assert.Contains("break", Sounds());
        Assert.Contains("[Android] vibrate(100)", Output);
        Assert.NotNull(G.m_trapBg.Find("hitEff1(Clone)"));
        Land(a);
        Assert.Equal("1", G.m_missscoreTxt.text);
        Assert.False(a.enabled);

        // Hitting the strap piece hides it and activates its first body with one added force.
        Hit(Shoot(), piece);
        Assert.False(piece.gameObject.activeSelf);
        Assert.True(body.gameObject.activeSelf);
        Assert.Single(body.forces);
        Assert.Contains("collision", Sounds());
        Assert.Equal("2", G.m_missscoreTxt.text);

        // The hit on the third trap adds no score. Landing b brings the score to 3 and clears the
        // round, and the round index changes only after a delay.
        Hit(Shoot(), bump);
        Land(b);
        Assert.Equal("3", G.m_missscoreTxt.text);
        Assert.Equal("50%", G.m_missJdTxt.text);
        Assert.True(G.m_missJdTxtBg.gameObject.activeSelf);
        Assert.Equal(1, Game.m_roundInd);
        Run(1.6f);
        Assert.Equal(2, Game.m_roundInd);
        // The old group has been destroyed, and Unity's overloaded == reports it as null.
        Assert.True(group == null);
        Assert.Equal(0.5f, G.m_missSlider.value, 3);
    }

    [Fact]
    public void BombBlackHoleBumpAndWallHitsActOnTheirRange()
    {
        Launch();
        Menu.clickStartMissGame();
        Run(1f);
        Transform group = G.m_trapBg.GetChild(0);
        // the placed targets where the shots send them: the two traps 5 and 30 away, the strap piece 50
        Collider near = group.GetComponentsInChildren<TrapView>()[0].GetComponent<Collider>();
        Collider mid = group.GetComponentsInChildren<TrapView>()[1].GetComponent<Collider>();
        Collider far = group.GetComponentInChildren<STrapView>().GetComponent<Collider>();
        GameObject bump = group.GetComponentsInChildren<TrapView>()[2].gameObject;
        // Targets are placed on the z axis at 5, 30 and 50.
        near.transform.position = new Vector3(0f, 0f, 5f);
        mid.transform.position = new Vector3(0f, 0f, 30f);
        far.transform.position = new Vector3(0f, 0f, 50f);
        User.m_toolnum_1 = 1;
        User.m_toolnum_4 = 1;
        Run(0.1f);

        G.clickBumpTool();
        BallView bomb = Shoot();
        Assert.True(bomb.m_isBumpBall);
        // A second hit by the same bomb adds no further force. The blast reaches the target at 30
        // with a force of 2200 and leaves the one at 50 untouched.
        Hit(bomb, near);
        Hit(bomb, near);
        Assert.Single(near.GetComponent<Rigidbody>().forces);
        Assert.Equal(2200f, mid.GetComponent<Rigidbody>().forces[0].explosionForce);
        Assert.Empty(far.GetComponent<Rigidbody>().forces);
        Assert.Contains("tnt", Sounds());
        Assert.NotNull(G.m_trapBg.Find("BombEff(Clone)"));

        // A black-hole shot on mid removes near's rigidbody at once, and 2 s later near is hidden
        // and marked not shown while mid stays.
        G.clickBlackTool();
        Hit(Shoot(), mid);
        Run(0.1f);
        Assert.Null(near.GetComponent<Rigidbody>());
        Assert.NotNull(mid.GetComponent<Rigidbody>());
        Run(2f);
        Assert.False(near.gameObject.activeSelf);
        Assert.False(near.GetComponent<TrapView>().m_isShow);
        Assert.True(mid.gameObject.activeSelf);

        // Hitting the third trap hides it, turns its collider off, makes it kinematic and pushes
        // mid a second time.
        Hit(Shoot(), bump.transform);
        Assert.False(bump.activeSelf);
        Assert.False(bump.GetComponent<Collider>().enabled);
        Assert.True(bump.GetComponent<Rigidbody>().isKinematic);
        Assert.Equal(2, mid.GetComponent<Rigidbody>().forces.Count);

        WallView wall = Find<WallView>();
        Rigidbody rb = mid.GetComponent<Rigidbody>();
        // Entering the wall zeroes the velocity. Leaving it adds an upward impulse of 1.5 and
        // turns the y rotation back to 0.
        rb.velocity = new Vector3(1f, 2f, 3f);
        mid.transform.localRotation = Quaternion.Euler(0f, 90f, 0f);
        Player.Program.Contact("OnTriggerEnter", wall, mid);
        Assert.Equal(Vector3.zero, rb.velocity);
        Player.Program.Contact("OnTriggerExit", wall, mid);
        AddedForce push = rb.forces[rb.forces.Count - 1];
        Assert.Equal(new Vector3(0f, 1.5f, 0f), push.force);
        Assert.Equal(ForceMode.Impulse, push.mode);
        Assert.Equal(0f, mid.transform.localRotation.eulerAngles.y, 3);
    }

    [Fact]
    public void FailPanelCountsDownRevivesByAdAndGivesAConsolationReward()
    {
        Launch();
        Menu.clickStartMissGame();
        Run(1f);
        FailView fail = G.m_FailView;
        while (Game.m_ballNum > 0)
            Shoot();
        Assert.True(fail.gameObject.activeSelf);
        Assert.True(fail.m_efBg.gameObject.activeSelf);
        Assert.False(fail.m_uiBg.gameObject.activeSelf);
        // The panel buttons appear after 8.2 s, and the countdown then shows 7.
        Run(5f + 3.2f);
        Assert.True(fail.m_uiBg.gameObject.activeSelf);
        Assert.True(fail.m_saveBtn.gameObject.activeSelf);
        Assert.True(fail.m_thanksBtn.gameObject.activeSelf);
        Assert.Equal("7", fail.m_timeNum.text);
        Assert.Equal("关卡:1", fail.m_lvNum.text);

        fail.clickSave();
        Assert.Contains("[Android] showRewardAd(4)", Output);
        Assert.Contains("[Android] UseTools(关卡复活)", Output);
        Assert.False(fail.gameObject.activeSelf);
        // Reviving in level mode gives 5 balls.
        Assert.Equal(5, Game.m_ballNum);
        Assert.Equal("x 5", G.m_ballNumTxt.text);

        while (Game.m_ballNum > 0)
            Shoot();
        Run(5.5f);
        // Declining swaps the revive button for the close button and the consolation chest, whose
        // reward returns to the menu.
        fail.clickNo();
        Assert.False(fail.m_saveBtn.gameObject.activeSelf);
        Assert.True(fail.m_closeBtn.gameObject.activeSelf);
        Assert.True(fail.m_rwBg.gameObject.activeSelf);
        int[] before = Tools();
        fail.clickReward();
        Assert.Contains("[Android] showRewardAd(6)", Output);
        Assert.False(fail.gameObject.activeSelf);
        Assert.False(G.gameObject.activeSelf);
        Assert.True(Menu.gameObject.activeSelf);
        Assert.True(Menu.m_RewardView.gameObject.activeSelf);
        Assert.Equal(new[] { 0, 0, 0, 1 }, Gains(before));

        // endless and timed revive with their own amounts; closing shows an ad only past level 3
        Menu.clickStartREndGame();
        Run(1f);
        // Endless revives to 30 balls; timed revives with 30 s, so 10 + 30 = 40.
        Game.m_ballNum = 1;
        Shoot();
        Assert.True(fail.gameObject.activeSelf);
        fail.clickSave();
        Assert.Equal(30, Game.m_ballNum);
        Assert.Contains("[Android] UseTools(无尽复活)", Output);
        Assert.True(G.m_ballDrNumTxt.gameObject.activeSelf);

        G.clickBack();
        Menu.clickStartTEndGame();
        Run(1f);
        Game.m_timeNums = 10;
        Game.m_ballNum = 1;
        Shoot();
        Assert.True(fail.gameObject.activeSelf);
        G.m_shotNum = 99;
        fail.clickSave();
        Assert.Equal(40, Game.m_timeNums);
        Assert.Equal("+30", G.m_tEndModTimeAddTxt.text);
        Assert.Contains("[Android] UseTools(时间复活)", Output);
        // From 1 s the timer reaches 0 and reopens the panel. Reviving gives 0 + 30 = 30 s and
        // sets the timer colour back to white.
        Game.m_timeNums = 1;
        Run(1.1f);
        Assert.True(fail.gameObject.activeSelf);
        G.m_shotNum = 99;
        fail.clickSave();
        Assert.Equal(30, Game.m_timeNums);
        Assert.Equal(Color.white, G.m_tEndModTimeTxt.color);

        G.clickBack();
        // At m_missInd 1 closing logs no fail interstitial, and at 4 it does.
        fail.clickClose();
        Assert.DoesNotContain("失败插屏", Output);
        User.m_missInd = 4;
        fail.clickClose();
        Assert.Contains("[Android] UseTools(失败插屏)", Output);
        Assert.True(Menu.gameObject.activeSelf);
    }

    [Fact]
    public void ToolsSpendStockOrAnAdAndRapidFireLastsTenSeconds()
    {
        Launch();
        User.m_toolnum_1 = 1;
        Menu.clickStartMissGame();
        Run(1f);
        // One tool-1 stock shows its count and hides the ad badge. Tool 2 has no stock, so it
        // shows the badge and is still pressable.
        Assert.Equal("1", G.m_toolNumtxt1.text);
        Assert.True(G.m_toolNumbg1.gameObject.activeSelf);
        Assert.False(G.m_adLogo1.gameObject.activeSelf);
        Assert.True(G.m_adLogo2.gameObject.activeSelf);
        Assert.True(G.m_btnTool2.interactable);

        // Using stock drops it to 0, logs a free use with no ad, and disables the button while the
        // bomb is loaded.
        G.clickBumpTool();
        Assert.Equal(0, User.m_toolnum_1);
        Assert.Contains("[Android] UseTools(炸弹免费1)", Output);
        Assert.DoesNotContain("showRewardAd", Output);
        Assert.True(G.m_toolWeaspon1.gameObject.activeSelf);
        Assert.False(G.m_btnTool1.interactable);
        Assert.False(G.m_adLogo1.gameObject.activeSelf);
        int balls = Game.m_ballNum;
        // The bomb shot does not use up a ball.
        Assert.True(Shoot().m_isBumpBall);
        Assert.Equal(balls, Game.m_ballNum);
        Assert.True(G.m_WeasponView.gameObject.activeSelf);

        // Tool 2 has no stock, so reward ad 9 starts rapid fire, which lasts 10 s: about 5 s are
        // left after 5 s, and a second click is ignored.
        G.clickReEndTool();
        Assert.Contains("[Android] showRewardAd(9)", Output);
        Assert.True(G.m_rEndImg.gameObject.activeSelf);
        Assert.True(G.m_toolWeaspon2.gameObject.activeSelf);
        Run(5f);
        float left = float.Parse(G.m_rEndTImeTxt.text.TrimEnd('s'), System.Globalization.CultureInfo.InvariantCulture);
        Assert.InRange(left, 4.5f, 5.5f);
        G.clickReEndTool(); // ignored while it runs
        Shoot();
        Shoot();
        // Shots during rapid fire cost no balls.
        Assert.Equal(balls, Game.m_ballNum);
        // By 10.2 s rapid fire has ended, so the next shot costs a ball and tool 1 shows its ad
        // badge again.
        Run(5.2f);
        Assert.False(G.m_isREndBalling);
        Assert.False(G.m_rEndImg.gameObject.activeSelf);
        Assert.True(G.m_WeasponView.gameObject.activeSelf);
        Shoot();
        Assert.Equal(balls - 1, Game.m_ballNum);
        Assert.True(G.m_adLogo1.gameObject.activeSelf);

        // each of the other tools: stock first, then its own ad
        User.m_toolnum_2 = User.m_toolnum_3 = User.m_toolnum_4 = 1;
        // Tools 2, 3 and 4 each spend their one stock first. Tools 1, 3 and 4 then fall back to
        // their reward ads 7, 10 and 8.
        G.clickReEndTool();
        G.clickSanTool();
        G.clickBlackTool();
        G.clickBumpTool();
        G.clickSanTool();
        G.clickBlackTool();
        Assert.Equal(new[] { 0, 0, 0, 0 }, Tools());
        foreach (string s in new[] { "UseTools(无限火力免费1)", "UseTools(散弹免费1)", "UseTools(黑洞免费1)", "showRewardAd(7)", "showRewardAd(10)",
            "showRewardAd(8)", "UseTools(炸弹广告1)", "UseTools(无限火力广告1)", "UseTools(散弹广告1)", "UseTools(黑洞广告1)" })
            Assert.Contains("[Android] " + s, Output);
    }

    [Fact]
    public void ChestsOpenAtEachGoalAndGiveTheirRewardsWithOrWithoutAd()
    {
        Launch();
        // a reward string grants each id-count pair; an unknown id or an empty string grants nothing
        RewardView rv = Menu.m_RewardView;
        // Id 1 gives diamonds and ids 11 to 14 give tools 1 to 4. So 1-50 adds 50 diamonds, 11-2
        // adds two of tool 1, and 14-3 adds three of tool 4.
        Menu.ShowGift("1-50|11-2|14-3");
        Assert.Equal(50, User.m_diamond);
        Assert.Equal(new[] { 2, 0, 0, 3 }, Tools());
        Assert.True(rv.m_itembg3.gameObject.activeSelf);
        Assert.False(rv.m_itembg4.gameObject.activeSelf);
        Assert.Equal("X50", rv.m_text1.text);
        Assert.Equal("X3", rv.m_text3.text);
        Menu.ShowGift("99-5");
        Menu.ShowGift("");
        Assert.False(rv.gameObject.activeSelf);
        Assert.Equal(50, User.m_diamond);
        Assert.Equal(new[] { 2, 0, 0, 3 }, Tools());

        Menu.clickStartREndGame();
        Run(1f);
        Button box = G.m_rwBoxObj.GetComponent<Button>();
        BundsView bunds = G.m_BundsView;
        Assert.Equal("0/200", G.m_tzscoreTxt.text);
        // 199 points leave the box shut, and one landed target reaches 200 and opens it.
        G.addScore(199);
        Assert.False(box.interactable);
        Land(G.m_trapBg.GetComponentInChildren<TrapView>());
        Assert.Equal("200/200", G.m_tzscoreTxt.text);
        Assert.True(box.interactable);

        // Opening the chest shuts the box again and moves the goal from 200 to 500.
        G.clickBunds();
        Assert.True(bunds.gameObject.activeSelf);
        Assert.True(bunds.m_bg0.gameObject.activeSelf);
        Assert.False(box.interactable);
        Assert.Equal("200/500", G.m_tzscoreTxt.text);
        // Chest 0 without an ad gives 10 diamonds, 50 to 60, after an interstitial.
        bunds.getReward(false);
        Assert.False(bunds.gameObject.activeSelf);
        Assert.Equal(60, User.m_diamond);
        Assert.True(rv.gameObject.activeSelf);
        Assert.Contains("[Android] UseTools(宝箱0插屏)", Output);
        Assert.Contains("[Android] showInterstitialAd(2)", Output);

        G.addScore(299);
        Assert.False(box.interactable);
        G.addScore(1);
        Assert.True(box.interactable);
        G.clickBunds();
        Assert.True(bunds.m_bg1.gameObject.activeSelf);
        int[] before = Tools();
        // Chest 1 by ad gives three of one tool and no diamonds.
        bunds.getReward(true);
        Assert.Contains("[Android] showRewardAd(12)", Output);
        Assert.Equal(new[] { 0, 0, 0, 3 }, Gains(before));
        Assert.Equal(60, User.m_diamond);
        Assert.Equal("500/1000", G.m_tzscoreTxt.text);

        // the last two chests give two different tools, 1 or 2 of each, tripled by the ad
        G.addScore(499);
        // Each goal opens the box only at its exact total: 500 + 499 stays shut and 1000 opens it.
        Assert.False(box.interactable);
        G.addScore(1);
        Assert.True(box.interactable);
        G.clickBunds();
        Assert.Equal("额外道具 X2", bunds.m_erTxt2.text);
        before = Tools();
        bunds.getReward(false);
        // Chest 2 without an ad gives one each of two different tools.
        Assert.Equal(new[] { 0, 0, 1, 1 }, Gains(before));
        G.addScore(1999);
        Assert.False(box.interactable);
        G.addScore(1);
        Assert.Equal("3000/3000", G.m_tzscoreTxt.text);
        Assert.True(box.interactable);
        G.clickBunds();
        Assert.Equal("额外道具 X4", bunds.m_erTxt2.text);
        before = Tools();
        bunds.getReward(true);
        Assert.Contains("[Android] showRewardAd(13)", Output);
        // Chest 3 by ad gives two each, tripled to 6.
        Assert.Equal(new[] { 0, 0, 6, 6 }, Gains(before));
        // Chest 0 reopened by ad gives 30 diamonds, 60 to 90, three times the 10 it gives without
        // one.
        bunds.showView(0);
        bunds.getReward(true);
        Assert.Equal(90, User.m_diamond);
    }

    [Fact]
    public void AnUnlockedChestOpensByItselfAtRounds15And30()
    {
        Launch();
        Menu.clickStartREndGame();
        Run(1f);
        BundsView bunds = G.m_BundsView;
        // Forcing the index to 14 makes nextRound reach round 15. With the box still shut, nothing
        // opens.
        Game.m_roundInd = 14;
        Game.nextRound();
        Assert.False(bunds.gameObject.activeSelf);

        // With 200 points, round 15 opens chest 0 by itself, logs it and shuts the box.
        G.addScore(200);
        Game.m_roundInd = 14;
        Game.nextRound();
        Assert.True(bunds.gameObject.activeSelf);
        Assert.True(bunds.m_bg0.gameObject.activeSelf);
        Assert.Contains("[Android] UseTools(主动宝箱1)", Output);
        Assert.False(G.m_rwBoxObj.GetComponent<Button>().interactable);

        // With the panel hidden by hand and 500 points reached, round 16 opens nothing, and round
        // 30 opens chest 1.
        bunds.gameObject.SetActive(false);
        G.addScore(300);
        Game.nextRound();
        Assert.False(bunds.gameObject.activeSelf);
        Game.m_roundInd = 29;
        Game.nextRound();
        Assert.True(bunds.m_bg1.gameObject.activeSelf);
        Assert.Contains("[Android] UseTools(主动宝箱2)", Output);
    }

    [Fact]
    public void BackLeavesTheGameForTheMenuAndOnTheMenuAsksAndroid()
    {
        Launch();
        Menu.clickStartMissGame();
        Run(1f);
        Assert.Equal(1, G.m_trapBg.childCount);
        // Escape in a game returns to the menu, clears the trap board and shows the public bar.
        Input.PressKey(KeyCode.Escape);
        Run(0.1f);
        Assert.False(G.gameObject.activeSelf);
        Assert.True(Menu.gameObject.activeSelf);
        Assert.Equal(0, G.m_trapBg.childCount);
        Assert.True(Menu.m_PublicView.gameObject.activeSelf);

        // Escape on the menu adds exactly one doback line to Output and keeps the menu up.
        int n = Output.Split("doback").Length;
        Input.PressKey(KeyCode.Escape);
        Run(0.1f);
        Assert.Equal(n + 1, Output.Split("doback").Length);
        Assert.True(Menu.gameObject.activeSelf);
    }
}
