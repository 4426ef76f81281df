/*
 * Trap record with an index and a TrapInerData list created empty by the constructor.
 */
using UnityEngine;
using System.Collections.Generic;

public class TrapData {

	public int ind;
	public List<TrapInerData> vals;

	public TrapData ()
	{

	vals = new List<TrapInerData>();
	}
}
