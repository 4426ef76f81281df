/*
 * Empty base class for the model types; AchieveData stores the three long values given to its
 * constructor.
 */
using UnityEngine;

public class ModelsBase
{
	public ModelsBase()
	{
	}
}

public class AchieveData
{
	public long m_condInd;
	public long m_nval;
	public long m_num;

	public AchieveData(long sc, long sn, long sm)
	{
		m_condInd = sc;
		m_nval = sn;
		m_num = sm;
	}
}
