using UnityEngine;

/// <summary>
/// Bridge to the Android activity (ads, billing, statistics, vibration). A call answered yes runs
/// success, otherwise fail.
/// </summary>
public class AndroidControl : ControlsBase<AndroidControl>
{
    public delegate void Callback();

    private AndroidJavaObject m_activity;

    public AndroidControl()
    {
        AndroidJavaClass player = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        m_activity = player.GetStatic<AndroidJavaObject>("currentActivity");
    }

    public void CallAndroidFunc(string func, string param, Callback success, Callback fail = null)
    {
        if (m_activity.Call<bool>(func, param))
        {
            if (success != null)
                success();
        }
        else if (fail != null)
        {
            fail();
        }
    }

    //统计 使用道具
    public void CallAndroidUseToolsFunc(string func, string tag)
    {
        m_activity.Call(func, tag);
    }

    //统计 开始关卡
    public void CallAndroidStartMissionFunc(string func, string name)
    {
        m_activity.Call(func, name);
    }

    //统计 结束关卡
    public void CallAndroidEndMissionFunc(string func, string name, bool isWin, string score)
    {
        m_activity.Call(func, name, isWin, score);
    }

    //去评价
    public void CallAndroidSkipMarketFunc(string func)
    {
        m_activity.Call(func);
    }

    /// <summary>
    /// Vibrates for ms milliseconds, only while vibration (YaoState) is on.
    /// </summary>
    public void PlayShock(int ms)
    {
        if (Util.Singleton<GameManager>.Instance.m_UserInfo.YaoState)
            m_activity.Call("vibrate", ms);
    }
}
