/*
 * Shows the gift shop panel with the user's four tool counts and sells two bundles for diamonds.
 * ShowView copies the counts from the user info into the texts, activates the panel and plays the
 * pop-in scale.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
public class GiftView : MonoBehaviour
{
    public Text m_Tool1Txt;
    public Text m_Tool2Txt;
    public Text m_Tool3Txt;
    public Text m_Tool4Txt;
    public Transform m_obj;
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
    /// <summary>
    /// Starts from 1% scale each time so the 0.2 s OutBack pop replays on every open.
    /// </summary>
    public void WinDoScale()
    {
        var endVal = new Vector3(1f, 1f, 1f);
        var duration = 0.2f;
        m_obj.localScale = new Vector3(0.01f, 0.01f, 0.01f);
        m_obj.DOScale(endVal, duration).SetEase(Ease.OutBack);
    }
    public void ShowView()
    {
        m_Tool1Txt.text = "" + Util.Singleton<GameManager>.Instance.m_UserInfo.m_toolnum_1;
       m_Tool2Txt.text = "" + Util.Singleton<GameManager>.Instance.m_UserInfo.m_toolnum_2;
        m_Tool3Txt.text = "" + Util.Singleton<GameManager>.Instance.m_UserInfo.m_toolnum_3;
        m_Tool4Txt.text = "" + Util.Singleton<GameManager>.Instance.m_UserInfo.m_toolnum_4;
        transform.gameObject.SetActive(true);
        WinDoScale();
    }
    public void clickBack()
    {
        AudioManager.PlayEffectAudio("click", false);
        transform.gameObject.SetActive(false);
    }
    /// <summary>
    /// ind 0 costs 2500 diamonds for 30 of each of keys 11 to 14; any other ind costs 1000 for 10
    /// of each. The bool returned by AddDiamonds gates the grant; on false a tip is shown instead.
    /// </summary>
    public void clickBuyGift(int ind)
    {
        if (ind == 0)
        {
            if (Util.Singleton<GameManager>.Instance.AddDiamonds(-2500))
            {
                MainMenuView.m_this.ShowGift("11-30|12-30|13-30|14-30");

                ControlsBase<AndroidControl>.Instance.CallAndroidUseToolsFunc("UseTools", "大师礼包");
            }
            else
            {

                TipsDialogView.showTips1Ef("钻石不足!", MainMenuView.m_this.m_tipsBg);
            }
        }
        else
        {
            if (Util.Singleton<GameManager>.Instance.AddDiamonds(-1000))
            {
                MainMenuView.m_this.ShowGift("11-10|12-10|13-10|14-10");

                ControlsBase<AndroidControl>.Instance.CallAndroidUseToolsFunc("UseTools", "新手礼包");

            }
            else
            {
                TipsDialogView.showTips1Ef("钻石不足!", MainMenuView.m_this.m_tipsBg);
            }
        }
    }
}
