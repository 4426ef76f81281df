/*
 * Data row for an outfit part with Type, Part and PartName; ToString prints five fields and leaves
 * out PartName_.
 */
using UnityEngine;

public class NpcOutfitDefine
{
	public int ID;
	public int Item_ID;
	public int Type;
	public string PartName_;
	public string Part;
	public string PartName;
	public override string ToString()
	{
		return string.Format("ID: {0},Item_ID: {1},Type: {2},Part: {3},PartName: {4}", ID, Item_ID, Type, Part, PartName);
	}
	
}
