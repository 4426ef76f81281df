/*
 * Data row holding a talk string under an ID and Item_ID; ToString prints all three.
 */
using UnityEngine;

public class AdventurersTalks
{
	public int ID;
	public int Item_ID;
	public string Talks;

	public override string ToString()
    {
        return string.Format("ID: {0},Item_ID: {1},Talks: {2}", ID, Item_ID, Talks);
	}
	
}
