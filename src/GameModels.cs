/*
 * Public-field model grouping level, fruit index and fruit data, weapon index and gift count.
 */
using UnityEngine;

public class GameModels : ModelsBase
{
	public int m_lvNum;
	public int m_fruInd;
	public FruitDataMudels m_fruData;
	public int m_weasponInd;
	public int m_giftNum;
}
