/*
 * Data row pairing a SkillNumber with a SkillWeight under an ID and Item_ID; ToString prints all
 * four fields.
 */
using UnityEngine;

public class SkillGeneratorDefine
{
	public int ID;
	public int Item_ID;
	public int SkillNumber;
	public int SkillWeight;
    public override string ToString()
    {
        return string.Format("ID: {0},Item_ID: {1},SkillNumber: {2},SkillWeight: {3}", ID, Item_ID, SkillNumber, SkillWeight);
    }
}
