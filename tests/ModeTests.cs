/*
 * Plays the level, endless and timed modes through MainGameView using simulated taps and drags,
 * forced round indexes and direct nextRound calls. Placed matches the single child of m_trapBg
 * against a trap-group table by its clone name. ClearRound lands every target of that group so the
 * round ends. Together they check which layout each mode and round draws. Count tallies lines in
 * Output, so an Android call can be checked to appear exactly once.
 */
using System;
using UnityEngine;
using Xunit;

public class ModeTests : GameTest
{
    static MainGameView View { get { return Menu.m_MainGameView; } }

    // The placed layout as a row of the table, or null when it is not one of its rows.
    static TrapGroupData Placed(TrapGroupData[] table)
    {
        Transform bg = View.m_trapBg;
        // The match needs exactly one child. Array.Find returns the first row whose id forms that
        // clone name, and null otherwise.
        return Array.Find(table, d => bg.childCount == 1 && bg.GetChild(0).name == "TrapGroup_" + d.m_id + "(Clone)");
    }

    // Every target of the placed group lands on the ground; the group's check then ends the round.
    static void ClearRound()
    {
        Transform group = View.m_trapBg.GetChild(0);
        foreach (TrapView trap in group.GetComponentsInChildren<TrapView>()) Land(trap);
        Land(group.GetComponentInChildren<STrapView>());
        // Callers read the round's results right after this wait, so it has to cover the delay
        // before the round ends.
        Run(0.6f);
    }

    /// <summary>
    /// The handlers read Input.mousePosition, so it is set before they are called. Enter followed
    /// by click, with no move, fires a shot.
    /// </summary>
    static void Tap(float x = 360)
    {
        Input.mousePosition = new Vector3(x, 640, 0);
        View.onTouchEnter();
        View.onTouchClick();
    }

    /// <summary>
    /// Presses at one x and moves to another without a click, so only the turn is applied and
    /// callers decide whether to click.
    /// </summary>
    static void Drag(float from, float to)
    {
        Input.mousePosition = new Vector3(from, 640, 0);
        View.onTouchEnter();
        Input.mousePosition = new Vector3(to, 640, 0);
        View.onTouchMove();
    }

    /// <summary>
    /// Splitting on s gives one more piece than there are matches.
    /// </summary>
    int Count(string s) { return Output.Split(s).Length - 1; }

    [Fact]
    public void LevelModePlaysTheLevelsRoundsAndWinsAfterTheLast()
    {
        Launch();
        MainGameView g = View;
        Menu.clickStartMissGame();
        Run(0.1f);
        // Starting a level hides the menu and shows the level slider.
        Assert.False(Menu.gameObject.activeSelf);
        Assert.True(g.m_missSlider.gameObject.activeInHierarchy);
        Assert.Equal("1", g.m_missTxt.text);
        TrapGroupData first = Placed(AppConst.m_trapGroupIdA_EASY);
        Assert.NotNull(first);
        // The ball count shown comes from the placed layout's m_ballnum.
        Assert.Equal("x " + first.m_ballnum, g.m_ballNumTxt.text);
        Tap();
        ClearRound();
        // Level 1 has two rounds, so one cleared round shows 50%.
        Assert.Equal("50%", g.m_missJdTxt.text);
        Assert.Equal(2, Game.m_roundInd);
        // The cleared group is removed at once, and the next layout appears only after about 0.6
        // s: there is still none at 0.3 s.
        Assert.Equal(0, g.m_trapBg.childCount);
        Run(0.3f);
        Assert.Equal(0, g.m_trapBg.childCount);
        Run(0.3f);
        TrapGroupData second = Placed(AppConst.m_trapGroupIdA_EASY);
        Assert.NotNull(second);
        Assert.Equal("x " + second.m_ballnum, g.m_ballNumTxt.text);
        // the ball left over from round 1 is banked as an extra ball, fired with the next shot
        Assert.Equal("额外奖励 +\n" + (first.m_ballnum - 1) + "个球", g.m_ballErNumTxt.text);
        Tap();
        // One tap fires two balls, the new shot and one banked extra ball, and the extra count
        // drops by one.
        Assert.Equal(2, g.m_ballBg.childCount);
        Assert.Equal("额外奖励 +\n" + (first.m_ballnum - 2) + "个球", g.m_ballErNumTxt.text);
        ClearRound();
        Assert.Equal("100%", g.m_missJdTxt.text);
        Assert.True(g.m_WinView.gameObject.activeSelf);
        // Winning level 1 raises the best level to 2, and the menu label keeps it after a restart.
        Assert.Equal(2, User.m_missInd);
        Restart();
        Assert.Equal("最高等级:2", Menu.m_missTxt.text);

        // rounds by level; only the level mode ends after the last
        int[] levels = { 1, 2, 3, 4, 5, 8, 9, 100 };
        // Rounds grow with the level. At levels 3 and 4 there are three rounds, so m_roundVal, the
        // percent per round, is 100 / 3 ≈ 33.3.
        int[] rounds = { 2, 2, 3, 3, 4, 4, 5, 5 };
        for (int i = 0; i < levels.Length; i++)
        {
            User.m_missInd = levels[i];
            Game.initGame(GameModel.missGame);
            Assert.Equal(rounds[i], Game.m_roundMax);
            Assert.Equal(100.0 / rounds[i], Game.m_roundVal, 1);
            Assert.Equal(1, Game.m_roundInd);
        }
        Menu.clickStartREndGame();
        // m_roundMax is still 5 from the level-100 init, so the next endless round is 5 + 1 = 6.
        // It opens no win panel.
        Game.m_roundInd = Game.m_roundMax;
        Game.nextRound();
        Assert.False(View.m_WinView.gameObject.activeSelf);
        Assert.Equal(6, Game.m_roundInd);
        Assert.Equal("关卡:6", View.m_rEndTxt.text);
    }

    [Fact]
    public void EndlessModeStartsWith30BallsScoresHitsAndSavesTheBestScore()
    {
        Launch();
        MainGameView g = View;
        Menu.clickStartREndGame();
        Assert.True(g.m_tzBg.gameObject.activeSelf);
        // Endless starts with 30 balls and a chest goal of 200.
        Assert.Equal("x 30", g.m_ballNumTxt.text);
        Assert.Equal("0/200", g.m_tzscoreTxt.text);
        Run(0.1f);
        // m_ditNum, the round's shot goal, is read after the layout is placed. For example, a goal
        // of 5 gives 30 + (int)(5 × 0.6) = 33 balls after the clear.
        int goal = g.m_ditNum;
        ClearRound();
        Assert.Equal("4/200", g.m_tzscoreTxt.text);
        // no ball spent: the round was within the goal, so bonus balls
        Assert.Equal("x " + (30 + (int)(goal * 0.6)), g.m_ballNumTxt.text);
        // The best endless score is saved as it changes and shows on the menu after a restart.
        Assert.Equal(4, User.m_reEndMax);
        Restart();
        Assert.Equal("最高得分:4", Menu.m_rEndTxt.text);
    }

    [Fact]
    public void TimedModeCountsDownFromTwoMinutesAddsTimeForAQuickRoundAndSavesTheBestRound()
    {
        Launch();
        MainGameView g = View;
        Menu.clickStartTEndGame();
        Assert.True(g.m_tmBg.gameObject.activeSelf);
        // The timer starts at 120 s and is shown as mm:ss.
        Assert.Equal("02:00", g.m_tEndModTimeTxt.text);
        Run(1.05f);
        Assert.Equal("01:59", g.m_tEndModTimeTxt.text);
        ClearRound();
        // About 1 s has passed, leaving 119, and a quick clear adds 5, giving 124.
        Assert.Equal(124, Game.m_timeNums);
        Assert.Equal("+5", g.m_tEndModTimeAddTxt.text);
        Run(0.4f);
        // The display first shows the +5, and after 0.4 s it reads 123 s, shown as 02:03. Clearing
        // also moves the timed round and the saved best to 2.
        Assert.Equal("02:03", g.m_tEndModTimeTxt.text);
        Assert.Equal("关卡:2", g.m_tEndTxt.text);
        Assert.Equal(2, User.m_timeEndMax);
        // red for the last five seconds, and the fail panel once at zero
        Game.m_timeNums = 7;
        // From 7 s, one tick to 6 stays white and the next, to 5, turns red. The fail panel waits
        // for zero.
        Run(1f);
        Assert.Equal("00:06", g.m_tEndModTimeTxt.text);
        Assert.True(g.m_tEndModTimeTxt.color == Color.white);
        Run(1f);
        Assert.Equal("00:05", g.m_tEndModTimeTxt.text);
        Assert.True(g.m_tEndModTimeTxt.color == Color.red);
        Run(4f);
        Assert.False(g.m_FailView.gameObject.activeSelf);
        Run(1f);
        Assert.Equal("00:00", g.m_tEndModTimeTxt.text);
        Assert.True(g.m_FailView.gameObject.activeSelf);
        // Two more seconds keep the count at 0, and EndMission is logged only once.
        Run(2f);
        Assert.Equal(0, Game.m_timeNums);
        Assert.Equal(1, Count("[Android] EndMission(时间, False"));
        Restart();
        Assert.Equal("最高等级:2", Menu.m_tEndTxt.text);
    }

    [Fact]
    public void ShootingFiresABallAndFailsWhenTheBallsRunOut()
    {
        Launch();
        MainGameView g = View;
        Menu.clickStartMissGame();
        Run(0.1f);
        // The panel is closed first, so the check on every second shot starts from a known state.
        Menu.m_Hbopenview.clickClose();
        int balls = Game.m_ballNum;
        Tap();
        Assert.Equal("x " + (balls - 1), g.m_ballNumTxt.text);
        // The ball box shows one active ball for each ball left.
        Assert.Equal(balls - 1, Array.FindAll(g.m_ballBox.m_ballObjs, t => t.gameObject.activeSelf).Length);
        Assert.NotEmpty(g.m_ballBg.GetChild(0).GetComponentInChildren<Rigidbody>().forces);
        Assert.Contains("[Android] vibrate(50)", Output);
        Assert.Contains(GameObject.Find("AudioManager").GetComponents<AudioSource>()[1].played, n => n.EndsWith("shoot"));
        // the red-envelope panel comes every second shot
        Assert.True(Menu.m_Hbopenview.gameObject.activeSelf);
        Menu.m_Hbopenview.clickClose();
        Tap();
        Assert.False(Menu.m_Hbopenview.gameObject.activeSelf);
        Tap();
        Assert.True(Menu.m_Hbopenview.gameObject.activeSelf);
        Assert.False(g.m_FailView.gameObject.activeSelf);
        // Three taps came before, so this loop fires the remaining balls - 3 and empties the
        // stock.
        for (int i = 3; i < balls; i++) Tap();
        Assert.Equal(0, Game.m_ballNum);
        Assert.True(g.m_FailView.gameObject.activeSelf);
        Assert.Equal(1, Count("[Android] EndMission(闯关, False"));
        // A tap after failing fires nothing, so there is still one child for each ball fired.
        Tap();
        Assert.Equal(balls, g.m_ballBg.childCount);
    }

    [Fact]
    public void DragTurnsFromTheRigsAngleOnlyPast20PixelsAndAShorterOneStillFires()
    {
        Launch();
        MainGameView g = View;
        Menu.clickStartMissGame();
        Run(0.1f);
        // A 180 px drag turns the rig 90°, and the click that ends a turning drag does not fire.
        Drag(360, 540);
        Assert.Equal(90f, g.m_cameraBg.localRotation.eulerAngles.y, 2);
        g.onTouchClick();
        Assert.Equal(0, g.m_ballBg.childCount);
        // A 20 px drag is not past the threshold. There is no turn, and the click still fires one
        // ball.
        Drag(100, 120);
        Assert.Equal(90f, g.m_cameraBg.localRotation.eulerAngles.y, 2);
        g.onTouchClick();
        Assert.Equal(1, g.m_ballBg.childCount);
        // Turns add to the rig's current angle at 0.5° per pixel: 90 + 360 × 0.5 = 270.
        Drag(100, 460);
        Assert.Equal(270f, g.m_cameraBg.localRotation.eulerAngles.y, 2);
    }

    [Fact]
    public void BackToTheMenuStopsTheTimerAndTheNextLevelStartsFromTheLevelTables()
    {
        Launch();
        Menu.clickStartTEndGame();
        Run(0.1f);
        // Leaving the timed game stops its timer. A 2 s count is still 2 after 3 s, and no fail
        // panel opens.
        View.clickBack();
        Game.m_timeNums = 2;
        Run(3f);
        Assert.False(View.m_FailView.gameObject.activeSelf);
        Assert.Equal(2, Game.m_timeNums);
        Menu.clickStartREndGame();
        Run(0.1f);
        View.clickBack();
        // A level started after endless still draws its first layout from the easy A table and
        // shows that layout's ball count.
        Menu.clickStartMissGame();
        Run(0.6f);
        TrapGroupData first = Placed(AppConst.m_trapGroupIdA_EASY);
        Assert.NotNull(first);
        Assert.Equal("x " + first.m_ballnum, View.m_ballNumTxt.text);
    }

    [Fact]
    public void TrapPickersStayInTheirTableAndNeverRepeatALayoutBackToBack()
    {
        Launch();
        Menu.clickStartMissGame();
        Run(0.6f);
        string last = View.m_trapBg.GetChild(0).name;
        // Each call draws six layouts at a forced round. It checks that each comes from the
        // expected table and differs from the previous one; last carries over between calls.
        Action<int, TrapGroupData[]> draws = (round, table) =>
        {
            for (int i = 0; i < 6; i++)
            {
                Game.m_roundInd = round;
                View.nextRound(1);
                Run(0.55f);
                Assert.NotNull(Placed(table));
                Assert.NotEqual(last, View.m_trapBg.GetChild(0).name);
                last = View.m_trapBg.GetChild(0).name;
            }
        };
        draws(1, AppConst.m_trapGroupIdA_EASY);
        draws(3, AppConst.m_trapGroupIdB_EASY);
        draws(5, AppConst.m_trapGroupIdC);
        // Raising m_missInd to 11 and then 21 moves the level draws to the tables named Normal and
        // then AB.
        User.m_missInd = 11;
        draws(2, AppConst.m_trapGroupIdA_Normal);
        draws(4, AppConst.m_trapGroupIdB_Normal);
        User.m_missInd = 21;
        draws(1, AppConst.m_trapGroupIdAB);
        View.clickBack();
        Menu.clickStartTEndGame();
        Run(0.6f);
        // After a mode switch the board is rebuilt, so last is reread before drawing.
        last = View.m_trapBg.GetChild(0).name;
        draws(7, AppConst.m_trapGroupIdAB_EASY);
        draws(15, AppConst.m_trapGroupIdAB_Normal);
        draws(16, AppConst.m_trapGroupRandId);
        View.clickBack();
        Menu.clickStartREndGame();
        Run(0.6f);
        last = View.m_trapBg.GetChild(0).name;
        draws(10, AppConst.m_trapGroupIdAB_EASY);
        draws(20, AppConst.m_trapGroupIdAB_Normal);
        draws(21, AppConst.m_trapGroupRandId);
    }

    [Fact]
    public void BonusBallsFallWithTheRoundAndARoundPastTheGoalGivesNothing()
    {
        Launch();
        MainGameView g = View;
        Menu.clickStartTEndGame();
        Run(0.1f);
        Game.m_roundInd = 3;
        // A round ended exactly at the goal earns the bonus. The next layout's ball count and goal
        // text are then shown.
        g.m_shotNum = g.m_ditNum;
        g.nextRound(1);
        Run(0.6f);
        TrapGroupData d = Placed(AppConst.m_trapGroupIdAB_EASY);
        Assert.Equal("x " + d.m_ballnum, g.m_ballNumTxt.text);
        Assert.Equal(d.m_ballnum + " 个球内胜利\n 赢得奖励.", g.m_ballTmNumTxt.text);
        int left = Game.m_timeNums;
        // A shot count one over the goal adds no time.
        g.m_shotNum = g.m_ditNum + 1;
        g.nextRound(1);
        Assert.Equal(left, Game.m_timeNums);

        g.clickBack();
        Menu.clickStartREndGame();
        // round, goal, bonus: 50% / 40% of the goal past rounds 10 / 20, at least 2, none past the goal
        int[,] cases = { { 15, 10, 5 }, { 25, 10, 4 }, { 5, 2, 2 }, { 5, -1, 0 } };
        // Example rows: round 15 with a goal of 10 gives 50% = 5; round 25 with a goal of 10 gives
        // 40% = 4; round 5 with a goal of 2 gives 2. A negative goal stands for a goal of 1 with 2
        // shots, which gives 0.
        for (int i = 0; i < cases.GetLength(0); i++)
        {
            Game.m_roundInd = cases[i, 0];
            Game.m_ballNum = 10;
            g.m_ditNum = Math.Max(cases[i, 1], 1);
            g.m_shotNum = cases[i, 1] < 0 ? 2 : g.m_ditNum;
            g.nextRound(1);
            Assert.Equal("x " + (10 + cases[i, 2]), g.m_ballNumTxt.text);
        }
    }

    [Fact]
    public void WinRaisesTheLevelUnlocksSkinsStartsTheNextLevelAndRewardsByAd()
    {
        Launch();
        MainGameView g = View;
        WinView w = g.m_WinView;
        Menu.clickStartMissGame();
        Run(0.1f);
        // a win after the fail panel opened hides the panel
        Game.m_ballNum = 1;
        // Tapping with one ball left empties the stock and opens the fail panel.
        Tap();
        Assert.True(g.m_FailView.gameObject.activeSelf);
        User.m_missInd = 2;
        Game.m_roundInd = Game.m_roundMax;
        Game.nextRound();
        Assert.False(g.m_FailView.gameObject.activeSelf);
        Assert.True(w.gameObject.activeSelf);
        // another round ending after the win opens no fail panel over it
        Game.nextRound();
        Assert.False(g.m_FailView.gameObject.activeSelf);
        w.clickNext();
        Run(0.2f);
        // Winning level 2 shows no interstitial on next; after level 5 one is logged.
        Assert.DoesNotContain("showInterstitialAd(4)", Output);
        // level 5 won: the first skin unlocks and is selected, the next level starts after an interstitial
        User.m_missInd = 5;
        // The level is set just before the win, so the win panel shows 5 and the unlock checks use
        // it.
        Game.m_roundInd = Game.m_roundMax;
        Game.nextRound();
        Assert.Equal("关卡:5", w.m_lvNum.text);
        Assert.Single(new[] { w.m_rwobjView0, w.m_rwobjView1, w.m_rwobjView2, w.m_rwobjView3 }, i => i.gameObject.activeSelf);
        Assert.Equal(1, User.m_viewTp[2]);
        Assert.True(Menu.m_bg3.gameObject.activeSelf);
        w.clickNext();
        Assert.Contains("[Android] showInterstitialAd(4)", Output);
        Run(0.2f);
        Assert.False(w.gameObject.activeSelf);
        Assert.True(g.gameObject.activeSelf);
        Assert.Equal("6", g.m_missTxt.text);
        Assert.Equal(1, Game.m_roundInd);
        // the later skins unlock without being selected
        int[] levels = { 10, 20, 40 };
        // Levels 10, 20 and 40 unlock views 3, 4 and 5. Each next logs an interstitial, and with
        // the one after level 5 that makes four.
        for (int i = 0; i < levels.Length; i++)
        {
            User.m_missInd = levels[i];
            Game.m_roundInd = Game.m_roundMax;
            Game.nextRound();
            Assert.Equal(1, User.m_viewTp[3 + i]);
            w.clickNext();
            Run(0.2f);
        }
        Assert.Equal(4, Count("showInterstitialAd(4)"));
        int tools = User.m_toolnum_1 + User.m_toolnum_2 + User.m_toolnum_3 + User.m_toolnum_4;
        Game.m_roundInd = Game.m_roundMax;
        Game.nextRound();
        w.clickReward();
        Assert.Contains("[Android] showRewardAd(3)", Output);
        Assert.True(Menu.m_RewardView.gameObject.activeSelf);
        // The ad reward adds one tool in total, closes the win panel and restarts at round 1.
        Assert.Equal(tools + 1, User.m_toolnum_1 + User.m_toolnum_2 + User.m_toolnum_3 + User.m_toolnum_4);
        Assert.False(w.gameObject.activeSelf);
        Assert.Equal(1, Game.m_roundInd);
        Restart();
        // 40 won makes 41, and the win by ad makes 42. View 2 stays selected because the later
        // unlocks do not select.
        Assert.Equal(42, User.m_missInd);
        Assert.Equal(2, User.m_selectViewInd);
    }
}
