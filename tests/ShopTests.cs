/*
 * Drives the game's menus through the GameTest harness and checks shop behaviour: cannon and scene
 * cells, the diamond shop's free pack and its cooldown, gift bundles, the Hbopenview and Hbview
 * red envelope views with their amount bands, and billing-gated diamond packs. Each test starts
 * with Launch and sets balances by writing User fields directly. It then calls the same click
 * handlers the UI would and advances game time with Run. Assertions cover both view state and User
 * fields, and most tests end with Restart to check that the changes survive a relaunch.
 */
using UnityEngine;
using Xunit;

public class ShopTests : GameTest
{
    // The shop cell of the cannon (tp 0) or scene (tp 1) with that index, as ShopView built it.
    static ShopGridView Cell(int tp, int ind)
    {
        // Probes Find<ShopGridView>(i) with rising i until it returns null, and returns the first
        // cell whose m_tp and m_ind both match, or null if none does.
        for (int i = 0; Find<ShopGridView>(i) != null; i++)
            if (Find<ShopGridView>(i).m_tp == tp && Find<ShopGridView>(i).m_ind == ind) return Find<ShopGridView>(i);
        return null;
    }

    /// <summary>
    /// Null when no TipsDialogView is found, so a test can assert on the text of the tip currently
    /// shown.
    /// </summary>
    static string Tip { get { TipsDialogView t = Find<TipsDialogView>(); return t == null ? null : t.m_Content.text; } }

    ShopView OpenShop()
    {
        Launch();
        Menu.clickCannon();
        // Gives the menu 0.2 s of game time after the click before the ShopView is returned.
        Run(0.2f);
        return Menu.m_ShopView;
    }

    [Fact]
    public void CannonAndSceneShopBuysUnlocksAndSelects()
    {
        ShopView shop = OpenShop();
        Assert.True(shop.gameObject.activeSelf);
        // At launch one of the twelve cannons counts as owned, so the header reads (1/12).
        Assert.Equal("(1/12)", shop.m_topName.text);
        Assert.True(shop.m_GroupBg1.gameObject.activeSelf);
        // Prices rise in groups of three. Cells 1 and 2 offer an ad button, cells 3 and up a buy
        // button, and cell 0 offers neither.
        int[] cost = { 200, 200, 200, 500, 500, 500, 800, 800, 800, 1000, 1000, 1000 };
        for (int i = 0; i < 12; i++)
        {
            Assert.Equal("" + cost[i], Cell(0, i).m_cost.text);
            Assert.Equal(i == 1 || i == 2, Cell(0, i).m_adBtn.gameObject.activeSelf);
            Assert.Equal(i > 2, Cell(0, i).m_buyBtn.gameObject.activeSelf);
        }
        // 499 is one below cell 3's price of 500, so the purchase is refused: a tip appears, the
        // diamond shop opens, and the balance and ownership stay unchanged.
        User.m_diamond = 499;
        Cell(0, 3).clickBuy();
        Assert.Equal("钻石不足!", Tip);
        Assert.True(Menu.m_ShopDiamondView.gameObject.activeSelf);
        Assert.Equal(499, User.m_diamond);
        Assert.Equal(0, User.m_gunTp[3]);
        // 600 minus the 500 price leaves 100, which the public view shows.
        User.m_diamond = 600;
        Cell(0, 3).clickBuy();
        Assert.Equal(1, User.m_gunTp[3]);
        Assert.Equal("100", Menu.m_PublicView.m_diamondTxt.text);
        Assert.True(Cell(0, 3).m_selectBtn.interactable);
        Assert.False(Cell(0, 3).m_buyBtn.gameObject.activeSelf);
        // Selecting cell 3 moves the selection marker off cell 0.
        Cell(0, 3).clickChange();
        Assert.Equal(3, User.m_selectGunInd);
        Assert.True(Cell(0, 3).m_selectView.gameObject.activeSelf);
        Assert.False(Cell(0, 0).m_selectView.gameObject.activeSelf);
        // The reward from the ad only lands after Run(0.3f). The tips panel's x position is
        // compared to 2 decimal places.
        Cell(0, 1).clickAd();
        Assert.Contains("[Android] showRewardAd(5)", Output);
        Run(0.3f);
        Assert.True(Menu.m_GetGunTips.gameObject.activeInHierarchy);
        Assert.Equal(530, Menu.m_GetGunTips.m_bg.localPosition.x, 2);
        Assert.Equal(1, User.m_gunTp[1]);
        Assert.False(Cell(0, 1).m_adBtn.gameObject.activeSelf);
        // Tab 1 lists six scenes with one owned, and cell 2 starts without a select button.
        shop.clickTop(1);
        Assert.Equal("(1/6)", shop.m_topName.text);
        Assert.True(shop.m_GroupBg2.gameObject.activeSelf);
        Assert.False(shop.m_GroupBg1.gameObject.activeSelf);
        Assert.False(Cell(1, 2).m_selectBtn.gameObject.activeSelf);
        string[] lockTxt = { "", "", "第5关解锁", "第10关解锁", "第20关解锁", "第40关解锁" };
        int[] last = { 0, 0, 5, 10, 20, 40 };
        // For scenes 2 to 5, m_missInd equal to the threshold keeps the scene locked with its
        // text, and one above unlocks it. For example, scene 3 is locked at 10 and unlocked at 11,
        // which sets m_viewTp[3] to 1.
        for (int i = 2; i < 6; i++)
        {
            User.m_missInd = last[i];
            Cell(1, i).showView();
            Assert.Equal(lockTxt[i], Cell(1, i).m_txtView.text);
            Assert.True(Cell(1, i).m_txtView.gameObject.activeSelf);
            Assert.Equal(0, User.m_viewTp[i]);
            User.m_missInd = last[i] + 1;
            Cell(1, i).showView();
            Assert.False(Cell(1, i).m_txtView.gameObject.activeSelf);
            Assert.True(Cell(1, i).m_selectBtn.interactable);
            Assert.Equal(1, User.m_viewTp[i]);
        }
        // Owning scene 1 by ad and then selecting it swaps the menu backgrounds from m_bg1 to
        // m_bg2.
        Cell(1, 1).clickAd();
        Cell(1, 1).clickChange();
        Assert.Equal(1, User.m_selectViewInd);
        Assert.True(Menu.m_bg2.gameObject.activeSelf);
        Assert.False(Menu.m_bg1.gameObject.activeSelf);
        shop.clickTop(0);
        // Cells 0, 1 and 3 are now owned, giving 3 of 12.
        Assert.Equal("(3/12)", shop.m_topName.text);
        // After relaunch, the balance and the ownership flags set above are still in place.
        Restart();
        Assert.Equal(100, User.m_diamond);
        Assert.Equal(1, User.m_gunTp[3]);
        Assert.Equal(1, User.m_viewTp[1]);
        // an owned cannon that is not the selected one offers its select button
        Menu.clickCannon();
        Run(0.2f);
        Assert.True(Cell(0, 1).m_selectBtn.gameObject.activeSelf);
        Assert.False(Cell(0, 3).m_selectBtn.gameObject.activeSelf);
    }

    [Fact]
    public void DiamondShopGivesFreeDiamondsByAdThenCoolsDown()
    {
        Launch();
        Menu.clickDiamondShop();
        ShopDiamondView shop = Menu.m_ShopDiamondView;
        Assert.True(shop.gameObject.activeSelf);
        Run(0.5f);
        // Index 0 is the ad pack: it credits 50 diamonds, opens the reward view and disables the
        // ad button for a 02:00 countdown.
        shop.clickBuy(0);
        Assert.Contains("[Android] showRewardAd(2)", Output);
        Assert.Equal(50, User.m_diamond);
        Assert.Equal("50", Menu.m_PublicView.m_diamondTxt.text);
        Assert.True(Menu.m_RewardView.gameObject.activeSelf);
        Assert.False(shop.m_adBtn.interactable);
        Assert.True(shop.m_adBtnBg.gameObject.activeSelf);
        Assert.Equal("02:00", shop.m_timeTxt.text);
        // Steps 1/30 s frames, at most 60 of them (2 s), until the timer first leaves 02:00.
        for (int f = 0; f < 60 && shop.m_timeTxt.text == "02:00"; f++) Run(1f / 30f);
        Assert.Equal("01:59", shop.m_timeTxt.text);
        // 110.5 s later the display reads 00:09 and the button stays locked. A further 9 s ends
        // the cooldown.
        Run(110.5f);
        Assert.Equal("00:09", shop.m_timeTxt.text);
        Assert.False(shop.m_adBtn.interactable);
        Run(9f);
        Assert.True(shop.m_adBtn.interactable);
        Assert.False(shop.m_adBtnBg.gameObject.activeSelf);
        Restart();
        Assert.Equal(50, User.m_diamond);
    }

    [Fact]
    public void GiftShopSellsToolBundles()
    {
        Launch();
        Menu.clickGift();
        GiftView gift = Menu.m_GiftView;
        Assert.True(gift.gameObject.activeSelf);
        Assert.Equal("0", gift.m_Tool1Txt.text);
        User.m_diamond = 3499;
        // Bundle 0 costs 2500, since 3499 falls to 999, and sets tools 1 and 4 to 30.
        gift.clickBuyGift(0);
        Assert.Equal(999, User.m_diamond);
        Assert.True(Menu.m_RewardView.gameObject.activeSelf);
        Assert.Equal(30, User.m_toolnum_1);
        Assert.Equal(30, User.m_toolnum_4);
        Assert.Contains("[Android] UseTools(大师礼包)", Output);
        // With 999 diamonds, bundle 1 (price 1000) is refused and the tool counts stay as they
        // were.
        gift.clickBuyGift(1);
        Assert.Equal("钻石不足!", Tip);
        Assert.Equal(999, User.m_diamond);
        Assert.Equal(30, User.m_toolnum_2);
        // A balance exactly equal to the price is accepted and leaves 0.
        User.m_diamond = 1000;
        gift.clickBuyGift(1);
        Assert.Equal(0, User.m_diamond);
        Assert.Equal(40, User.m_toolnum_3);
        Restart();
        Assert.Equal(40, User.m_toolnum_1);
        Assert.Equal(0, User.m_diamond);
    }

    [Fact]
    public void RedEnvelopeOpensByAdDoublesAndShowsTheBalance()
    {
        Launch();
        Hbopenview open = Menu.m_Hbopenview;
        Assert.True(open.gameObject.activeSelf);
        // The first amount falls between 1 and 1.8, is shown with the 元 suffix, and switches the
        // view from m_bg1 to m_bg2.
        open.clickAdOpen();
        float val = User.m_hbVal;
        Assert.InRange(val, 1f, 1.8f);
        Assert.Equal(val + "元", open.m_hbnum.text);
        Assert.True(open.m_bg2.gameObject.activeSelf);
        Assert.False(open.m_bg1.gameObject.activeSelf);
        // Doubling credits the same amount a second time and hides the double button.
        open.clickDbAdGet();
        Assert.Equal(val * 2f, User.m_hbVal, 4);
        Assert.Equal((val * 2f) + "元", open.m_hbnum.text);
        Assert.False(open.m_dbbtn.gameObject.activeSelf);
        open.clickClose();
        Menu.showHbinfoview();
        Assert.True(Menu.m_Hbinfoview.gameObject.activeSelf);
        Menu.m_Hbinfoview.clickGet();
        Assert.False(Menu.m_Hbinfoview.gameObject.activeSelf);
        Hbview view = Menu.m_Hbview;
        Assert.True(view.gameObject.activeSelf);
        Assert.Equal(User.m_hbVal + "元", view.m_allje.text);
        // The m_txt label is visible 1.5 s after clickTx and hidden again by 2.5 s.
        view.clickTx();
        Run(1.5f);
        Assert.True(view.m_txt.gameObject.activeSelf);
        Run(1f);
        Assert.False(view.m_txt.gameObject.activeSelf);
        // The open view still shows at 19.94 but is skipped at 19.95.
        User.m_hbVal = 19.94f;
        Menu.showHbopenview();
        Assert.True(open.gameObject.activeSelf);
        User.m_hbVal = 19.95f;
        Menu.showHbopenview();
        Assert.False(open.gameObject.activeSelf);
    }

    [Fact]
    public void RedEnvelopeAmountShrinksByBalanceBandAndIsSaved()
    {
        Launch();
        // balance, lowest and highest amount of its band
        float[,] bands = { { 0, 1f, 1.79f }, { 4, 1f, 1.79f }, { 5, 0.5f, 0.79f }, { 8, 0.3f, 0.59f },
            { 10, 0.2f, 0.44f }, { 12, 0.15f, 0.34f }, { 14, 0.1f, 0.24f }, { 16, 0.05f, 0.09f },
            { 19, 0.03f, 0.07f }, { 19.5f, 0.01f, 0.01f } };
        // Every band gets 200 draws. Each draw must fall within the band's limits, with 0.0001
        // slack for float error, and be a whole number of cents. For example, a balance of 8
        // yields 0.30 to 0.59, and 19.5 always yields 0.01.
        for (int b = 0; b < bands.GetLength(0); b++)
        {
            User.m_hbVal = bands[b, 0];
            for (int i = 0; i < 200; i++)
            {
                float v = Game.getRandHbVal();
                Assert.InRange(v, bands[b, 1] - 0.0001f, bands[b, 2] + 0.0001f);
                Assert.Equal(System.Math.Round(v * 100f), v * 100f, 2);
            }
        }
        // 1.25 plus 0.5 gives 1.75, which is read back through getHbVal and again after Restart.
        User.m_hbVal = 1.25f;
        Game.addHbVal(0.5f);
        Assert.Equal(1.75f, Game.getHbVal(), 4);
        Restart();
        Assert.Equal(1.75f, User.m_hbVal, 4);
    }

    [Fact]
    public void DiamondPacksAreCreditedOnlyWhenBillingAnswersPaid()
    {
        Launch();
        Menu.clickDiamondShop();
        ShopDiamondView shop = Menu.m_ShopDiamondView;
        // Until billing answers paid, packs 1 to 3 only issue buyItem requests (the last one logs
        // product3), and neither diamonds nor the reward view appear.
        for (int i = 1; i <= 3; i++)
            shop.clickBuy(i);
        Assert.Contains("[Android] buyItem(product3)", Output);
        Assert.Equal(0, User.m_diamond);
        Assert.False(Menu.m_RewardView.gameObject.activeSelf);
        AndroidActivity.AnswerPurchasesPaid(true);
        int[] gain = { 500, 1800, 7000 };
        int sum = 0;
        // Once purchases are answered as paid, packs 1 to 3 add 500, 1800 and 7000, a running
        // total of 9300 that survives Restart.
        for (int i = 1; i <= 3; i++)
        {
            shop.clickBuy(i);
            sum += gain[i - 1];
            Assert.Equal(sum, User.m_diamond);
        }
        Restart();
        Assert.Equal(9300, User.m_diamond);
    }
}
