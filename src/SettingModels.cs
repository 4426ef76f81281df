/*
 * Settings model with a sound flag that starts on and a language code that starts as "EN"; both
 * setters accept any value.
 */
using UnityEngine;

/// <summary>
/// Setting模型
/// </summary>
public class SettingModels : ModelsBase
{
	private bool m_SoundState = true;
	public bool SoundState
	{
		get { return m_SoundState; }
		set { m_SoundState = value; }
	}

	/// <summary>
	/// 设置语言
	/// </summary>
	private string m_Language = "EN";
	public string Language {
		get { return m_Language;}
		set { m_Language = value;}
	}
}
