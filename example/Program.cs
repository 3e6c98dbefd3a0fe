// The start: does the engine's part and no more. It builds one scene from the game's components,
// calls the editor's context-menu actions, sends the pointer events of a player's taps, runs frames
// (Engine.Frame, the stand-in's host loop) and prints what happens.
using System;
using System.Linq;
using PromotSystem;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using WelbeVel;
using WelbeVel.Rateme;
using Object = UnityEngine.Object;

/// <summary>
/// Runs the numbered steps in order, but the step labelled 2 runs last because it destroys the SDK
/// manager and adds a new one, whose flags are then printed.
/// </summary>
static class Program
{
    /// <summary>
    /// One shared event for every simulated tap, with no position or button set on it.
    /// </summary>
    static readonly PointerEventData tap = new PointerEventData();

    /// <summary>
    /// Passed to BillItem so that a reported success shows in the output. The billing store here
    /// pays only when Unibiller.storePaysForTests is set, and nothing in this run sets it.
    /// </summary>
    class Shop : SDKComponent
    {
        public override void BuySucceeded() { Console.WriteLine("Shop: purchase succeeded"); }
    }

    /// <summary>
    /// Names a new object and places it under parent, where null leaves it at the root, then
    /// returns the new T. Step 1 compares the result with null, which Unity's object equality makes
    /// true once the component has destroyed itself.
    /// </summary>
    static T Add<T>(string name, Transform parent = null) where T : Component
    {
        var go = new GameObject(name);
        go.transform.SetParent(parent);
        return go.AddComponent<T>();
    }

    /// <summary>
    /// Each child transform becomes a control point, in child order. For example, four points give
    /// ControlPointCount 4 and three straight segments.
    /// </summary>
    static CurvySpline Spline(string name, params Vector3[] points)
    {
        var spline = Add<CurvySpline>(name);
        foreach (var p in points)
        {
            var point = new GameObject("Point").transform;
            point.SetParent(spline.transform);
            point.localPosition = p;
        }
        return spline;
    }

    /// <summary>
    /// Without a value it prints a blank line and a '== ' heading. With a value it prints an '-&gt;
    /// what: value' line, so a value that is itself null prints as a heading.
    /// </summary>
    static void Say(string what, object value = null)
    {
        Console.WriteLine(value == null ? "\n== " + what : "-> " + what + ": " + value);
    }

    static void Main()
    {
        Say("1. SDK start-up");
        var sdk = SDKManager.Instance();
        Say("helpers", string.Join(", ", Object.FindObjectsOfType<Transform>().Select(t => t.name)));
        Say("a second manager destroys itself", Add<SDKManager>("SDKManager 2") == null);
        Engine.Run(0.6f);

        Say("3. Banner");
        var banner = Add<SDKBannerAdComponent>("Banner");
        banner.ShowOption.position = IronSourceBannerPosition.TOP;
        Engine.Frame();
        Say("banner ready", sdk.IsBannerAdReady());
        var eventBanner = Add<SDKBannerAdComponent>("Event banner");
        // The following checks read IsInShowingBanner, which is true only between the promo
        // manager's ShowBannerAd and HideBannerAd.
        eventBanner.promotBannerOption = SDKBannerAdComponent.PromotBannerOption.ForcePromotBanner;
        Engine.Run(0.1f);
        Say("promo banner in the ad's place", PromotSystemManagers.IsInShowingBanner());
        eventBanner.gameObject.SetActive(false);
        Engine.Frame();
        Say("promo banner after the event screen closed", PromotSystemManagers.IsInShowingBanner());
        // Toggling the object runs any disable and enable handlers the banner has.
        // IsWantShowShowBanner then reads the flag that ShowBannerAd sets and HideBannerAd clears.
        banner.gameObject.SetActive(false);
        banner.gameObject.SetActive(true);
        Say("banner shown again when re-enabled", IronSourceAdsManagers.IsWantShowShowBanner());
        banner.gameObject.SetActive(false);

        Say("4. Interstitials");
        // Makes three requests: the first with both networks ready, the second with the ironSource
        // interstitial and the promo full-screen switches off, and the third after the AdMob
        // interstitial is turned off. The last call turns it back on.
        sdk.ShowInterstitialAds(SDKManager.InterstitialAdsType.InterstitialAd);
        IronSourceAdsManagers.Instance().interstitialAdReady = false;
        PromotSystemManagers.Instance().fullScreenInterstitialReady = false;
        sdk.ShowInterstitialAds(SDKManager.InterstitialAdsType.InterstitialAd, true);
        sdk.CloseAdMobeInterstitialAllTheTime();
        sdk.ShowInterstitialAds(SDKManager.InterstitialAdsType.InterstitialAd);
        sdk.OpenAdMobeInterstitialAllTheTime();

        Say("5. Reward ad");
        var reward = Add<WatchAdWitchTwoStates_FlyReward>("Watch ad button");
        reward.availableObject = new GameObject("Play icon");
        reward.noAvailableObject = new GameObject("Loading icon");
        reward.OnReward.AddListener(() => Console.WriteLine("OnReward: 50 coins"));
        reward.onNoAvailable.AddListener(() => Console.WriteLine("onNoAvailable: no video now"));
        Engine.Frame();
        Say("play icon shown", reward.availableObject.activeSelf);
        reward.OnClickWatchVideo();
        // With rewardAdReady false, IsRewardAdReady returns false and ShowRewardAd skips its
        // completion callback, so the second tap finds no video.
        IronSourceAdsManagers.Instance().rewardAdReady = false;
        Engine.Frame();
        Say("loading icon shown", reward.noAvailableObject.activeSelf);
        reward.OnClickWatchVideo();

        Say("6. Purchase (the store stand-in answers unpaid)");
        // The catalogue stays empty until items are named here. With storePaysForTests unset,
        // initiatePurchase logs the purchase as not paid and counts nothing.
        Unibiller.Initialise(new PurchasableItem { Id = "remove_ads", PurchaseType = PurchaseType.NonConsumable });
        sdk.BillItem(Add<Shop>("Shop"), "remove_ads");
        Say("total purchases", sdk.TotalPurchaseCount());

        Say("7. Restore");
        var androidRestore = Add<RestorePurchaseButton>("Restore (Android)");
        var restore = Add<RestorePurchaseButton>("Restore");
        restore.hideButtonOnAndroid = false;
        Engine.Frame();
        Say("Android's restore button hidden", !androidRestore.gameObject.activeSelf);
        // Unibiller.restoreTransactions succeeds only when some purchase was counted, and the
        // unpaid purchase above counted none.
        restore.OnPointerUp(tap);
        Say("can restore", sdk.canRestoreFlag);

        Say("8. Links");
        Add<TwitterButton>("Twitter button").OnPointerUp(tap);
        sdk.OpenFacebook();
        sdk.OpenMoreGames(true);
        sdk.OpenMoreGames(false);
        // account_url starts empty, so the publisher page is asked for once before it has an
        // address and once after.
        PromotSystemManagers.Instance().promotFlag.account_url = "https://example.com/promo/publisher";
        sdk.OpenMoreGames(true);

        Say("9. Rate me");
        var box = MessageBox.Instance();
        var dialog = Add<RatemeLevelHandler>("Rate-me dialog", box.transform).gameObject;
        var stars = dialog.AddComponent<StarHandler>();
        stars.StarRoot = new GameObject("Stars");
        stars.SelectedSprite = new Sprite { name = "star on" };
        stars.UnselectedSprite = new Sprite { name = "star off" };
        // Adds five stars under StarRoot, each an Image on the unselected sprite with a
        // StarButton. A star's child index is its place in the row, so index 2 is the third star.
        for (int i = 0; i < 5; i++)
        {
            Add<Image>("Star " + i, stars.StarRoot.transform).sprite = stars.UnselectedSprite;
            stars.StarRoot.transform.GetChild(i).gameObject.AddComponent<StarButton>();
        }
        Func<string> starSprites = () => string.Join(" | ", Enumerable.Range(0, 5).Select(i => stars.StarRoot.transform.GetChild(i).GetComponent<Image>().sprite.name));
        Engine.Frame();
        var third = stars.StarRoot.transform.GetChild(2).GetComponent<StarButton>();
        third.OnPointerEnter(tap);
        Say("hovering the third star", starSprites());
        third.OnPointerExit(tap);
        Say("leaving it", starSprites());
        third.OnPointerClick(tap);
        Say("dialog and box open", dialog.activeSelf + ", " + box.gameObject.activeSelf);
        dialog.SetActive(true);
        stars.NeverClicked();
        Say("rate-me disabled", sdk.IsRatemeDisabled());
        sdk.ResetRateme();
        Say("after ResetRateme", sdk.IsRatemeDisabled());
        dialog.SetActive(true);
        stars.MaybeClicked();
        Say("after Maybe, disabled", sdk.IsRatemeDisabled());

        Say("10. Money display");
        // global:: is needed because inside Program the name Main means this method. Sington finds
        // or makes the Main object, so money can be set before any display exists.
        global::Main.Sington().GetUserData().money = 100;
        var moneyText = Add<Text>("Money");
        moneyText.gameObject.AddComponent<moneyShow>();
        Say("shows", moneyText.text);
        global::Main.Sington().GetUserData().money = 250;
        Engine.Run(1);
        Say("a second later", moneyText.text);
        // A scale of 0 stops waits on the scaled clock. Toggling the object restarts its enable
        // handler, so the next real second shows whether the display still follows the money.
        TimeManager.scale = 0;
        moneyText.gameObject.SetActive(false);
        moneyText.gameObject.SetActive(true);
        global::Main.Sington().GetUserData().money = 300;
        Engine.Run(1);
        Say("paused, a real second later", moneyText.text);
        TimeManager.scale = 1;
        moneyText.gameObject.SetActive(false);
        global::Main.Sington().GetUserData().money = 400;
        Engine.Run(1);
        Say("disabled", moneyText.text);

        Say("11. Plane mesh (context menu UpdateMesh)");
        var plane = Add<CurvySplinePlaneMaker>("Plane");
        plane.targetMeshFilter = plane.gameObject.AddComponent<MeshFilter>();
        // With a step of 1/3 over tf 0 to 1, GetSegmentPointTfWithCheckError makes ceil(3 -
        // 0.0001) = 3 steps plus the end: tf 0, 1/3, 2/3 and 1. On this three-segment square those
        // land on its four corners.
        plane.targetCurvySpline = Spline("Square", new Vector3(0, 0, 0), new Vector3(4, 0, 0), new Vector3(4, 0, 4), new Vector3(0, 0, 4));
        plane.ExtrusionParameter = 1 / 3f;
        plane.textureUnitSize = new Vector2(4, 4);
        plane.normalDirection = CurvySplineMeshMaker.NormalDirection.Front | CurvySplineMeshMaker.NormalDirection.Back;
        plane.UpdateMesh();
        var mesh = plane.targetMeshFilter.sharedMesh;
        Say("vertices, uvs, triangle indices", string.Join(" ", mesh.vertices) + "; " + string.Join(" ", mesh.uv) + "; " + string.Join(",", mesh.triangles));
        // One control point fails the ControlPointCount < 2 check in
        // GetSegmentPointTfWithCheckError. The print checks that the filter still holds the
        // square's mesh.
        plane.targetCurvySpline = Spline("One point", new Vector3(1, 0, 1));
        plane.UpdateMesh();
        Say("one control point keeps the mesh", plane.targetMeshFilter.sharedMesh == mesh);

        Say("12. Road mesh");
        var road = Add<CurvySplineRoadMaker>("Road");
        road.targetMeshFilter = road.gameObject.AddComponent<MeshFilter>();
        road.targetCurvySpline = Spline("Straight", new Vector3(0, 0, 0), new Vector3(0, 0, 10));
        // A step of 0.5 gives ceil(2 - 0.0001) = 2 steps plus the end, so tf 0, 0.5 and 1. On this
        // straight ten-unit spline those are z 0, 5 and 10.
        road.ExtrusionParameter = 0.5f;
        road.roadWidth = 4;
        road.UpdateMesh();
        mesh = road.targetMeshFilter.sharedMesh;
        Say("vertices, uvs, triangle indices", string.Join(" ", mesh.vertices) + "; " + string.Join(" ", mesh.uv) + "; " + string.Join(",", mesh.triangles));

        Say("13. Daily bonus");
        var daily = Add<DailyBonusExample>("Daily bonus");
        daily.OnOpen();
        Say("canvas", Object.FindObjectsOfType<Transform>().Last().name);
        for (int i = 0; i < 2; i++)
        {
            daily.OneDayLater();
            Say("NowDay, HasGotReward", PlayerPrefs.GetInt("NowDay") + ", " + PlayerPrefs.GetInt("HasGotReward"));
        }
        var day = Add<OneDayItem>("Day 1");
        day.todayReward.AddListener(() => Console.WriteLine("todayReward: 100 coins"));
        day.watchADsReward.AddListener(() => Console.WriteLine("watchADsReward: 100 more coins"));
        day.InvokeRewardEvent();
        day.InvokeRewardEvent(true, true);
        day.GetNomalReward(() => Console.WriteLine("normal reward callback"));
        day.GetADsReward(() => Console.WriteLine("ad reward callback"));

        Say("14. Colour data (context menu)");
        var colour = Add<GetColorData>("Colour");
        colour.nowColor = new Color(0.5f, 1, 0);
        colour.GetColor();
        Say("colordata", colour.colordata);

        Say("15. Click sound");
        var sound = Add<ButtonSoundOnClick>("Sound button");
        sound.click = new AudioClip { name = "click" };
        Engine.Frame();
        sound.OnPointerDown(tap);

        Say("2. Ad switches, read back by the next launch's manager");
        // Both switches are turned off just before the manager is destroyed, so the new manager's
        // flags show what it reads back.
        sdk.CloseAdMobeBannerAllTheTime();
        sdk.CloseHouseAdAllTheTime();
        Object.DestroyImmediate(sdk.gameObject);
        var next = Add<SDKManager>("SDKManager");
        Say("banner, interstitial, house ad", next.isAdmobBannerOpen + ", " + next.isAdmobInterstitialOpen + ", " + next.isHouseadOpen);
    }
}
