using PromotSystem;
using UnityEngine;
using Xunit;

public class BannerTests : SceneTest
{
    readonly SDKManager sdk;

    public BannerTests() { sdk = NewManager(); }

    /// <summary>
    /// The special option is set after Awake and OnEnable have already run, so the frame is the
    /// first step that acts with it.
    /// </summary>
    SDKBannerAdComponent Banner(bool special)
    {
        var banner = Add<SDKBannerAdComponent>(special ? "Event banner" : "Banner");
        if (special) banner.promotBannerOption = SDKBannerAdComponent.PromotBannerOption.ForcePromotBanner;
        Engine.Frame();
        return banner;
    }

    [Fact]
    public void BannerShowsAtStartHidesWhenDisabledAndFollowsTheSwitch()
    {
        var banner = Banner(false);
        Assert.True(IronSourceAdsManagers.IsBannerAdReady(banner.ShowOption) && IronSourceAdsManagers.IsWantShowShowBanner());

        banner.gameObject.SetActive(false);
        Assert.False(IronSourceAdsManagers.IsWantShowShowBanner());

        banner.gameObject.SetActive(true);
        Assert.True(IronSourceAdsManagers.IsWantShowShowBanner());
        // Refreshing while the switch is on keeps the banner wanted. Once the always-off switch is
        // set, the same refresh hides it.
        banner.FreashData();
        Assert.True(IronSourceAdsManagers.IsWantShowShowBanner());
        sdk.CloseAdMobeBannerAllTheTime();
        banner.FreashData();
        Assert.False(IronSourceAdsManagers.IsWantShowShowBanner());
    }

    [Fact]
    public void LoadBannerAdLoadsWhenNotReadyAndOnlyShowsWhenReady()
    {
        var banner = Banner(false);
        Assert.Contains("IronSource: banner loaded", Log);
        Assert.DoesNotContain("IronSource: banner shown", Log);

        banner.LoadBannerAd();
        Assert.Contains("IronSource: banner shown", Log);
        // Split gives one more piece than there are matches, so 2 means the banner was loaded
        // exactly once. The second call showed the banner without reloading it.
        Assert.Equal(2, Log.Split("IronSource: banner loaded").Length);
    }

    [Fact]
    public void DestroyToCloseReloadsTheBannerHidden()
    {
        var banner = Banner(false);
        banner.destroyToClose = true;
        banner.gameObject.SetActive(false);

        Assert.Contains("IronSource: banner destroyed", Log);
        Assert.True(IronSourceAdsManagers.IsBannerAdReady());
        Assert.False(IronSourceAdsManagers.IsWantShowShowBanner());
    }

    [Fact]
    public void SpecialItemShowsThePromoBannerWithTheAdsOptionsUntilItCloses()
    {
        var banner = Add<SDKBannerAdComponent>("Event banner");
        banner.promotBannerOption = SDKBannerAdComponent.PromotBannerOption.ForcePromotBanner;
        // TOP with size BANNER is expected to come out as promo position Top with size MediumRec.
        banner.ShowOption.position = IronSourceBannerPosition.TOP;
        banner.ShowOption.size = IronSourceBannerSize.BANNER;
        // The options are set before any time passes, so the promo banner is shown with them.
        Engine.Run(0.1f);

        Assert.True(PromotSystemManagers.IsInShowingBanner());
        Assert.True(IronSourceAdsManagers.IsWaitingBySpecialItem(banner.gameObject));
        Assert.Equal(PromotBannerPosition.Top, PromotSystemManagers.preBannerShowOptions.Position);
        Assert.Equal(PromotBannerType.MediumRec, PromotSystemManagers.preBannerShowOptions.Size);

        banner.gameObject.SetActive(false);
        Engine.Frame();
        Assert.False(PromotSystemManagers.IsInShowingBanner() || IronSourceAdsManagers.HasLockByItems());
    }

    [Fact]
    public void PromoBannerKeepsThePlaceWhileTheAdIsLoading()
    {
        // On a fresh manager no banner is loaded yet, so wanting one leaves it waiting to load.
        // The promo banner is expected to fill that wait.
        IronSourceAdsManagers.Instance().ShowBannerAd(null);
        Engine.Frame();
        Assert.True(PromotSystemManagers.IsInShowingBanner());
    }

    [Fact]
    public void PromoBannerIsHiddenWhileAnotherItemHoldsTheLock()
    {
        // A screen other than the banner holds the lock, so the special item must not put the
        // promo banner up.
        IronSourceAdsManagers.LockBanner(new GameObject("Other screen"));
        Banner(true);
        Engine.Frame();
        Assert.False(PromotSystemManagers.IsInShowingBanner());
    }

    [Fact]
    public void SpecialItemGivesUpTheLockWhenNoPromoIsReady()
    {
        Banner(true);
        Engine.Frame();
        // Turned off between two frames, so the item had the promo up and now has to release both
        // the banner and its lock.
        PromotSystemManagers.Instance().bannerReady = false;
        Engine.Frame();
        Assert.False(IronSourceAdsManagers.HasLockByItems() || PromotSystemManagers.IsInShowingBanner());
    }
}
