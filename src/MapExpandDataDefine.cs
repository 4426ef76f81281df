/*
 * Data row pairing EnlargementTimes with EnlargementCost under an ID and Item_ID; ToString prints
 * all four fields.
 */
using UnityEngine;

public class MapExpandDataDefine
{
	public int ID;
	public int Item_ID;
	public int EnlargementTimes;
	public int EnlargementCost;
    public override string ToString()
    {
        return string.Format("ID: {0},Item_ID: {1},EnlargementTimes: {2},EnlargementCost: {3}", ID, Item_ID, EnlargementTimes, EnlargementCost);
    }
}
