/*
 * Shows the sign-in popup with the days already signed marked, then signs in either plainly or,
 * after a rewarded ad, with DoSignin(true). Both ways close the window and add one to m_playDays.
 */
using UnityEngine;
using UnityEngine.UI;
using Util;
using Engine;
using DG.Tweening;
public class SigninView : MonoBehaviour
{
    public Image m_consignVal;
    //7日图片组
    public Image[] m_signTips;
    public Transform m_obj;
    //双倍签到
    public Transform m_adBtn;
    //签到
    public Transform m_signBtn;
    // Use this for initialization
    void Start()
    {
    }
    // Update is called once per frame
    void Update()
    {
    }
    // 弹窗动画
    public void WinDoScale()
    {
        Vector3 endVal = new Vector3(1.0f, 1.0f, 1.0f);
        float duration = 0.2f;
        m_obj.localScale = new Vector3(0.01f, 0.01f, 0.01f);
        m_obj.DOScale(endVal, duration).SetEase(Ease.OutBack);
    }
    //显示界面
    public void ShowView(bool isAdCatch)
    {
        this.gameObject.SetActive(true);
        WinDoScale();
        int noConDay = SigninManager.Instance.m_SigninInfo.NoConSigninDays;
        // Above 7 no markers are switched on, and markers already active are never turned off
        // here.
        if (noConDay <= 7)
        {
            // With noConDay 3, markers 0 to 2 are switched on; m_signTips needs at least 7 entries
            // for a value of 7.
            for (int i = 0; i < noConDay; i++)
            {
                m_signTips[i].gameObject.SetActive(true);
            }
        }
        m_adBtn.gameObject.SetActive(true);
        m_signBtn.gameObject.SetActive(true);
        // Both buttons are re-enabled and placed each time, 140 units either side of centre at
        // height -270.
        m_signBtn.localPosition = new Vector3(-140, -270, 0);
        m_adBtn.localPosition = new Vector3(140, -270, 0);
    }

    public void clickBack()
    {
        this.transform.gameObject.SetActive(false);
    }

    public void clickSign()
    {
        // The plain sign-in counts the day at once; in clickAdSign the same count and
        // DoSignin(true) happen only inside the ad's first callback.
        SigninManager.Instance.DoSignin(false);
        this.transform.gameObject.SetActive(false);
        GameManager.Instance.m_UserInfo.m_playDays++;
    }
    public void clickAdSign()
    {
        ControlsBase<AdControl>.Instance.ShowRwAd("1", () =>
        {
            GameManager.Instance.m_UserInfo.m_playDays++;
            SigninManager.Instance.DoSignin(true);
            this.transform.gameObject.SetActive(false);
            ControlsBase<AndroidControl>.Instance.CallAndroidUseToolsFunc("UseTools", "双倍签到");

        }, () =>
        {
        }, () =>
        {
        });

    }
}
