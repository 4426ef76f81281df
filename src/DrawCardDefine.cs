/*
 * Data row giving an item name, its Odds and a Group number under an ID and Item_ID; ToString
 * prints all five.
 */
using UnityEngine;

public class DrawCardDefine
{
    public int ID;
    public int Item_ID;
    public string Item;
    public int Odds;
    public int Group;

    public override string ToString()
    {
        return string.Format("ID: {0},Item_ID: {1},Item: {2},Odds: {3},Group: {4}", ID, Item_ID, Item, Odds, Group);
    }

}
