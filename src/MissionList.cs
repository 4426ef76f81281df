/*
 * Holds an ordered list of MissionData, created empty with the object.
 */
using UnityEngine;
using System.Collections.Generic;

public class MissionList {

	public List<MissionData> m_list = new List<MissionData>();
}
