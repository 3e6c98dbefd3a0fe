/*
 * Shows a banner ad while the component is enabled. Start, and any later enable, loads or shows
 * the banner through the SDK manager and registers the component for promo-banner handling;
 * disabling closes the banner and unregisters it. FreashData opens or closes the banner to follow
 * the manager's isAdmobBannerOpen flag.
 */
using UnityEngine;

public class SDKBannerAdComponent : SDKComponent {

    public enum PromotBannerOption
    {
        None,
        ForcePromotBanner,
    }

    public bool destroyToClose = false;
    public BannerShowOptions ShowOption = new BannerShowOptions();

    public PromotBannerOption promotBannerOption = PromotBannerOption.None;

    /// <summary>
    /// Static, so it is shared by every instance: after any instance's first load, other instances
    /// show a ready banner directly instead of loading it again.
    /// </summary>
    private static bool hasInitAdmob = false;
    private bool started = false;

    public bool isBannerAdReadyFlag {
        get {
            return SDKManager.Instance().IsBannerAdReady(ShowOption);
        }
    }

    void OnEnable()
    {
        // Start loads the first time; a later enable loads again what OnDisable closed.
        if (started)
            LoadBannerAd();
    }

    void OnDisable()
    {
        CloseBanner();
    }

    void Start()
    {
        started = true;
        LoadBannerAd();
    }

    /// <summary>
    /// Loads on the first call across all instances, or when the banner for ShowOption is not
    /// ready; otherwise it only shows the banner.
    /// </summary>
    public void LoadBannerAd()
    {

        //預設顯示基礎 Banner 廣告
        if (!hasInitAdmob || !isBannerAdReadyFlag) {
            hasInitAdmob = true;
            SDKManager.Instance().LoadBannerAd(ShowOption, false);
        } else {
            SDKManager.Instance().ShowBannerAd(ShowOption);
        }
        SDKManager.Instance().AddSpecialPromotBannerOptionComponent(this);
        
    }

    public void CloseBanner()
    {
        if( SDKManager.Instance() != null )
        {
            if( destroyToClose ) {
                SDKManager.Instance().DestroyBannerAd();
                //CLoseBanner直接讀廣告的話，會Freeze，所以改為再次載入Banner廣告資料
                SDKManager.Instance().LoadBannerAd(ShowOption,true);
            }
            else
                SDKManager.Instance().HideBannerAd();

            SDKManager.Instance().RemoveSpecialPromotBannerOptionComponent(this);
        }
    }

    public override void FreashData()
    {
        if (SDKManager.Instance().isAdmobBannerOpen)
            LoadBannerAd();
        else
            CloseBanner();
    }

}
