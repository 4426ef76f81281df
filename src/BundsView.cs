/*
 * Runs the reward chest panel. showView stores the chest level, pops the panel in and shows the
 * background for that level. For level 1 it rolls one of four item images, and above level 1 it
 * rolls two different ones. getReward later reads the stored level and rolls to build the gift
 * string passed to MainMenuView.ShowGift, so showView must run first. With isAd true the grant
 * waits for the rewarded-ad callback and triples each amount; with isAd false the panel closes,
 * the base amount is granted at once, and then an interstitial ad is requested.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class BundsView : MonoBehaviour
{
    public Image m_rwobjView1_0;
    public Image m_rwobjView1_1;
    public Image m_rwobjView1_2;
    public Image m_rwobjView1_3;

    public Image m_rwobjView21_0;
    public Image m_rwobjView21_1;
    public Image m_rwobjView21_2;
    public Image m_rwobjView21_3;
    public Image m_rwobjView22_0;
    public Image m_rwobjView22_1;
    public Image m_rwobjView22_2;
    public Image m_rwobjView22_3;

    public Transform m_bg0;
    public Transform m_bg1;
    public Transform m_bg2;

    public Text m_erTxt1;
    public Text m_erTxt2;

    /// <summary>
    /// Index 0 to 3 of the single item rolled for a level 1 chest; getReward maps it to gift keys
    /// 11 to 14.
    /// </summary>
    private int m_rwInd;
    /// <summary>
    /// First and second items rolled for chests above level 1; showView keeps them different from
    /// each other.
    /// </summary>
    private int m_rw1Ind;
    private int m_rw2Ind = 1;
    /// <summary>
    /// Chest level from the last showView call, which selects the branch in getReward.
    /// </summary>
    private int m_lv;
    // Start is called before the first frame update
    void Start()
    {

    }
    /// <summary>
    /// Panel root that WinDoScale animates.
    /// </summary>
    public Transform m_obj;
    public void showView(int lv)
    {
        m_lv = lv;
        gameObject.SetActive(true);
        WinDoScale();
        if (lv == 0)
        {
            // Level 0 uses its own background and no item images.
            m_bg0.gameObject.SetActive(true);
            m_bg1.gameObject.SetActive(false);
            m_bg2.gameObject.SetActive(false);
        }
        else if (lv == 1)
        {
            m_bg0.gameObject.SetActive(false);
            m_bg1.gameObject.SetActive(true);
            m_bg2.gameObject.SetActive(false);
            // Scales Random.value by 4 and truncates, e.g. 0.6 gives 2.4 and so index 2.
            m_rwInd = (int)(Random.value * 4);
            // Hide all four images first so only the rolled one stays visible when the panel is
            // reused.
            m_rwobjView1_0.gameObject.SetActive(false);
            m_rwobjView1_1.gameObject.SetActive(false);
            m_rwobjView1_2.gameObject.SetActive(false);
            m_rwobjView1_3.gameObject.SetActive(false);
            if (m_rwInd == 0)
            {
                m_rwobjView1_0.gameObject.SetActive(true);
            }
            else if (m_rwInd == 1)
            {
                m_rwobjView1_1.gameObject.SetActive(true);
            }
            else if (m_rwInd == 2)
            {
                m_rwobjView1_2.gameObject.SetActive(true);
            }
            else if (m_rwInd == 3)
            {
                m_rwobjView1_3.gameObject.SetActive(true);
            }
        }
        else
        {
            // This branch sees only levels other than 0 and 1, so the label is set for levels 2
            // and 3 and left unchanged for any higher level.
            if (lv == 1)
            {
                m_erTxt2.text = "额外道具 X1";

            }
            else if (lv == 2)
            {
                m_erTxt2.text = "额外道具 X2";

            }
            else if (lv == 3)
            {
                m_erTxt2.text = "额外道具 X4";

            }
            m_bg0.gameObject.SetActive(false);
            m_bg1.gameObject.SetActive(false);
            m_bg2.gameObject.SetActive(true);
            m_rw1Ind = (int)(Random.value * 4);
            // The second roll is made independently and may match the first.
            m_rw2Ind = (int)(Random.value * 4);
            // Bump a repeated roll to the next index, wrapping at 4, so the two items differ: 3
            // and 3 become 3 and 0.
            if (m_rw2Ind == m_rw1Ind)
            {
                m_rw2Ind = (m_rw1Ind + 1) % 4;
            }
            // Clear both rows of four before turning on one image in each.
            m_rwobjView21_0.gameObject.SetActive(false);
            m_rwobjView21_1.gameObject.SetActive(false);
            m_rwobjView21_2.gameObject.SetActive(false);
            m_rwobjView21_3.gameObject.SetActive(false);
            m_rwobjView22_0.gameObject.SetActive(false);
            m_rwobjView22_1.gameObject.SetActive(false);
            m_rwobjView22_2.gameObject.SetActive(false);
            m_rwobjView22_3.gameObject.SetActive(false);
            if (m_rw1Ind == 0)
            {
                m_rwobjView21_0.gameObject.SetActive(true);
            }
            else if (m_rw1Ind == 1)
            {
                m_rwobjView21_1.gameObject.SetActive(true);
            }
            else if (m_rw1Ind == 2)
            {
                m_rwobjView21_2.gameObject.SetActive(true);
            }
            else if (m_rw1Ind == 3)
            {
                m_rwobjView21_3.gameObject.SetActive(true);
            }
            if (m_rw2Ind == 0)
            {
                m_rwobjView22_0.gameObject.SetActive(true);

            }
            else if (m_rw2Ind == 1)
            {
                m_rwobjView22_1.gameObject.SetActive(true);

            }
            else if (m_rw2Ind == 2)
            {
                m_rwobjView22_2.gameObject.SetActive(true);

            }
            else if (m_rw2Ind == 3)
            {
                m_rwobjView22_3.gameObject.SetActive(true);
            }
        }
    }
    /// <summary>
    /// Resets the panel to 1% scale and tweens it to full size over 0.2 s with OutBack, which
    /// overshoots slightly before settling, so the pop plays from the start on every open.
    /// </summary>
    public void WinDoScale()
    {
        var endVal = new Vector3(1f, 1f, 1f);
        var duration = 0.2f;
        m_obj.localScale = new Vector3(0.01f, 0.01f, 0.01f);
        m_obj.DOScale(endVal, duration).SetEase(Ease.OutBack);
    }

    /// <summary>
    /// Grants the chest rewards rolled by showView; isAd picks between the rewarded-ad path and the
    /// immediate path followed by an interstitial.
    /// </summary>
    public void getReward(bool isAd)
    {
        if (m_lv == 0)
        {
            // Level 0 grants key 1: 30 with the ad, 10 without.
            var tmpNum = 10;
            if (isAd == true)
            {
                // Everything here runs only inside the first callback; the other two callbacks are
                // empty, so if only they run the panel stays open and nothing is granted.
                ControlsBase<AdControl>.Instance.ShowRwAd("11", () =>
                {
                    transform.gameObject.SetActive(false);
                    ControlsBase<AndroidControl>.Instance.CallAndroidUseToolsFunc("UseTools", "宝箱0奖励");
                    MainMenuView.m_this.ShowGift("1-" + (tmpNum *3));
                    MainMenuView.m_this.m_MainGameView.setBtnTp(false);
                }, () =>
                {

                }, () =>
                {

                });
            }
            else
            {
                // Hides the panel, reports the event and grants the gift before asking for the
                // interstitial, so the reward does not depend on that ad.
                gameObject.SetActive(false);
                ControlsBase<AndroidControl>.Instance.CallAndroidUseToolsFunc("UseTools", "宝箱0插屏");
                MainMenuView.m_this.ShowGift("1-" + tmpNum);
                MainMenuView.m_this.m_MainGameView.setBtnTp(false);
                ControlsBase<AdControl>.Instance.ShowIntAd("2", () =>
                {

                }, () =>
                {

                });
            }

        }
        else if (m_lv == 1)
        {
            // Here m_lv is 1, so the ad path grants 3 of the rolled item and the plain path grants
            // 1.
            var tmpNum = m_lv;
            if (isAd == true)
            {
                ControlsBase<AdControl>.Instance.ShowRwAd("12", () =>
                {
                    transform.gameObject.SetActive(false);
                    ControlsBase<AndroidControl>.Instance.CallAndroidUseToolsFunc("UseTools", "宝箱1奖励");

                    // Rolled index 0 to 3 maps to gift keys 11 to 14.
                    if (m_rwInd == 0)
                    {
                        MainMenuView.m_this.ShowGift("11-" + (tmpNum * 3));


                    }
                    else if (m_rwInd == 1)
                    {
                        MainMenuView.m_this.ShowGift("12-" + (tmpNum * 3));


                    }
                    else if (m_rwInd == 2)
                    {
                        MainMenuView.m_this.ShowGift("13-" + (tmpNum * 3));


                    }
                    else if (m_rwInd == 3)
                    {
                        MainMenuView.m_this.ShowGift("14-" + (tmpNum * 3));


                    }
                    MainMenuView.m_this.m_MainGameView.setBtnTp(false);

                }, () => {}, () => {});
            }
            else
            {
                gameObject.SetActive(false);
                ControlsBase<AndroidControl>.Instance.CallAndroidUseToolsFunc("UseTools", "宝箱1插屏");
                if (m_rwInd == 0)
                {
                    MainMenuView.m_this.ShowGift("11-" + (tmpNum));


                }
                else if (m_rwInd == 1)
                {
                    MainMenuView.m_this.ShowGift("12-" + (tmpNum));


                }
                else if (m_rwInd == 2)
                {
                    MainMenuView.m_this.ShowGift("13-" + (tmpNum));


                }
                else if (m_rwInd == 3)
                {
                    MainMenuView.m_this.ShowGift("14-" + (tmpNum));


                }
                MainMenuView.m_this.m_MainGameView.setBtnTp(false);
                // As in the level 0 plain path, the interstitial is requested only after the gift.
                ControlsBase<AdControl>.Instance.ShowIntAd("2", () =>
                {

                }, () =>
                {

                });
            }
        }
        else
        {
            // Per-item amount: 1 for level 2, 2 for level 3, and the default 1 for any higher
            // level.
            var tmpNum = 1;
            if (m_lv == 1)
            {
                tmpNum = 1;
            }
            else if(m_lv == 2)
            {
                tmpNum = 1;
            }
            else if (m_lv == 3)
            {
                tmpNum = 2;
            }
            if (isAd == true)
            {
                ControlsBase<AdControl>.Instance.ShowRwAd("13", () =>
                {
                    transform.gameObject.SetActive(false);
                    // The event name embeds the chest level number.
                    ControlsBase<AndroidControl>.Instance.CallAndroidUseToolsFunc("UseTools", "宝箱" + m_lv + "奖励");
                    var tmpStr = "";
                    if (m_rw1Ind == 0)
                    {
                        tmpStr= "11-" + (tmpNum * 3);

                    }
                    else if (m_rw1Ind == 1)
                    {
                        tmpStr = "12-" + (tmpNum * 3);

                    }
                    else if (m_rw1Ind == 2)
                    {
                        tmpStr = "13-" + (tmpNum * 3);

                    }
                    else if (m_rw1Ind == 3)
                    {
                        tmpStr = "14-" + (tmpNum * 3);

                    }
                    // Appends the second item after a '|' separator; e.g. level 3 with rolls 0 and
                    // 2 gives 11-6|13-6 here and 11-2|13-2 on the plain path.
                    if (m_rw2Ind == 0)
                    {
                        tmpStr= tmpStr+ "|11-" + (tmpNum * 3);

                    }
                    else if (m_rw2Ind == 1)
                    {
                        tmpStr = tmpStr + "|12-" + (tmpNum * 3);

                    }
                    else if (m_rw2Ind == 2)
                    {
                        tmpStr = tmpStr + "|13-" + (tmpNum * 3);

                    }
                    else if (m_rw2Ind == 3)
                    {
                        tmpStr = tmpStr + "|14-" + (tmpNum * 3);

                    }
                    // The joined string is granted in one ShowGift call.
                    MainMenuView.m_this.ShowGift(tmpStr);
                    MainMenuView.m_this.m_MainGameView.setBtnTp(false);

                }, () =>
                {

                }, () =>
                {

                });
            }
            else
            {
                gameObject.SetActive(false);
                // Builds the same string as the ad path but without the factor of 3.
                ControlsBase<AndroidControl>.Instance.CallAndroidUseToolsFunc("UseTools", "宝箱" + m_lv + "插屏");
                var tmpStr = "";
                if (m_rw1Ind == 0)
                {
                    tmpStr = "11-" + (tmpNum);

                }
                else if (m_rw1Ind == 1)
                {
                    tmpStr = "12-" + (tmpNum );

                }
                else if (m_rw1Ind == 2)
                {
                    tmpStr = "13-" + (tmpNum );

                }
                else if (m_rw1Ind == 3)
                {
                    tmpStr = "14-" + (tmpNum );

                }
                if (m_rw2Ind == 0)
                {
                    tmpStr = tmpStr + "|11-" + (tmpNum);

                }
                else if (m_rw2Ind == 1)
                {
                    tmpStr = tmpStr + "|12-" + (tmpNum);

                }
                else if (m_rw2Ind == 2)
                {
                    tmpStr = tmpStr + "|13-" + (tmpNum);

                }
                else if (m_rw2Ind == 3)
                {
                    tmpStr = tmpStr + "|14-" + (tmpNum);

                }
                MainMenuView.m_this.ShowGift(tmpStr);
                MainMenuView.m_this.m_MainGameView.setBtnTp(false);
                // The interstitial callbacks are empty; the grant above has already happened.
                ControlsBase<AdControl>.Instance.ShowIntAd("2", () =>
                {

                }, () =>
                {

                });
            }
        }
      
    }

    // Update is called once per frame
    void Update()
    {

    }
}
