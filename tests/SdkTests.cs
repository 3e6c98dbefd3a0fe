/*
 * Drives the SDK manager through start-up, stored ad switches and interstitial requests, checking
 * its fields, the scene's objects and console text captured by SceneTest. Readiness flags set on
 * the ad and promotion singletons choose which interstitial path runs.
 */
using PromotSystem;
using UnityEngine;
using Xunit;
using AdType = SDKManager.InterstitialAdsType;

public class SdkTests : SceneTest
{
    [Fact]
    public void StartUpMakesOnePersistentManagerWithItsHelpers()
    {
        var sdk = NewManager();
        var second = NewManager();

        // Unity's overloaded == reports a destroyed object as null, so the second manager's
        // component was removed.
        Assert.True(second == null);
        Assert.Same(sdk, SDKManager.Instance());
        Assert.NotNull(Object.FindObjectOfType<IronSourceAdsManagers>());
        Assert.NotNull(Object.FindObjectOfType<PromotSystemManagers>());
        // Unity gives instantiated copies a (Clone) suffix, so the store helper is a prefab copy.
        Assert.Equal("Unibill(Clone)", Object.FindObjectOfType<UnibillDemo>().name);
    }

    [Fact]
    public void CheckAdStateHalfASecondAfterStartTurnsAdsOffOnceTheStoreRecordsAPurchase()
    {
        Unibiller.storePaysForTests = true;
        Unibiller.Initialise(new PurchasableItem { Id = "coins", PurchaseType = PurchaseType.Consumable });
        Unibiller.initiatePurchase("coins", "");
        var sdk = NewManager();

        // The half-second check falls between 0.4 and 0.6 seconds, so the banner is still on here.
        Engine.Run(0.4f);
        Assert.True(sdk.isAdmobBannerOpen);
        Engine.Run(0.2f);
        Assert.False(sdk.isAdmobBannerOpen || sdk.isAdmobInterstitialOpen);
        Assert.True(sdk.isHouseadOpen);
    }

    [Fact]
    public void AdSwitchesAreReadBackByTheNextManager()
    {
        var sdk = NewManager();
        sdk.CloseAdMobeBannerAllTheTime();
        sdk.CloseAdMobeInterstitialAllTheTime();
        sdk.CloseHouseAdAllTheTime();
        // Destroying at once lets the next manager become the singleton, so the switches must
        // outlive this object.
        Object.DestroyImmediate(sdk.gameObject);

        var next = NewManager();
        Assert.False(next.isAdmobBannerOpen || next.isAdmobInterstitialOpen || next.isHouseadOpen);
    }

    [Fact]
    public void InterstitialsFollowTheSwitchAndTheHouseAdsFollowPromo()
    {
        var sdk = NewManager();
        sdk.ShowInterstitialAds(AdType.InterstitialAd);
        Assert.Contains("IronSource: interstitial shown", Log);

        sdk.CloseAdMobeInterstitialAllTheTime();
        // With the interstitial switch closed, even a house-ad request logs no promotion output.
        sdk.ShowInterstitialAds(AdType.InterstitialHouseAd, true);
        sdk.OpenAdMobeInterstitialAllTheTime();
        PromotSystemManagers.Instance().enablePromot = false;
        sdk.ShowInterstitialAds(AdType.FullScreenInterstitialHouseAd);
        Assert.DoesNotContain("Promot:", Log);
    }

    /// <summary>
    /// Columns: requested type, three readiness flags, expected type. An unready request falls back
    /// to a ready one, so a house ad with only IronSource ready becomes InterstitialAd; with none
    /// ready the request stands.
    /// </summary>
    [Theory]
    [InlineData(AdType.InterstitialAd, false, true, false, AdType.InterstitialHouseAd)]
    [InlineData(AdType.InterstitialAd, false, false, true, AdType.FullScreenInterstitialHouseAd)]
    [InlineData(AdType.InterstitialHouseAd, false, false, true, AdType.FullScreenInterstitialHouseAd)]
    [InlineData(AdType.InterstitialHouseAd, true, false, false, AdType.InterstitialAd)]
    [InlineData(AdType.FullScreenInterstitialHouseAd, false, true, false, AdType.InterstitialHouseAd)]
    [InlineData(AdType.FullScreenInterstitialHouseAd, true, false, false, AdType.InterstitialAd)]
    [InlineData(AdType.InterstitialAd, false, false, false, AdType.InterstitialAd)]
    public void AutoDetectFallsBackByReadiness(AdType asked, bool first, bool content, bool fullScreen, AdType shown)
    {
        var sdk = NewManager();
        IronSourceAdsManagers.Instance().interstitialAdReady = first;
        PromotSystemManagers.Instance().interstitialReady = content;
        PromotSystemManagers.Instance().fullScreenInterstitialReady = fullScreen;

        sdk.ShowInterstitialAds(asked, true);

        // The prefix keeps InterstitialHouseAd from matching inside FullScreenInterstitialHouseAd.
        Assert.Contains("TargetType " + shown + " ", Log);
        Assert.Contains(shown == AdType.InterstitialAd ? "IronSource: interstitial shown"
            : shown == AdType.InterstitialHouseAd ? "Promot: interstitial shown" : "Promot: full-screen interstitial shown", Log);
    }
}
