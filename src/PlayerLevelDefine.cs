/*
 * Data row for one player level with its required experience and a level-up reward string;
 * ToString prints all five fields.
 */
using UnityEngine;

/// <summary>
/// 主角升级
/// </summary>
/// 
public class PlayerLevelDefine
{
    public int ID;
    public int Item_ID;
    public int Level;
    public int ExpRequired;
    public string LevelupReward;
    public override string ToString()
    {
        return string.Format("ID: {0},Item_ID: {1},Level: {2},ExpRequired: {3},LevelupReward: {4}", ID, Item_ID, Level, ExpRequired, LevelupReward);
    }
}
