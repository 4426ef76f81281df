/*
 * Data row pairing GemAmount and ExtraGems with a Price under an ID and Item_ID; ToString prints
 * all five.
 */
using UnityEngine;

public class ShopDataDefine
{
    public int ID;
    public int Item_ID;
    public int GemAmount;
    public int ExtraGems;
    public int Price;
    public override string ToString()
    {
        return string.Format("ID: {0},Item_ID: {1},GemAmount: {2},ExtraGems: {3},Price: {4}", ID, Item_ID, GemAmount, ExtraGems, Price);
    }
}
