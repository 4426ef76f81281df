/*
 * Data row for a guide task whose content, requirement text, requirement and reward are all kept
 * as raw strings; ToString prints all six fields.
 */
using UnityEngine;

public class GuideDataDefine
{
	public int ID;
	public int Item_ID;
	public string TaskContent;
	public string TaskRequireText;
	public string TaskRequire;
	public string TaskReward;
	public override string ToString()
	{
		return string.Format("ID: {0},Item_ID: {1},TaskContent: {2},TaskRequireText: {3},TaskRequire: {4},TaskReward: {5}", ID, Item_ID, TaskContent, TaskRequireText, TaskRequire, TaskReward);
	}
}
