/*
 * Serializable ranking record that embeds the MemberInfo declared with the guild types.
 */
using UnityEngine;

[System.Serializable]
public class RankInfo {
	public int season; //赛季
	public MemberInfo memberInfo;
	public int voteNum; //票数
	public int ranking; //排名
}
