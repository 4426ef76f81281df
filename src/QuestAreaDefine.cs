/*
 * Data row holding an area name and description under an ID and Item_ID; ToString prints all four.
 */
using UnityEngine;

public class QuestAreaDefine
{
	public int ID;
	public int Item_ID;
	public string AreaName;
	public string AreaDescription;
	public override string ToString()
	{
        return string.Format("ID: {0},Item_ID: {1},AreaName: {2},AreaDescription: {3}", ID, Item_ID, AreaName, AreaDescription);
	}
	
}
