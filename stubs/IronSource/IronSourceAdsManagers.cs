// Stand-in for the ironSource ad network's manager (an ad service, not served here): it shows no
// ads; it keeps the banner's state, logs what would be shown, and fills every request as a
// test-mode network does unless a switch is turned off.
using System;
using System.Collections.Generic;
using UnityEngine;

public enum IronSourceBannerPosition { TOP, BOTTOM }

public enum IronSourceBannerSize { BANNER, SMART_BANNER }

[Serializable]
public class BannerShowOptions
{
    public IronSourceBannerPosition position = IronSourceBannerPosition.BOTTOM;
    public IronSourceBannerSize size = IronSourceBannerSize.SMART_BANNER;
}

public class IronSourceAdsManagers : MonoBehaviour
{
    public bool interstitialAdReady = true;
    public bool rewardAdReady = true;

    static IronSourceAdsManagers instance;
    bool bannerLoaded, wantShowBanner;
    BannerShowOptions bannerOptions = new BannerShowOptions();
    readonly HashSet<GameObject> lockItems = new HashSet<GameObject>();

    public static IronSourceAdsManagers Instance()
    {
        if (instance == null)
            instance = new GameObject("IronSourceAdsManagers").AddComponent<IronSourceAdsManagers>();
        return instance;
    }

    public static IronSourceBannerPosition preBannerPosition { get { return Instance().bannerOptions.position; } }
    public static IronSourceBannerSize preBannerSize { get { return Instance().bannerOptions.size; } }

    public void LoadBanner(BannerShowOptions options, bool hide)
    {
        bannerOptions = options;
        bannerLoaded = true;
        wantShowBanner = !hide;
        Debug.Log("IronSource: banner loaded " + options.position + " " + options.size + (hide ? ", hidden" : ", shown"));
    }

    public void ShowBannerAd(BannerShowOptions options)
    {
        if (options != null) bannerOptions = options;
        wantShowBanner = true;
        Debug.Log("IronSource: banner shown " + bannerOptions.position + " " + bannerOptions.size);
    }

    public void HideBannerAd()
    {
        wantShowBanner = false;
        Debug.Log("IronSource: banner hidden");
    }

    public void DestroyBannerAd()
    {
        bannerLoaded = false;
        Debug.Log("IronSource: banner destroyed");
    }

    public static bool IsBannerAdReady() { return Instance().bannerLoaded; }

    public static bool IsBannerAdReady(BannerShowOptions options)
    {
        var current = Instance().bannerOptions;
        return IsBannerAdReady() && current.position == options.position && current.size == options.size;
    }

    public static bool IsWantShowShowBanner() { return Instance().wantShowBanner; }
    public static bool IsWaitingLoadingBanner() { return Instance().wantShowBanner && !Instance().bannerLoaded; }

    public static void LockBanner(GameObject item) { Instance().lockItems.Add(item); }
    public static void UnLockBanner(GameObject item) { Instance().lockItems.Remove(item); }
    public static bool HasLockByItems() { return Instance().lockItems.Count > 0; }
    public static bool IsWaitingBySpecialItem(GameObject item) { return Instance().lockItems.Contains(item); }

    public static bool IsInterstitialAdReady() { return Instance().interstitialAdReady; }
    public void ShowInterstitialAds() { Debug.Log("IronSource: interstitial shown"); }

    public static bool IsRewardAdReady() { return Instance().rewardAdReady; }

    public void ShowRewardAd(Action onCompleted)
    {
        Debug.Log("IronSource: reward ad shown, ready " + rewardAdReady);
        if (rewardAdReady) onCompleted();
    }
}
