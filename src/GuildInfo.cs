/*
 * Serializable record shapes for guild features: member, guild, guild present and help-quicken
 * entries. [System.Serializable] lets Unity's JsonUtility read and write their public fields, and
 * HelpQuickenInfo and RankInfo both embed a MemberInfo.
 */
using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public class MemberInfo {
	public string id;
	public string name;
	public string outfit;
	public string outfitRgb;
	public int lv;
}

[System.Serializable]
public class GuildInfo {
	public string Id;
	public string Name;
	public string Badge; //徽章
	public int Lv;
	public int PeopleNum;
	public string PresidentId;
	public string PresidentName;
	public List<string> Activity;
	public string Notice;
	public int LvLimit;
	public int JoinType;
}

[System.Serializable]
public class GuildPresent {
	public string Id;
	public int Type;
	public int Countdown;
}

[System.Serializable]
public class HelpQuickenInfo {
	public MemberInfo Member;
	public int Schedule;
	public string QuestId;
}
