/*
 * Data row for a speed-up item: time, diamond value, ad odds and GemPerSec, its only double field.
 */
using UnityEngine;

public class SpeedUpDefine
{
    public int ID;
    public int Item_ID;
    public string ItemName;
    public int SpeedUpTime;
    public int DiamondValue;
    public int AdSpeedUpOdds;
    public double GemPerSec;

    public override string ToString()
    {
        // string.Format renders GemPerSec with the current culture, so the decimal separator can
        // differ between devices.
        return string.Format("ID: {0},Item_ID: {1},ItemName: {2},SpeedUpTime: {3},DiamondValue: {4},AdSpeedUpOdds: {5},GemPerSec: {6}", ID, Item_ID, ItemName, SpeedUpTime, DiamondValue, AdSpeedUpOdds, GemPerSec);
    }

}
