/*
 * Model holding a fruit index and a list of integers; Datas starts as an empty list, but its
 * setter accepts any list, null included.
 */
using UnityEngine;
using System.Collections.Generic;

public class FruitDataMudels : ModelsBase
{
	private int m_fruitInd;
	public int FruitInd
	{
		get { return m_fruitInd;}
		set { m_fruitInd = value;}
	}

	private List<int> m_datas = new List<int>();
	public List<int> Datas 
	{
		get { return m_datas;}
		set { m_datas = value;}
	}

}
