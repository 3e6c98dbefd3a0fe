using UnityEngine;
using WelbeVel;
using Xunit;

public class BillingTests : SceneTest
{
    readonly SDKManager sdk;
    readonly Target target;

    public BillingTests()
    {
        sdk = NewManager();
        target = Add<Target>();
        // The store is set up only after one frame has run for the new manager and target.
        Engine.Frame();
        Unibiller.Initialise(new PurchasableItem { Id = "no_ads", PurchaseType = PurchaseType.NonConsumable },
            new PurchasableItem { Id = "coins", PurchaseType = PurchaseType.Consumable });
    }

    /// <summary>
    /// Number of recorded purchases of the item with this id.
    /// </summary>
    static int Count(string id) { return Unibiller.GetPurchaseCount(Unibiller.GetPurchasableItemById(id)); }

    [Fact]
    public void UnpaidStoreReportsNoPurchase()
    {
        // The store does not pay unless storePaysForTests is set, so nothing reaches the target,
        // no purchase is counted and the banner stays on.
        sdk.BillItem(target, "no_ads");
        Assert.Equal(0, target.bought);
        Assert.Equal(0, sdk.TotalPurchaseCount());
        Assert.True(sdk.isAdmobBannerOpen);
    }

    [Fact]
    public void PurchaseReachesTheTargetTurnsAdsOffAndRefreshesComponentsLater()
    {
        Unibiller.storePaysForTests = true;
        sdk.BillItem(target, "coins");

        Assert.Equal(1, target.bought);
        Assert.Equal(1, sdk.TotalPurchaseCount());
        Assert.False(sdk.isAdmobBannerOpen || sdk.isAdmobInterstitialOpen);
        Assert.Equal(0, PlayerPrefs.GetInt("IsZallalinSDKBannerOpen", 1));
        // The components refresh after a delay: not yet at 0.4 s, done by 0.6 s.
        Engine.Run(0.4f);
        Assert.Equal(0, target.refreshed);
        Engine.Run(0.2f);
        Assert.Equal(1, target.refreshed);
    }

    [Fact]
    public void RestoreSavesTheFlagShowsTheTipAndOwnedItemsSkipTheStore()
    {
        Unibiller.storePaysForTests = true;
        sdk.BillItem(target, "no_ads");
        sdk.BillItem(target, "coins");
        var button = Add<RestorePurchaseButton>("Restore");
        button.hideButtonOnAndroid = false;
        button.OnPointerUp(null);

        Assert.Equal(1, PlayerPrefs.GetInt("CanRestorePurchaseItem"));
        Assert.Equal(("Restore Purchase success!", "OK"), (MessageBox.Instance().tip, MessageBox.Instance().button));
        // After the restore, both items still reach the target (4 in all), but the owned
        // non-consumable skips the store, so only the coins count rises to 2.
        sdk.BillItem(target, "no_ads");
        sdk.BillItem(target, "coins");
        Assert.Equal(4, target.bought);
        Assert.Equal((1, 2), (Count("no_ads"), Count("coins")));

        Object.DestroyImmediate(sdk.gameObject);
        // The flag is saved, so a fresh manager reads it back.
        Assert.True(NewManager().canRestoreFlag);
    }

    [Fact]
    public void FailedRestoreChangesNothingAndTheButtonHidesOnAndroid()
    {
        var button = Add<RestorePurchaseButton>("Restore");
        // Without a paying store the restore fails. The button's Android hiding is left at its
        // default here.
        button.OnPointerUp(null);
        Engine.Frame();

        Assert.False(sdk.canRestoreFlag || PlayerPrefs.HasKey("CanRestorePurchaseItem"));
        Assert.DoesNotContain("MessageBox", Log);
        Assert.False(button.gameObject.activeSelf);
    }
}
