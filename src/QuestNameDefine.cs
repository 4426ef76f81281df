/*
 * Data row holding a quest name under an ID and Item_ID; ToString prints all three.
 */
using UnityEngine;

public class QuestNameDefine
{
	public int ID;
	public int Item_ID;
	public string QuestName;
	public override string ToString()
	{
        return string.Format("ID: {0},Item_ID: {1},QuestName: {2}", ID, Item_ID, QuestName);
	}
	
}
