using System;
using UnityEngine;

/// <summary>
/// The saved player, written and read as JSON by SaveDataManager. Level starts at 1, entry 0 of
/// guns, views and balls is unlocked (1), sound and vibration start on.
/// </summary>
[Serializable]
public class UserInfo
{
    public int m_missInd = 1;          //当前关卡
    public int m_selectGunInd;         //选中大炮
    public int m_selectViewInd;        //选中场景
    public int m_selectBallInd;        //选中球
    public int[] m_gunTp = NewTp(GUN_MAX);     //大炮解锁 1:已解锁
    public int[] m_viewTp = NewTp(VIEW_MAX);   //场景解锁
    public int[] m_ballTp = NewTp(BALL_MAX);   //球解锁
    public int m_diamond;              //钻石
    public int m_toolnum_1;            //炸弹
    public int m_toolnum_2;            //无限火力
    public int m_toolnum_3;            //散弹
    public int m_toolnum_4;            //黑洞
    public float m_hbVal;              //红包金额
    public bool SoundState = true;     //声音
    public bool YaoState = true;       //震动
    public bool m_isClickSkip;         //已去评价
    public int m_playDays;             //登陆天数
    public int m_reEndMax;             //无尽最高得分
    public int m_timeEndMax;           //时间最高轮数

    const int GUN_MAX = 12;
    const int VIEW_MAX = 6;
    // Ball prefabs are Prefab/Ball/bullet_01 .. bullet_10 (BoxView switches to two digits from
    // index 9).
    const int BALL_MAX = 10;

    /// <summary>
    /// Repairs a loaded save: missing or wrongly sized arrays get their size (known entries kept),
    /// entry 0 of each is unlocked, and the level is at least 1.
    /// </summary>
    public void check()
    {
        m_gunTp = CheckTp(m_gunTp, GUN_MAX);
        m_viewTp = CheckTp(m_viewTp, VIEW_MAX);
        m_ballTp = CheckTp(m_ballTp, BALL_MAX);
        if (m_missInd < 1)
            m_missInd = 1;
    }

    static int[] NewTp(int len)
    {
        return CheckTp(null, len);
    }

    static int[] CheckTp(int[] tp, int len)
    {
        int[] ret = new int[len];
        for (int i = 0; tp != null && i < tp.Length && i < len; i++)
            ret[i] = tp[i];
        ret[0] = 1;
        return ret;
    }
}
