using UnityEngine;

/// <summary>
/// One trap layout: m_id names the prefab Prefab/MainGame/TrapGroup_&lt;m_id&gt;, m_ballnum the balls
/// given for that round.
/// </summary>
public class TrapGroupData
{
    public string m_id;
    public int m_ballnum;

    public TrapGroupData(string id, int ballnum)
    {
        m_id = id;
        m_ballnum = ballnum;
    }
}

/// <summary>
/// One colour of the trap and splint tables.
/// </summary>
public class ColorData
{
    public Color m_colors;

    public ColorData(float r, float g, float b)
    {
        m_colors = new Color(r, g, b, 1f);
    }
}

/// <summary>
/// One row of the mission table: pieces joined by '|'.
/// </summary>
public class MissionStrData
{
    public string m_misStr;

    public MissionStrData(string misStr)
    {
        m_misStr = misStr;
    }
}

/// <summary>
/// The game's tables. Every trap-group table holds at least three entries: the pickers step from a
/// repeated index to its neighbour (index 0 goes to 1), and the timed and endless pickers never
/// take the last entry.
/// </summary>
public class AppConst
{
    //闯关 1-10关
    public static TrapGroupData[] m_trapGroupIdA_EASY = {
        new TrapGroupData("a1", 5), new TrapGroupData("a2", 5), new TrapGroupData("a3", 6) };
    public static TrapGroupData[] m_trapGroupIdB_EASY = {
        new TrapGroupData("b1", 6), new TrapGroupData("b2", 6), new TrapGroupData("b3", 7) };
    //闯关 11-20关
    public static TrapGroupData[] m_trapGroupIdA_Normal = {
        new TrapGroupData("a4", 6), new TrapGroupData("a5", 7), new TrapGroupData("a6", 7) };
    public static TrapGroupData[] m_trapGroupIdB_Normal = {
        new TrapGroupData("b4", 7), new TrapGroupData("b5", 8), new TrapGroupData("b6", 8) };
    //闯关 20关以后
    public static TrapGroupData[] m_trapGroupIdAB = {
        new TrapGroupData("a7", 8), new TrapGroupData("b7", 8), new TrapGroupData("a8", 9), new TrapGroupData("b8", 9) };
    //综合机关 第5轮
    public static TrapGroupData[] m_trapGroupIdC = {
        new TrapGroupData("c1", 10), new TrapGroupData("c2", 10), new TrapGroupData("c3", 12) };
    //无尽 时间
    public static TrapGroupData[] m_trapGroupIdAB_EASY = {
        new TrapGroupData("a1", 5), new TrapGroupData("b1", 6), new TrapGroupData("a2", 5), new TrapGroupData("b2", 6) };
    public static TrapGroupData[] m_trapGroupIdAB_Normal = {
        new TrapGroupData("a4", 6), new TrapGroupData("b4", 7), new TrapGroupData("a5", 7), new TrapGroupData("b5", 8) };
    public static TrapGroupData[] m_trapGroupRandId = {
        new TrapGroupData("a7", 8), new TrapGroupData("b7", 8), new TrapGroupData("c1", 10), new TrapGroupData("c2", 10) };

    public static ColorData[] m_TrapColors = {
        new ColorData(1f, 0.35f, 0.35f), new ColorData(0.3f, 0.7f, 1f), new ColorData(1f, 0.8f, 0.2f) };
    public static ColorData[] m_SplintColors = {
        new ColorData(0.9f, 0.9f, 0.9f), new ColorData(0.4f, 0.9f, 0.5f), new ColorData(0.7f, 0.5f, 1f) };

    //每轮提示
    public static string[] m_Tips = {
        "瞄准机关中心!",
        "连续击中得连击分!",
        "用更少的球过关有额外奖励!"
    };

    // Row 0 is the header and is skipped; each later row lists a level's rounds by trap group.
    public static MissionStrData[] m_missionStrData = {
        new MissionStrData("round1|round2|round3"),
        new MissionStrData("a1|a2"),
        new MissionStrData("a1|b1|a3"),
        new MissionStrData("a2|b2|b3|c1")
    };
}
