/*
 * Singleton wrapper that reads and writes typed values through Unity's PlayerPrefs, adding a bool
 * layer on top of its int storage; each getter returns defaultVal when the key is absent.
 */
using UnityEngine;
using Util;

public class LocalDataManager : Singleton<LocalDataManager>
{
	protected void Init()
	{

	}

	public string getStringValue(string key,string defaultVal)
	{
		return PlayerPrefs.GetString(key,defaultVal);
	}

	public void setStringValue(string key,string val)
	{
		PlayerPrefs.SetString(key,val);
	}

	public int getIntValue(string key,int defaultVal)
	{
		return PlayerPrefs.GetInt(key,defaultVal);
	}

	public void setIntValue(string key,int val)
	{
		PlayerPrefs.SetInt(key,val);
	}

	public float getFloatValue(string key,float defaultVal)
	{
		return PlayerPrefs.GetFloat(key,defaultVal);
	}

	public void setFloatValue(string key,float val)
	{
		PlayerPrefs.SetFloat(key,val);
	}

	/// <summary>
	/// Bools are stored as ints, true as 1 and false as 0. On read only 1 counts as true:
	/// getBoolValue("k", true) with no key maps the default to 1 and returns true, but a stored 2
	/// returns false.
	/// </summary>
	public bool getBoolValue(string key,bool defaultVal)
	{
		int defaultInt = 0;
		if (defaultVal)
		{
			defaultInt = 1;
		}
		int val = PlayerPrefs.GetInt(key,defaultInt);

		if (val == 1)
		{
			return true;
		}
		else
		{
			return false;
		}
	}
	
	public void setBoolValue(string key,bool val)
	{
		int valInt = 0;
		if (val)
		{
			valInt = 1;
		}
		
		PlayerPrefs.SetInt(key,valInt);
	}
}
