// Stand-in for the cross-promotion (house ad) service (not served here): it keeps what would be on
// screen, logs it, and has every promo ready unless a switch is turned off. The promo server has
// sent no links, so promotFlag's addresses are empty.
using UnityEngine;

namespace PromotSystem
{
    public enum PromotBannerPosition { Top, Bottom }

    public enum PromotBannerType { HugeBanner, MediumRec }

    public class PromotBannerShowOptions
    {
        public PromotBannerPosition Position;
        public PromotBannerType Size;
    }

    public class PromotFlag
    {
        public string account_url = "";
        public string game_url = "";
    }

    public class PromotSystemManagers : MonoBehaviour
    {
        public static PromotBannerShowOptions preBannerShowOptions = new PromotBannerShowOptions();

        public bool enablePromot = true;
        public PromotFlag promotFlag = new PromotFlag();
        public bool bannerReady = true, interstitialReady = true, fullScreenInterstitialReady = true;

        static PromotSystemManagers instance;
        bool showingBanner;

        public static PromotSystemManagers Instance()
        {
            if (instance == null)
                instance = new GameObject("PromotSystemManagers").AddComponent<PromotSystemManagers>();
            return instance;
        }

        public static bool IsInShowingBanner() { return Instance().showingBanner; }

        public void OpenPromotMoreGames(bool publisherPage)
        {
            if (publisherPage)
                Application.OpenURL(promotFlag.account_url);
            else
                Debug.Log("Promot: game list shown");
        }

        public void OpenGameMarketPage() { Application.OpenURL(promotFlag.game_url); }

        public bool IsPromotBannerReady() { return bannerReady; }

        public void ShowBannerAd()
        {
            showingBanner = true;
            Debug.Log("Promot: banner shown " + preBannerShowOptions.Position + " " + preBannerShowOptions.Size);
        }

        public void HideBannerAd()
        {
            if (showingBanner) Debug.Log("Promot: banner hidden");
            showingBanner = false;
        }

        public bool IsPromotInterstitialReady() { return interstitialReady; }
        public bool IsPromotFullScreenInterstitialReady() { return fullScreenInterstitialReady; }
        public void ShowInterstitialAds() { Debug.Log("Promot: interstitial shown"); }
        public void ShowFullScreenInterstitialAds() { Debug.Log("Promot: full-screen interstitial shown"); }
    }
}
