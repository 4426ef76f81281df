/*
 * Central session state. It loads the saved UserInfo through SaveDataManager, resets out-of-range
 * selections, builds MissionData from the AppConst mission strings, and drives round progress on
 * MainMenuView's game view. Init loads the save before it runs the sign-in load and mission
 * parsing, so m_UserInfo is in place for both. A diamond or tool change is refused if it would go
 * below zero, and diamond and hb changes are saved at once through OnPause. A view, gun or ball
 * switch applies only when its entry in the matching array is 1.
 */
using System;
using Util;
using UnityEngine;

public class GameManager : Singleton<GameManager>
{
    public int m_skinInd = 1;
    public bool m_isSave = false;
    public bool m_isGameStart = false;
    public UserInfo m_UserInfo;
    protected override void Init()
    {
        // LoadData replaces this object with the one read from the save.
        m_UserInfo = new UserInfo();

        LoadData();
        // Saved selections out of range (gun 12 or more, view 6 or more) fall back to index 0.
        if (m_UserInfo.m_selectGunInd >= 12)
            m_UserInfo.m_selectGunInd = 0;
        if (m_UserInfo.m_selectViewInd >= 6)
            m_UserInfo.m_selectViewInd = 0;

        // Once m_missInd reaches 100, every gun and view entry is set to 1, the value changeGun
        // and changeView accept.
        if (m_UserInfo.m_missInd >= 100)
        {
            for (int i = 0; i < m_UserInfo.m_gunTp.Length; i++)
                m_UserInfo.m_gunTp[i] = 1;
            for (int i = 0; i < m_UserInfo.m_viewTp.Length; i++)
                m_UserInfo.m_viewTp[i] = 1;
        }

        SigninManager.Instance.LoadData();
        // The loop starts at 1, so entry 0 of m_missionStrData is never parsed. Each other entry
        // is split on '|', each part goes to delMissData, and one MissionData is added per entry.
        for (int i = 1; i < AppConst.m_missionStrData.Length; i++)
        {
            MissionData mdata = new MissionData();
            string[] mstr = AppConst.m_missionStrData[i].m_misStr.Split('|');
            for (int j = 0; j < mstr.Length; j++)
                delMissData(ref mdata, mstr[j]);
            m_missionDatas.Add(mdata);
        }
    }
    private void delMissData(ref MissionData misData, string str)
    {
    }

    public void LoadData()
    {
        // The save is read first so that getUserInfo returns loaded state. check is then called on
        // that state.
        SaveDataManager.Instance.ReadData();
        m_UserInfo = SaveDataManager.Instance.getUserInfo();
        m_UserInfo.check();
    }

    public int m_missionInd;
    public int m_roundInd;
    public int m_roundMax = 5;
    public float m_roundVal = 20;
    public int m_timeNums;
    public int m_ballNum;
    public int m_ballErNum;
    public System.Collections.Generic.List<MissionData> m_missionDatas = new System.Collections.Generic.List<MissionData>();
    /// <summary>
    /// The round count and per-round value come from the player's m_missInd, not from ind. A value
    /// of 2 or less gives 2 rounds of 50, 3 to 4 gives 3 rounds of 33.3, 5 to 8 gives 4 rounds of
    /// 25, and higher gives 5 rounds of 20. Rounds times value is about 100 in each case.
    /// </summary>
    public void initGame(int ind)
    {
        m_isSave = false;
        m_missionInd = ind;
        m_roundInd = 0;
        if (m_UserInfo.m_missInd <= 2)
        {
            m_roundMax = 2;
            m_roundVal = 50;
        }
        else if (m_UserInfo.m_missInd <= 4)
        {
            m_roundMax = 3;
            m_roundVal = 33.3f;
        }
        else if (m_UserInfo.m_missInd <= 8)
        {
            m_roundMax = 4;
            m_roundVal = 25;
        }
        else
        {
            m_roundMax = 5;
            m_roundVal = 20;
        }

        m_ballNum = 0;
        MainMenuView.m_this.m_MainGameView.initGameView();
        // m_roundInd was set to 0 above, so this call starts round 1.
        nextRound();
    }
    public void startGame(int ind)
    {
    }
    public void reStartGame()
    {
        m_isSave = true;
        MainMenuView.m_this.m_MainGameView.saveGame();
    }
    /// <summary>
    /// Each call advances one round. In Mission mode the game ends as a win once m_roundInd passes
    /// m_roundMax; for example, with m_roundMax 3 the fourth call ends it. Other modes continue
    /// without limit.
    /// </summary>
    public void nextRound()
    {
        m_roundInd++;
        if (m_roundInd > m_roundMax && MainMenuView.m_this.m_MainGameView.m_gameMod == GameStateDefine.GameMod.Mission)
        {
            MainMenuView.m_this.m_MainGameView.endGameView(true);
            return;
        }
        MainMenuView.m_this.m_MainGameView.nextRound(1);
        // Every round except the first opens the hb view.
        if (m_roundInd != 1)
            MainMenuView.m_this.showHbopenview();
    }
    public void endGame(bool isWin)
    {
    }
    public void OnPause()
    {
        // Writes all save data. Currency and hb changes call this as well as a pause.
        SaveDataManager.Instance.SaveDate();
    }

    public void OnResume()
    {

    }

    /// <summary>
    /// A lower saved m_hbVal gives a larger random integer. At 4 or below the range is 100 to 180
    /// (180 only when Random.value is exactly 1), at 15 it is 10 to 15, and above 19 it is 1 (2
    /// only when Random.value is exactly 1).
    /// </summary>
    public float getRandHbVal()
    {
        float tval = 1;
        if (m_UserInfo.m_hbVal <= 4)
            tval = (int)(UnityEngine.Random.value * 80.0f) + 100;
        else if (m_UserInfo.m_hbVal <= 6)
            tval = (int)(UnityEngine.Random.value * 30.0f) + 50;
        else if (m_UserInfo.m_hbVal <= 8)
            tval = (int)(UnityEngine.Random.value * 30.0f) + 30;
        else if (m_UserInfo.m_hbVal <= 10)
            tval = (int)(UnityEngine.Random.value * 25.0f) + 20;
        else if (m_UserInfo.m_hbVal <= 12)
            tval = (int)(UnityEngine.Random.value * 20.0f) + 15;
        else if (m_UserInfo.m_hbVal <= 14)
            tval = (int)(UnityEngine.Random.value * 15.0f) + 10;
        else if (m_UserInfo.m_hbVal <= 16)
            tval = (int)(UnityEngine.Random.value * 5.0f) + 5;
        else if (m_UserInfo.m_hbVal <= 19)
            tval = (int)(UnityEngine.Random.value * 5.0f) + 3;
        else
            tval = tval + (int)(UnityEngine.Random.value * 1.0f);
        // The net factor is 0.01, so the result is a hundredth; for example, 150 becomes 1.5.
        tval = tval * 0.01f * 100.0f / 100.0f;

        return tval;
    }
    public void addHbVal(float sval)
    {
        m_UserInfo.m_hbVal += sval;
        m_UserInfo.m_hbVal = m_UserInfo.m_hbVal * 100.0f / 100.0f;
        // Each change is saved at once.
        OnPause();
    }
    public float getHbVal()
    {
        return m_UserInfo.m_hbVal;
    }

    /// <summary>
    /// A negative num spends diamonds. If the balance would fall below zero, the method returns
    /// false and changes nothing; for example, a balance of 10 with num -15 fails. On success it
    /// fires Diamond_Reflush and saves.
    /// </summary>
    public bool AddDiamonds(int num)
    {
        bool b = true;
        if (m_UserInfo.m_diamond + num < 0)
        {
            b = false;
        }
        else
        {
            m_UserInfo.m_diamond += num;
            Engine.EventsMgr.Instance.TriggerEvent<string>("Diamond_Reflush");
            OnPause();
        }

        return b;
    }

    /// <summary>
    /// tp selects one of four counters, 1 to 4. Any other tp changes nothing but still returns
    /// true. Unlike AddDiamonds, this method neither fires an event nor saves.
    /// </summary>
    public bool AddTools(int tp, int num)
    {
        bool b = true;
        if (tp == 1)
        {
            if (m_UserInfo.m_toolnum_1 + num < 0)
            {
                b = false;
            }
            else
            {
                m_UserInfo.m_toolnum_1 += num;
            }
        }
        else if (tp == 2)
        {
            if (m_UserInfo.m_toolnum_2 + num < 0)
            {
                b = false;
            }
            else
            {
                m_UserInfo.m_toolnum_2 += num;
            }
        }
        else if (tp == 3)
        {
            if (m_UserInfo.m_toolnum_3 + num < 0)
            {
                b = false;
            }
            else
            {
                m_UserInfo.m_toolnum_3 += num;
            }
        }
        else if (tp == 4)
        {
            if (m_UserInfo.m_toolnum_4 + num < 0)
            {
                b = false;
            }
            else
            {
                m_UserInfo.m_toolnum_4 += num;
            }
        }

        return b;
    }

    /// <summary>
    /// Choosing the current view does nothing. An index whose m_viewTp entry is not 1 is ignored
    /// without notice.
    /// </summary>
    public void changeView(int ind)
    {
        if (m_UserInfo.m_selectViewInd == ind)
            return;

        if (m_UserInfo.m_viewTp[ind] == 1)
        {
            m_UserInfo.m_selectViewInd = ind;
            MainMenuView.m_this.changeView();
        }
    }

    /// <summary>
    /// Same rules as changeView, checked against m_gunTp; on success the game view reloads the gun.
    /// </summary>
    public void changeGun(int ind)
    {
        if (m_UserInfo.m_selectGunInd == ind)
            return;

        if (m_UserInfo.m_gunTp[ind] == 1)
        {
            m_UserInfo.m_selectGunInd = ind;
            MainMenuView.m_this.m_MainGameView.changeGun();
        }
    }

    /// <summary>
    /// Same rules, checked against m_ballTp; on success the ball box is refreshed.
    /// </summary>
    public void changeBall(int ind)
    {
        if (m_UserInfo.m_selectBallInd == ind)
            return;

        if (m_UserInfo.m_ballTp[ind] == 1)
        {
            m_UserInfo.m_selectBallInd = ind;
            MainMenuView.m_this.m_MainGameView.m_ballBox.changeBall();
        }
    }
}
