/*
 * Mission record with a color, a size and a trap list created empty by the constructor.
 */
using UnityEngine;
using System.Collections.Generic;

public class MissionData{

	public Color clor;
	public int size;
	public List<TrapData> trapDatas;

	public MissionData()
	{
	trapDatas = new List<TrapData>();
	}
}
