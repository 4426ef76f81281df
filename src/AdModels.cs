/*
 * Holds two settable flags for an ad, loaded and shown, with no logic of its own.
 */
using UnityEngine;

public class AdModels : MonoBehaviour {

	private bool m_IsLoad;
	public bool IsLoad {
		get { return m_IsLoad;}
		set { m_IsLoad = value;}
	}

	private bool m_IsShow;
	public bool IsShow {
		get { return m_IsShow;}
		set { m_IsShow = value;}
	}
}
