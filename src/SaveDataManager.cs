using System;
using Util;
using UnityEngine;

/// <summary>
/// What one save holds: the player and the sign-in state.
/// </summary>
[Serializable]
public class SaveData
{
    public UserInfo m_UserInfo;
    public SigninInfo m_SigninInfo;
}

/// <summary>
/// Keeps the one UserInfo and SigninInfo of the game and saves both as one JSON string in
/// PlayerPrefs under LocalDataDefine.LOCAL_KEY_USER_SAVEDATA. A missing save gives fresh ones.
/// </summary>
public class SaveDataManager : Singleton<SaveDataManager>
{
    private UserInfo m_UserInfo = new UserInfo();
    private SigninInfo m_SigninInfo = new SigninInfo();

    public void ReadData()
    {
        SaveData data = null;
        string json = PlayerPrefs.GetString(LocalDataDefine.LOCAL_KEY_USER_SAVEDATA, "");
        if (json != "")
            data = JsonUtility.FromJson<SaveData>(json);

        m_UserInfo = (data != null && data.m_UserInfo != null) ? data.m_UserInfo : new UserInfo();
        m_SigninInfo = (data != null && data.m_SigninInfo != null) ? data.m_SigninInfo : new SigninInfo();
    }

    public void SaveDate()
    {
        SaveData data = new SaveData();
        data.m_UserInfo = m_UserInfo;
        data.m_SigninInfo = m_SigninInfo;
        PlayerPrefs.SetString(LocalDataDefine.LOCAL_KEY_USER_SAVEDATA, JsonUtility.ToJson(data));
        PlayerPrefs.Save();
    }

    public UserInfo getUserInfo()
    {
        return m_UserInfo;
    }

    public SigninInfo getSigninInfo()
    {
        return m_SigninInfo;
    }
}
