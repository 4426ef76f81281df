/*
 * Data row for one NPC level with required experience, a ServeLimit and a reward string; ToString
 * prints all six fields.
 */
using UnityEngine;

public class NpcLevelDefine
{
    public int ID;
    public int Item_ID;
    public int Level;
    public int ExpRequired;
    public int ServeLimit;
    public string LevelupReward;
    public override string ToString()
    {
        return string.Format("ID: {0},Item_ID: {1},Level: {2},ExpRequired: {3},ServeLimit: {4},LevelupReward: {5}", ID, Item_ID, Level, ExpRequired, ServeLimit, LevelupReward);
    }
}
