/*
 * Data row pairing an adventurer name with an ID and Item_ID; ToString prints all three fields.
 */
using UnityEngine;

public class AdventurerNameDefine
{
	public int ID;
	public int Item_ID;
	public string AdventurerName;
	public override string ToString()
    {
        return string.Format("ID: {0},Item_ID: {1},AdventurerName: {2}", ID, Item_ID, AdventurerName);
	}
	
}
