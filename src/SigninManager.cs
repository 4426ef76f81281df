/*
 * Tracks daily sign-in against the date saved in SigninInfo and passes gift strings to
 * MainMenuView.ShowGift. LoadData reads the saved info and zeroes the streak when the last sign-in
 * was neither today nor yesterday. DoSignin stamps today's date, adds one to ConSigninDays, steps
 * NoConSigninDays through 1 to 7, and picks the normal or ad gift by that day, adding a streak
 * bonus at 2, 5, 8 and 14 days. All dates come from the local clock, DateTime.Now.
 */
using System;
using Util;
using UnityEngine;

[Serializable]
public class SigninInfo
{
    public int ConSigninDays;        //当前累计登陆天数
    public int NoConSigninDays;        //当前断连登陆天数
    public int LastSigninYaer;     //最后登陆年
    public int LastSigninMonth;    //最后登陆月
    public int LastSigninDay;      //最后登陆日
}
public class SigninManager : Singleton<SigninManager>
{
    public SigninInfo m_SigninInfo;
    /// <summary>
    /// Days per month for ordinary years, indexed by month 1 to 12; index 0 holds 0.
    /// </summary>
    readonly static int[] m_daymax = { 0, 31, 28, 31, 30, 31, 30, 31, 31, 30, 31, 30, 31 };

    /// <summary>
    /// Daily gifts indexed by NoConSigninDays, which DoSignin keeps at 1 to 7, so entry 0 is not
    /// reached from there. Each entry is '|'-separated pairs joined by '-', passed on to ShowGift
    /// as text.
    /// </summary>
    readonly static string[] m_giftInfo = {
            "1-20",
            "11-1|12-1|1-20|13-1|14-1",
            "1-60",
            "1-100",
            "1-150",
            "1-220",
            "1-280",
            "1-350"
        };
    /// <summary>
    /// The ad variant of the daily table; in each pair the second number is double the normal one.
    /// </summary>
    readonly static string[] m_adGiftInfo = {
            "1-40",
            "11-2|12-2|1-40|13-2|14-2",
            "1-120",
            "1-200",
            "1-300",
            "1-440",
            "1-560",
            "1-700"
        };
    /// <summary>
    /// Streak bonuses. Only indices 1 to 4 are read, for streaks of exactly 2, 5, 8 and 14 days.
    /// </summary>
    readonly static string[] m_congiftInfo = {
            "1-50",
            "1-50",
            "1-100",
            "1-200",
            "1-300",
        };
    /// <summary>
    /// Month lengths for leap years, with February at 29.
    /// </summary>
    readonly static int[] m_dayrmax = { 0, 31, 29, 31, 30, 31, 30, 31, 31, 30, 31, 30, 31 };
    protected override void Init()
    {
        m_SigninInfo = new SigninInfo();
    }

    public void LoadData()
    {
        // Replaces the object created in Init with the saved one.
        m_SigninInfo = SaveDataManager.Instance.getSigninInfo();

        // A streak ends when a day was missed: neither today nor yesterday was signed.
        if (!IsConSignIn() && IsCanSignin())
            m_SigninInfo.ConSigninDays = 0;
    }

    public void OnPause()
    {
        SaveDataManager.Instance.SaveDate();
    }

    /// <summary>
    /// Returns false only when the saved date equals today's local date; any other saved date,
    /// including all zeros, allows a sign-in.
    /// </summary>
    public bool IsCanSignin()
    {
        bool b = true;

        int curY = System.DateTime.Now.Year;
        int curM = System.DateTime.Now.Month;
        int curD = System.DateTime.Now.Day;
        if (m_SigninInfo.LastSigninYaer == curY)
            if (m_SigninInfo.LastSigninMonth == curM)
                if (m_SigninInfo.LastSigninDay == curD)
                {
                    b = false;
                }

        return b;
    }

    public bool DoSignin(bool isAd = false)
    {
        if (IsCanSignin())//可以签到
        {
            int curY = System.DateTime.Now.Year;
            int curM = System.DateTime.Now.Month;
            int curD = System.DateTime.Now.Day;
            m_SigninInfo.LastSigninYaer = curY;
            m_SigninInfo.LastSigninMonth = curM;
            m_SigninInfo.LastSigninDay = curD;
            // LoadData has already reset this counter if a day was skipped, so it counts
            // consecutive days.
            m_SigninInfo.ConSigninDays += 1;

            // After 7 the counter wraps to 1, so the eighth sign-in gets the day-1 gift again.
            if (m_SigninInfo.NoConSigninDays < 7)
                m_SigninInfo.NoConSigninDays += 1;
            else
                m_SigninInfo.NoConSigninDays = 1;

            if (isAd)
                GetAdSignGift(m_SigninInfo.NoConSigninDays);
            else
                GetSignGift(m_SigninInfo.NoConSigninDays);
        }

        // Returns true even when a sign-in already happened today and nothing changed.
        return true;
    }
    /// <summary>
    /// The streak bonus matches exact counts only, so a 3-day streak gets just the daily gift. For
    /// example, a streak of 2 with NoConSigninDays 2 gives the day-2 entry followed by "|1-50".
    /// </summary>
    void GetSignGift(int dayInd)
    {
        string gstr = m_giftInfo[dayInd];

        if (m_SigninInfo.ConSigninDays == 2)
        {
            gstr += "|" + m_congiftInfo[1];
        }
        else if (m_SigninInfo.ConSigninDays == 5)
        {
            gstr += "|" + m_congiftInfo[2];
        }
        else if (m_SigninInfo.ConSigninDays == 8)
        {
            gstr += "|" + m_congiftInfo[3];
        }
        else if (m_SigninInfo.ConSigninDays == 14)
        {
            gstr += "|" + m_congiftInfo[4];
        }

        MainMenuView.m_this.ShowGift(gstr);
    }

    /// <summary>
    /// Same steps as GetSignGift, starting from the ad table; the streak bonus is the same as in
    /// the normal path.
    /// </summary>
    void GetAdSignGift(int dayInd)
    {
        string gstr = m_adGiftInfo[dayInd];

        if (m_SigninInfo.ConSigninDays == 2)
        {
            gstr += "|" + m_congiftInfo[1];
        }
        else if (m_SigninInfo.ConSigninDays == 5)
        {
            gstr += "|" + m_congiftInfo[2];
        }
        else if (m_SigninInfo.ConSigninDays == 8)
        {
            gstr += "|" + m_congiftInfo[3];
        }
        else if (m_SigninInfo.ConSigninDays == 14)
        {
            gstr += "|" + m_congiftInfo[4];
        }

        MainMenuView.m_this.ShowGift(gstr);
    }
    /// <summary>
    /// True when today is the day after the saved date, including across a month end and from
    /// December 31 to January 1.
    /// </summary>
    bool IsConSignIn()
    {
        bool b = false;

        int lastY = m_SigninInfo.LastSigninYaer;
        int lastM = m_SigninInfo.LastSigninMonth;
        int lastD = m_SigninInfo.LastSigninDay;

        int curY = System.DateTime.Now.Year;
        int curM = System.DateTime.Now.Month;
        int curD = System.DateTime.Now.Day;

        int day = 30;

        // A year counts as leap here when it divides by 4 and not by 100.
        if (lastY % 4 == 0 && lastY % 100 != 0)
        {
            day = m_dayrmax[lastM];
        }
        else
        {
            day = m_daymax[lastM];
        }

        if (lastY == curY)
        {
            if (lastM == curM)
            {
                // Within one month, the next day counts only if the saved day was not the month's
                // last.
                if (lastD != day)
                    if (curD == lastD + 1)
                        b = true;
            }
            else
            {
                // Across months in one year, only the last day to day 1 of the following month
                // counts.
                if (lastM != 12)
                    if (curM == lastM + 1)
                        if (lastD == day)
                            if (curD == 1)
                                b = true;
            }
        }
        else
        {
            // Across years, only December 31 to January 1 of the next year counts.
            if (lastM == 12 && curY == lastY + 1)
                if (curM == 1)
                    if (lastD == 31)
                        if (curD == 1)
                            b = true;
        }

        return b;
    }
}
