/*
 * Draws one shop tile, either a cannon (m_tp 0) or a scene (m_tp 1) chosen by m_ind, and lets the
 * player unlock it by rewarded ad or diamonds and then select it. showView reads the owned flags
 * in GameManager's user info (m_gunTp or m_viewTp, 0 meaning locked) and toggles the ad, buy,
 * select and lock-text widgets to match; scenes 2 to 5 unlock themselves once the level index
 * passes a threshold. Unlocks write 1 into the same flag array, pause via GameManager and report
 * to Android. Selection is passed up to the owning ShopView, which calls setSelect back on the old
 * and new tiles.
 */
using UnityEngine;
using UnityEngine.UI;
public class ShopGridView : MonoBehaviour
{
    //视图类型0-炮台1-场景
    public int m_tp = 0;
    //视图编号
    public int m_ind = 0;
    /// <summary>
    /// Cannon sprite names under Texture/Ui/shop/gun, indexed by m_ind; its 12 entries line up with
    /// the 12 cannon tiles ShopView creates and the 12 prices in m_costgun.
    /// </summary>
    public static string[] m_path_1 = { "10", "11", "12", "13", "14", "15",
        "16", "17", "18", "19", "20", "21"};
    /// <summary>
    /// Scene sprite names indexed by m_ind; ShopView builds only 6 scene tiles, so only the first
    /// six entries are read there.
    /// </summary>
    public static string[] m_path_2 = { "01", "02", "03", "04", "05", "06",
        "07", "08", "09", "10", "11", "12", "13", "14", "15"};
    /// <summary>
    /// Diamond price per cannon index, used for the cost label in showView and the charge in
    /// clickBuy; index 3 costs 500, index 9 costs 1000.
    /// </summary>
    public static int[] m_costgun = { 200, 200, 200, 500, 500, 500, 800, 800, 800, 1000, 1000, 1000 };
    public Image m_view;
    public Button m_viewBtn;
    public Transform m_selectView;
    public Button m_selectBtn;
    public Button m_adBtn;
    public Button m_buyBtn;
    public Text m_cost;
    public ShopView m_shopView;
    public Text m_txtView;
    // Use this for initialization
    void Start()
    {
        // ShopView already sets m_tp, m_ind and m_shopView and calls showView right after
        // instantiating, so this redraws the same tile again.
        showView();
    }
    public void showView()
    {
        if (m_tp == 1)
        {
            // SetNativeSize resizes the image to the loaded sprite, so the tile follows each
            // texture's pixel size.
            m_view.sprite = ResourcesLoad.Load<Sprite>("Texture/Ui/05game_xuanzedapao/1/" + m_path_2[m_ind]);
            m_view.SetNativeSize();
            // A flag of 0 means the scene is still locked; any other value counts as owned.
            if (GameManager.Instance.m_UserInfo.m_viewTp[m_ind] == 0)
            {
                // Scene 1 is the only scene offered by ad; scenes 2 to 5 are gated by level, and
                // any other locked scene ends with every button hidden or disabled.
                if (m_ind == 1)
                {
                    m_adBtn.gameObject.SetActive(true);
                    m_selectBtn.gameObject.SetActive(false);
                    m_viewBtn.interactable = false;
                    m_selectBtn.interactable = false;
                    m_txtView.gameObject.SetActive(false);
                }
                else
                {
                    m_adBtn.gameObject.SetActive(false);
                    m_selectBtn.gameObject.SetActive(false);
                    m_viewBtn.interactable = false;
                    m_selectBtn.interactable = false;
                    if (m_ind == 2)
                    {
                        // m_missInd must be above the number in the text: at 5 the scene stays
                        // locked, at 6 it unlocks. The unlock is written into the shared user info
                        // here, so redrawing the tile is what grants it.
                        if (Util.Singleton<GameManager>.Instance.m_UserInfo.m_missInd <= 5)
                        {
                            m_txtView.text = "第5关解锁";
                            m_txtView.gameObject.SetActive(true);
                        }
                        else
                        {
                            Util.Singleton<GameManager>.Instance.m_UserInfo.m_viewTp[m_ind] = 1;
                            m_txtView.gameObject.SetActive(false);
                            m_adBtn.gameObject.SetActive(false);
                            m_selectBtn.gameObject.SetActive(true);
                            m_selectBtn.interactable = true;
                        }
                    }
                    else if (m_ind == 3)
                    {
                        if (Util.Singleton<GameManager>.Instance.m_UserInfo.m_missInd <= 10)
                        {
                            m_txtView.text = "第10关解锁";
                            m_txtView.gameObject.SetActive(true);
                        }
                        else
                        {
                            Util.Singleton<GameManager>.Instance.m_UserInfo.m_viewTp[m_ind] = 1;
                            m_txtView.gameObject.SetActive(false);
                            m_adBtn.gameObject.SetActive(false);
                            m_selectBtn.gameObject.SetActive(true);
                            m_selectBtn.interactable = true;
                        }
                    }
                    else if (m_ind == 4)
                    {
                        if (Util.Singleton<GameManager>.Instance.m_UserInfo.m_missInd <= 20)
                        {
                            m_txtView.text = "第20关解锁";
                            m_txtView.gameObject.SetActive(true);
                        }
                        else
                        {
                            Util.Singleton<GameManager>.Instance.m_UserInfo.m_viewTp[m_ind] = 1;
                            m_txtView.gameObject.SetActive(false);
                            m_adBtn.gameObject.SetActive(false);
                            m_selectBtn.gameObject.SetActive(true);
                            m_selectBtn.interactable = true;
                        }
                    }
                    else if (m_ind == 5)
                    {
                        if (Util.Singleton<GameManager>.Instance.m_UserInfo.m_missInd <= 40)
                        {
                            m_txtView.text = "第40关解锁";
                            m_txtView.gameObject.SetActive(true);
                        }
                        else
                        {
                            Util.Singleton<GameManager>.Instance.m_UserInfo.m_viewTp[m_ind] = 1;
                            m_txtView.gameObject.SetActive(false);
                            m_adBtn.gameObject.SetActive(false);
                            m_selectBtn.gameObject.SetActive(true);
                            m_selectBtn.interactable = true;
                        }
                    }
                }
            }
            else
            {
                // Owned scene: the select button is shown, but its interactable state is not
                // changed on this path.
                m_txtView.gameObject.SetActive(false);
                m_adBtn.gameObject.SetActive(false);
                m_selectBtn.gameObject.SetActive(true);
            }
            // The selected tile shows the marker instead of the select button, overriding whatever
            // the branches above enabled.
            if (m_ind == GameManager.Instance.m_UserInfo.m_selectViewInd)
            {
                m_selectView.gameObject.SetActive(true);
                m_selectBtn.gameObject.SetActive(false);
            }
        }
        else if (m_tp == 0)
        {
            m_view.sprite = ResourcesLoad.Load<Sprite>("Texture/Ui/shop/gun/" + m_path_1[m_ind]);
            m_view.SetNativeSize();
            if (GameManager.Instance.m_UserInfo.m_gunTp[m_ind] == 0)
            {
                // Locked cannons 1 and 2 offer the ad button; every other locked cannon shows the
                // buy button when the tile has one.
                if (m_ind == 1 || m_ind == 2)
                {
                    m_adBtn.gameObject.SetActive(true);
                    m_selectBtn.gameObject.SetActive(false);
                    if (m_buyBtn != null)
                    {
                        m_buyBtn.gameObject.SetActive(false);
                    }
                }
                else
                {
                    m_adBtn.gameObject.SetActive(false);
                    m_selectBtn.gameObject.SetActive(true);
                    if (m_buyBtn != null)
                    {
                        m_buyBtn.gameObject.SetActive(true);
                    }
                }
                // However a locked cannon can be unlocked, the view and select buttons stay
                // non-interactive until clickAd or clickBuy enables them.
                m_viewBtn.interactable = false;
                m_selectBtn.interactable = false;
            }
            else
            {
                m_adBtn.gameObject.SetActive(false);
                m_selectBtn.gameObject.SetActive(true);
                if (m_buyBtn != null)
                {
                    m_buyBtn.gameObject.SetActive(false);
                }
            }
            // m_cost and m_buyBtn may be unassigned on a tile, so both are null-checked; the price
            // is written even for owned cannons.
            if (m_cost != null)
            {
                m_cost.text = "" + m_costgun[m_ind];
            }
            if (m_ind == GameManager.Instance.m_UserInfo.m_selectGunInd)
            {
                m_selectView.gameObject.SetActive(true);
                m_selectBtn.gameObject.SetActive(false);
            }
        }
    }
    // Update is called once per frame
    void Update()
    {

    }
    public void clickAd()
    {
        // Rewarded ad placement "5"; the unlock happens only in the first callback, the other two
        // are empty.
        ControlsBase<AdControl>.Instance.ShowRwAd("5", () =>
        {
            m_viewBtn.interactable = true;
            m_selectBtn.interactable = true;
            m_adBtn.gameObject.SetActive(false);
            m_selectBtn.gameObject.SetActive(true);
            if (m_buyBtn != null)
            {
                m_buyBtn.gameObject.SetActive(false);
            }
            // The flag becomes 1 in the shared user info, the value showView and ShopView's owned
            // count test for; a cannon unlock also shows its sprite in the main menu's gun tip.
            if (m_tp == 1)
            {
                GameManager.Instance.m_UserInfo.m_viewTp[m_ind] = 1;
                GameManager.Instance.OnPause();
                ControlsBase<AndroidControl>.Instance.CallAndroidUseToolsFunc("UseTools", "场景AD" + m_ind);
            }
            else if (m_tp == 0)
            {
                GameManager.Instance.m_UserInfo.m_gunTp[m_ind] = 1;
                GameManager.Instance.OnPause();
                ControlsBase<AndroidControl>.Instance.CallAndroidUseToolsFunc("UseTools", "炮台AD" + m_ind);
                Sprite spr = ResourcesLoad.Load<Sprite>("Texture/Ui/shop/gun/" + m_path_1[m_ind]);
                MainMenuView.m_this.showGunTips(spr);
            }
            AudioManager.PlayEffectAudio("unclock");

        }, () =>
        {
        }, () =>
        {
        });
    }
    public void clickBuy()
    {
        if (m_tp == 0)
        {
            // AddDiamonds gets a negative amount, for cannon 6 that is -800; on a false result the
            // tip is shown and the diamond shop opened instead.
            if (GameManager.Instance.AddDiamonds(-m_costgun[m_ind]))
            {
                m_viewBtn.interactable = true;
                m_selectBtn.interactable = true;
                m_adBtn.gameObject.SetActive(false);
                m_selectBtn.gameObject.SetActive(true);
                if (m_buyBtn != null)
                {
                    m_buyBtn.gameObject.SetActive(false);
                }
                if (m_tp == 1)
                {
                    GameManager.Instance.m_UserInfo.m_viewTp[m_ind] = 1;
                    GameManager.Instance.OnPause();
                    ControlsBase<AndroidControl>.Instance.CallAndroidUseToolsFunc("UseTools", "场景BUY" + m_ind);
                }
                else if (m_tp == 0)
                {
                    GameManager.Instance.m_UserInfo.m_gunTp[m_ind] = 1;
                    GameManager.Instance.OnPause();
                    ControlsBase<AndroidControl>.Instance.CallAndroidUseToolsFunc("UseTools", "炮台BUY" + m_ind);
                    Sprite spr = ResourcesLoad.Load<Sprite>("Texture/Ui/shop/gun/" + m_path_1[m_ind]);
                    MainMenuView.m_this.showGunTips(spr);
                }
                AudioManager.PlayEffectAudio("unclock");
            }
            else
            {
                TipsDialogView.showTips1Ef("钻石不足!", MainMenuView.m_this.m_tipsBg);
                MainMenuView.m_this.clickDiamondShop();
            }
        }
        else
        {
            // Non-cannon tiles pay a flat 50 diamonds and, for a scene, take the arm below that
            // sets m_viewTp.
            if (GameManager.Instance.AddDiamonds(-50))
            {
                m_viewBtn.interactable = true;
                m_selectBtn.interactable = true;
                m_adBtn.gameObject.SetActive(false);
                m_selectBtn.gameObject.SetActive(true);
                if (m_buyBtn != null)
                {
                    m_buyBtn.gameObject.SetActive(false);
                }
                if (m_tp == 1)
                {
                    GameManager.Instance.m_UserInfo.m_viewTp[m_ind] = 1;
                    GameManager.Instance.OnPause();
                    ControlsBase<AndroidControl>.Instance.CallAndroidUseToolsFunc("UseTools", "场景BUY" + m_ind);
                }
                else if (m_tp == 0)
                {
                    GameManager.Instance.m_UserInfo.m_gunTp[m_ind] = 1;
                    GameManager.Instance.OnPause();
                    ControlsBase<AndroidControl>.Instance.CallAndroidUseToolsFunc("UseTools", "炮台BUY" + m_ind);
                    Sprite spr = ResourcesLoad.Load<Sprite>("Texture/Ui/shop/gun/" + m_path_1[m_ind]);
                    MainMenuView.m_this.showGunTips(spr);
                }
                AudioManager.PlayEffectAudio("unclock");
            }
            else
            {
                TipsDialogView.showTips1Ef("钻石不足!", MainMenuView.m_this.m_tipsBg);
                MainMenuView.m_this.clickDiamondShop();
            }
        }
    }

    //点击更换
    public void clickChange()
    {
        // Both tile types forward the same arguments; an m_tp other than 0 or 1 does nothing.
        if (m_tp == 0)
        {
            m_shopView.clickChange(m_tp, m_ind);
        }
        else if (m_tp == 1)
        {
            m_shopView.clickChange(m_tp, m_ind);
        }
    }
    //设置选中
    public void setSelect(bool isSelect)
    {
        // ShopView calls this on the old and new selection, so one tile per tab shows the marker;
        // the select button is always the inverse of it.
        if (isSelect)
        {
            m_selectView.gameObject.SetActive(true);
            m_selectBtn.gameObject.SetActive(false);
        }
        else
        {
            m_selectView.gameObject.SetActive(false);
            m_selectBtn.gameObject.SetActive(true);
        }
    }
}
