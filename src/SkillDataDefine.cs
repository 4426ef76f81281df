/*
 * Data row for a skill with its name, current level, required experience, description and four
 * integer values (SkillData, SameSkill, GoodBad, Upgradable). Keyed by SkillID instead of ID;
 * ToString prints all ten fields.
 */
using UnityEngine;

public class SkillDataDefine
{
	public int SkillID;
	public int Item_ID;
	public string SkillName;
	public int CurrentSkillLevel;
	public int ExpRequired;
	public string Description;
	public int SkillData;
    public int SameSkill;
    public int GoodBad;
    public int Upgradable;
    public override string ToString()
    {
        return string.Format("SkillID: {0},Item_ID: {1}, SkillName: {2}, CurrentSkillLevel: {3},ExpRequired: {4},Description: {5},SkillData: {6},SameSkill: {7},GoodBad: {8},Upgradable: {9}", SkillID, Item_ID, SkillName, CurrentSkillLevel, ExpRequired, Description, SkillData, SameSkill, GoodBad, Upgradable);
    }
	
}
