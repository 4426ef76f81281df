/*
 * User model holding ID, gold, diamonds, sound flag, level, experience and weapon index behind
 * pass-through properties with no checks. UserId starts empty and sound starts on; the other
 * values start at zero.
 */
using UnityEngine;

/// <summary>
/// UserBase模型
/// </summary>
public class UserBaseModels :ModelsBase{
	// 用户Id
	private string m_UserId = "";
	public string UserId
	{
		get { return m_UserId; }
		set { m_UserId = value; }
	}

	// 金币
	private long m_Gold;
	/// <summary>
	/// Gold and Diamond are long, while level and experience are int, so the two currencies have
	/// the wider range.
	/// </summary>
	public long Gold
	{
		get { return m_Gold; }
		set { m_Gold = value;}
	}

	//钻石
	private long m_Diamond;
	public long Diamond
	{
		get { return m_Diamond; }
		set { m_Diamond = value; }
	}

	//声音
	private bool m_SoundState = true;
	public bool SoundState
	{
		get { return m_SoundState; }
		set { m_SoundState = value; }
	}

	//等级
	private int m_LvNum;
	public int LvNum
	{
		get { return m_LvNum; }
		set { m_LvNum = value; }
	}

	//经验值
	private int m_ExpNum;
	public int ExpNum
	{
		get { return m_ExpNum; }
		set { m_ExpNum = value; }
	}

	//当前武器序号
	private int m_WeasponInd;
	public int WeasponInd
	{
		get { return m_WeasponInd; }
		set { m_WeasponInd = value; }
	}
}
