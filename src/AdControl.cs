/// <summary>
/// Ads and purchases through the Android activity. Each callback runs on the answer it names;
/// purchases run onPaid only when billing answers paid.
/// </summary>
public class AdControl : ControlsBase<AdControl>
{
    /// <summary>
    /// A rewarded ad watched to the end runs onReward, then onClose; no ad runs onFail.
    /// </summary>
    public void ShowRwAd(string id, AndroidControl.Callback onReward, AndroidControl.Callback onFail, AndroidControl.Callback onClose)
    {
        AndroidControl.Instance.CallAndroidFunc("showRewardAd", id, () =>
        {
            if (onReward != null)
                onReward();
            if (onClose != null)
                onClose();
        }, onFail);
    }

    public void ShowIntAd(string id, AndroidControl.Callback onDone, AndroidControl.Callback onFail)
    {
        AndroidControl.Instance.CallAndroidFunc("showInterstitialAd", id, onDone, onFail);
    }

    //去广告
    public void ShowNoAd(string id, AndroidControl.Callback onPaid)
    {
        AndroidControl.Instance.CallAndroidFunc("buyNoAd", id, onPaid);
    }

    public void BuyItem(string productId, AndroidControl.Callback onPaid)
    {
        AndroidControl.Instance.CallAndroidFunc("buyItem", productId, onPaid);
    }
}
