/*
 * Keeps one persistent SDKManager that sends banner, interstitial and reward ad requests to
 * IronSourceAdsManagers or PromotSystemManagers, runs purchases and restores through Unibiller,
 * and opens publisher, social and store-rating pages. Awake loads the saved ad switches, hooks the
 * purchase callbacks and creates the ad, billing and promotion helpers, and Start re-checks half a
 * second later whether past purchases should switch ads off. Every frame, Update decides whether
 * the registered special banner object should show a promoted banner in place of the ad banner.
 * Purchase and reward results go back to whichever SDKComponent made the latest request, kept in
 * one field each. StarButton and StarHandler drive a star row that highlights on hover and opens
 * the rating page on click, and TwitterButton forwards to SDKManager.OpenTwitter.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using DG.Tweening;
using WelbeVel;

using PromotSystem;

/// <summary>
/// Declared outside any namespace, so typeof(SDKManager).ToString() and .Name both give
/// "SDKManager", the name used for the GameObject and for the Resources prefab lookup.
/// </summary>
public class SDKManager : MonoBehaviour 
{
	//SDK管理类，单例模式，持久化，需放在Resource文件夹下
	#region Sub Enum
	public enum InterstitialAdsType
	{
		/// <summary>
		/// DetectTargetAdType treats InterstitialAd as the ad-network interstitial and the two
		/// HouseAd values as promotion placements served by PromotSystemManagers.
		/// </summary>
		InterstitialHouseAd,
		InterstitialAd,
		FullScreenInterstitialHouseAd,
	}
	#endregion
	#region Fields

	#region Basic&AD Fields
	/// <summary>
	/// When true, CheckAdState switches off the ad banner and interstitial for good once any
	/// purchasable item has a purchase count above zero; reward ads are not affected.
	/// </summary>
	public bool alwayCloseAllAdsAfterPurchaseSuccess = true;
	/// <summary>
	/// Default for the one-argument ShowInterstitialAds: whether a requested type that is not ready
	/// may be swapped for one that is.
	/// </summary>
	public bool showHouseAdWhileNoInterstitialAds = false;
	//广告开关，防止热更
	public bool isAdmobBannerOpen = true;
	public bool isAdmobInterstitialOpen = true;
	public bool isHouseadOpen = true;
	#endregion

	#region Flurry Api Info
	/// <summary>
	/// Used as the fallback in GoToPublisherPage and for the Twitter and Facebook links; appInfos
	/// backs the rate-me calls.
	/// </summary>
	public PublisherInfos publisherInfos;
	public AppInfos appInfos;
	#endregion

	/// <summary>
	/// Set by Awake or by Instance(); the first live copy wins and later copies destroy themselves.
	/// </summary>
	private static SDKManager instance;
	/// <summary>
	/// Holds only the latest BillItem caller, so a second purchase started before the first
	/// completes redirects the result to the second target.
	/// </summary>
	private SDKComponent purchaseResultMessTarget = null;
	/// <summary>
	/// Same rule for WatchRewardAd: the latest caller receives the completion.
	/// </summary>
	private SDKComponent rewardResultMessTarget = null;
	private bool _canRestore = false;
	/// <summary>
	/// Registered by AddSpecialPromotBannerOptionComponent and passed to CheckPromotBannerState on
	/// every Update; null means no screen has asked for a promoted banner.
	/// </summary>
	private GameObject specialPromotBannerOptionBanner = null;
	#endregion

	#region Methods
	#region APP Life Cycle Methods


    /// <summary>
    /// Unity editor callback when the component is added or reset; naming the object after the type
    /// keeps it consistent with the prefab name Instance() loads.
    /// </summary>
    public void Reset()
    {
        this.gameObject.name = typeof(SDKManager).ToString();
    }


    //初始化数据，防止广告，查看是否已经购买，购买回调等
	void Awake ()
	{
		//单例控制
		if (instance != null && instance != this) {
			// Destroying the duplicate at once and returning skips the rest of Awake, so the extra
			// copy never subscribes to Unibiller events a second time.
			DestroyImmediate(gameObject);
			return;
		}
		else {
            
            instance = this;
		}

        DontDestroyOnLoad(gameObject);
		// InitAd must run before anything reads the ad switches, and InitBill loads the restore
		// flag before the purchase handlers can fire.
		InitAd(); //init Ads module
		InitGoogleAnalytics ();//init GoogleAnalytics
        InitBill();

		CheckRequireItems ();
    }

	// Use this for initialization
	void Start ()
    {
        // Runs CheckAdState once, half a second after Start; the string must match the method name
        // exactly or nothing is called.
        Invoke("CheckAdState",0.5f);

    }
	
	// Update is called once per frame
	void Update ()
    {
        // The registered object may be null; then a promoted banner is shown only while the ad
        // banner is still loading and is hidden otherwise.
        CheckPromotBannerState(specialPromotBannerOptionBanner);
    }
    #endregion
    #region Ad System Methods
    /// <summary>
    /// 特别活动中，广告显示状态监控
    /// </summary>
    /// <param name="specialitem"></param>
    static private void CheckPromotBannerState(GameObject specialitem)
    {
        // Decides the outcome at the end: true shows the promoted banner, false hides it if it is
        // showing.
        var isLockByItem = false;
        // With the banner switch off or no banner wanted, nothing is locked and any promoted
        // banner is hidden.
        if (Instance().isAdmobBannerOpen && IronSourceAdsManagers.IsWantShowShowBanner())//检查广告开关，活动期间点击的是内容推广广告
        {
            if (IronSourceAdsManagers.IsWaitingLoadingBanner())//是否仍然在等待广告的加载
            {
                // While the ad banner is still loading, the promoted banner fills the slot even
                // when no special item is registered.
                isLockByItem = true;
            }
            else//广告加载完成了，但是锁定的物体还在，此时判断是否显示交叉推广到时正常还是不正常
            {
                if (specialitem != null)
                {
                    if (PromotSystemManagers.Instance().IsPromotBannerReady())
                    {
                        bool hasLock = IronSourceAdsManagers.HasLockByItems();
                        // Passes when no one holds the banner lock, in which case this item takes
                        // it, or when IsWaitingBySpecialItem reports the lock for this same item.
                        // A lock held for a different item leaves isLockByItem false, so the
                        // promoted banner is hidden.
                        if (!hasLock || (hasLock && IronSourceAdsManagers.IsWaitingBySpecialItem(specialitem)))
                        {
                            if (!hasLock)
                            {
                                LockBanner(specialitem);
                            }
                            isLockByItem = true;
                        }
                    }
                    else//没有推广可展示，看情况是不是需要解锁
                    {
                        // No promotion to show, so this item's lock is released and the ad banner
                        // can take the slot back.
                        UnLockBanner(specialitem);                      
                    }
                }
            }
        }

        if (isLockByItem)//检查是否需要展示推广
        {
            // CheckBannerOptions always runs first and rewrites preBannerShowOptions to match the
            // ad banner's layout. ShowBannerAd is called only when that layout changed or nothing
            // is showing yet, so an unchanged banner is not re-shown every frame.
            if(!CheckBannerOptions(IronSourceAdsManagers.preBannerPosition, IronSourceAdsManagers.preBannerSize, ref PromotSystemManagers.preBannerShowOptions) || !PromotSystemManagers.IsInShowingBanner())
            {                
                PromotSystemManagers.Instance().ShowBannerAd();
            }
        }
        else//否则关闭
        {
            if (PromotSystemManagers.IsInShowingBanner())//如果当前正在展示内容交叉推广，改成原始广告展示
            {
                PromotSystemManagers.Instance().HideBannerAd();
            }
        }
    }

    /// <summary>
    /// Maps the ad banner layout onto promotion options, writing through the ref parameter, and
    /// returns true only when both fields already matched. Example: TOP with SMART_BANNER against
    /// options Bottom/HugeBanner sets Position to Top and returns false. Any position other than
    /// TOP maps to Bottom, and any size other than SMART_BANNER maps to MediumRec.
    /// </summary>
    static private bool CheckBannerOptions(IronSourceBannerPosition ironSourceBannerPosition, IronSourceBannerSize ironSourceBannerSize, ref PromotBannerShowOptions promotBannerOption)
    {
        bool canUseCurrentShowOptions = true;
        PromotBannerPosition promotBannerPosition = (ironSourceBannerPosition == IronSourceBannerPosition.TOP) ? PromotBannerPosition.Top : PromotBannerPosition.Bottom;
        if(promotBannerOption.Position != promotBannerPosition)
        {
            promotBannerOption.Position = promotBannerPosition;
            canUseCurrentShowOptions = false;
        }

        PromotBannerType promotBannerType = (ironSourceBannerSize == IronSourceBannerSize.SMART_BANNER) ? PromotBannerType.HugeBanner : PromotBannerType.MediumRec;
        if (promotBannerOption.Size != promotBannerType)
        {
            promotBannerOption.Size = promotBannerType;
            canUseCurrentShowOptions = false;
        }
        return canUseCurrentShowOptions;
    }

    #endregion
    #region Google Analytics Method
    void InitGoogleAnalytics()
    {
    }
    #endregion
    #region BillSystem methods
    private void InitBill()
    {
        // The restore flag is loaded before the handlers are attached, so a purchase callback
        // never sees an unloaded flag.
        InitCanRestoreFlag();
        Unibiller.onPurchaseComplete += OnBuy;
        Unibiller.onTransactionsRestored += onTransactionsRestoredEvent;
    }

    public void BillItem(SDKComponent target, string id)
    {
        // Stored before either branch, because both end in OnBuy, which reports to this target.
        purchaseResultMessTarget = target;
        // An already-owned item reports success straight away without opening a store purchase.
        if (!CheckRestoreItem(id))
        {
            Unibiller.initiatePurchase(id, string.Empty);
        }
        else
        {
            //通知购买成功
            OnBuy();
        }
    }
    /// <summary>
    /// 测试阶段，如果是购过的商品，不管如何，都通知购买成功
    /// </summary>
    /// <param name="id"></param>
    /// <param name="restoreAction"></param>
    /// <returns></returns>
    public bool CheckRestoreItem(string id, Action<string> restoreAction = null)
    {
        // Counts as bought only when restore is allowed or the game runs in the editor, the item
        // exists, it is NonConsumable, and its purchase count is above zero. Consumables never
        // match, so they always go to the store. restoreAction is called with the id only when the
        // result is true.
        bool hadBuyBefore = false;
        if (canRestoreFlag || Application.isEditor)
        {
            PurchasableItem p = Unibiller.GetPurchasableItemById(id);
            if (p != null)
            {
                if (p.PurchaseType == PurchaseType.NonConsumable)
                {
                    if (Unibiller.GetPurchaseCount(p) > 0)
                    {
                        Debug.LogError(id + " has purchse before. receipt:" + p.receipt + " --> canRestoreFlag:" + canRestoreFlag + " --> Time " + Time.realtimeSinceStartup);
                        hadBuyBefore = true;
                    }
                }
            }
        }
        if (hadBuyBefore)
        {
            if (restoreAction != null)
            {
                restoreAction(id);
            }
        }
        return hadBuyBefore;
    }

    //购买成功后回调，通知对应的component发生变化
    public void OnBuy()
    {
        // Ads are switched off before the buyer hears of success, so a screen reacting to the
        // purchase already sees the closed switches.
        CheckAdState();
        if (purchaseResultMessTarget != null)
        {
            purchaseResultMessTarget.BuySucceeded();
        }
        else
        {
            Debug.LogError("Null Error purchaseResultMessTarget" + Time.time);            
        }

        //延时刷新购买状态
        DOVirtual.DelayedCall(0.5f, delegate ()
        {
            // Runs 0.5 s later in real time, because the third argument makes the delay ignore
            // Time.timeScale. It refreshes every active SDKComponent, not only the buyer.
            FreashSDKComponents();
        }, true);
    }

    //是否允许恢复，清除后会重新打开并获取所有数据
    public bool canRestoreFlag
    {
        get
        {
            return _canRestore;
        }
        // Only onTransactionsRestoredEvent sets this, and only to true, so after one successful
        // restore the flag stays true across launches.
        private set
        {
            // PlayerPrefs is written only when the value changes.
            if(_canRestore != value)//为空或者不相等时做存读操作
            {
                _canRestore = value;
                PlayerPrefs.SetInt("CanRestorePurchaseItem", _canRestore ? 1 : 0);
            }
        }
    }
    public void InitCanRestoreFlag()
    {
        // Assigns the backing field directly, so loading never triggers the setter's write; a
        // missing key reads as 0, which means false.
        _canRestore = PlayerPrefs.GetInt("CanRestorePurchaseItem", 0) == 1;
    }

    /// <summary>
    /// Sums purchase counts over all purchasable items and logs each one. Example: item A with
    /// count 1 and item B with count 0 give 1, which is enough for CheckAdState to close ads.
    /// </summary>
    public int TotalPurchaseCount()
    {
        PurchasableItem[] items = Unibiller.AllPurchasableItems;
        int totalCount = 0;
        int count = 0;
        string log = "";
        for (int i = 0; i < items.Length; i++)
        {
            count = Unibiller.GetPurchaseCount(items[i]);
            totalCount += count;
            log += "id : " + items[i].Id+", Count : "+count+" \n";
        }
        log = "Total Purchase Count : " + totalCount + "\n" + log;
        Debug.Log(log);
        return totalCount;
    }

    public void RestoreTransactions()
    {
        // The outcome arrives later through onTransactionsRestoredEvent.
        Unibiller.restoreTransactions();
    }
    public void onTransactionsRestoredEvent(bool result)
    {
        if (result)
        {
            // From now on CheckRestoreItem may report owned non-consumables as bought; this
            // handler does not itself re-run CheckAdState.
            canRestoreFlag = result;
            MessageBox.ShowTip("Restore Purchase success!", "OK");

            Debug.Log("Can Be Restore items");
        }
        else
        {
            Debug.Log("Restore Transactions Fail");
        }        
    }
    #endregion

    #region Ad Methods

    /// <summary>
    /// These readiness checks pass straight through; DetectTargetAdType uses the three interstitial
    /// ones to pick a fallback.
    /// </summary>
    public bool IsInterstitialAdReady()
    {
        return IronSourceAdsManagers.IsInterstitialAdReady();
    }

    public bool IsInterstitialHouseAdReady()
    {
        return PromotSystemManagers.Instance().IsPromotInterstitialReady();
    }

    public bool IsFullScreenInterstitialHouseAdReady()
    {
        return PromotSystemManagers.Instance().IsPromotFullScreenInterstitialReady();
    }

    public bool IsBannerAdReady() 
	{
        return IronSourceAdsManagers.IsBannerAdReady();
    }

    public bool IsBannerAdReady(BannerShowOptions options)
    {
        return IronSourceAdsManagers.IsBannerAdReady(options);
    }

    public bool IsRewardAdReady()
    {
        return IronSourceAdsManagers.IsRewardAdReady();
    }
    #endregion

    #region Public Methods
    public void CheckRequireItems()
    {
        // Called only for its side effect of creating the ad manager.
        IronSourceAdsManagers.Instance();
        // Spawns the Unibill prefab from Resources only when Unibiller is not initialised and no
        // UnibillDemo exists, so repeated calls do not stack copies.
        if (!Unibiller.Initialised && FindObjectOfType<UnibillDemo>() == null)
        {
            Instantiate(Resources.Load("Unibill"));
        }
        PromotSystemManagers.Instance();
    }
    #endregion

    #region AdMob Methods
    // 界面加载后调用这个方法，初始化
    private void InitAd()
    {
        #region Init Ad State
        // A nonzero saved value means on; the field's current value is used only when the key has
        // never been saved.
        isAdmobBannerOpen = PlayerPrefs.GetInt("IsZallalinSDKBannerOpen", isAdmobBannerOpen ? 1:0) != 0;

        isAdmobInterstitialOpen = PlayerPrefs.GetInt("IsZallalinSDKInterstitialOpen", isAdmobInterstitialOpen ? 1 : 0) != 0;
        isHouseadOpen = PlayerPrefs.GetInt("IsZallalinSDKHouseAdOpen", isHouseadOpen ? 1 : 0) != 0;
        #endregion
    }
    #endregion

    #region 控制广告show select
    /// <summary>
    /// Each Open/Close pair writes PlayerPrefs and the field together, so the choice takes effect
    /// now and is restored by InitAd on the next launch.
    /// </summary>
    public void CloseAdMobeBannerAllTheTime()
    {
        PlayerPrefs.SetInt("IsZallalinSDKBannerOpen", 0);
        Debug.Log(GetType().ToString() + " - CloseAdMobeBannerAllTheTime() Fired");
        isAdmobBannerOpen = false;
    }

    public void OpenAdMobeBannerAllTheTime()
    {
        PlayerPrefs.SetInt("IsZallalinSDKBannerOpen", 1);
        Debug.Log(GetType().ToString() + " - OpenAdMobeBannerAllTheTime() Fired");
        isAdmobBannerOpen = true;
    }

    public void CloseAdMobeInterstitialAllTheTime()
    {
        PlayerPrefs.SetInt("IsZallalinSDKInterstitialOpen", 0);
        Debug.Log(GetType().ToString() + " - CloseAdMobeInterstitialAllTheTime() Fired");
        isAdmobInterstitialOpen = false;
    }

    public void OpenAdMobeInterstitialAllTheTime()
    {
        PlayerPrefs.SetInt("IsZallalinSDKInterstitialOpen", 1);
        Debug.Log(GetType().ToString() + " - OpenAdMobeInterstitialAllTheTime() Fired");
        isAdmobInterstitialOpen = true;
    }

    public void CloseHouseAdAllTheTime()
    {
        PlayerPrefs.SetInt("IsZallalinSDKHouseAdOpen", 0);
        Debug.Log(GetType().ToString() + " - CloseHouseAdAllTheTime() Fired");
        isHouseadOpen = false;
    }

    public void OpenHouseAdAllTheTime()
    {
        PlayerPrefs.SetInt("IsZallalinSDKHouseAdOpen", 1);
        Debug.Log(GetType().ToString() + " - OpenHouseAdAllTheTime() Fired");
        isHouseadOpen = true;
    }

    public void FreashSDKComponents()
    {
        // FindObjectsOfType returns only active objects, so components on inactive objects are not
        // refreshed.
        SDKComponent[] components = FindObjectsOfType<SDKComponent>();
        for (int i = 0; i < components.Length; i++)
        {
            components[i].FreashData();
        }
    }
    /// <summary>
    /// Called from Start after a delay and from OnBuy. It closes only the ad banner and
    /// interstitial, and nothing in this class reopens them except the public Open methods.
    /// </summary>
    private void CheckAdState()
    {
        Debug.Log("Check Ad State : " + alwayCloseAllAdsAfterPurchaseSuccess + " --> " + Time.time);
        if (alwayCloseAllAdsAfterPurchaseSuccess && TotalPurchaseCount() > 0)
        {
            CloseAdMobeBannerAllTheTime();
            CloseAdMobeInterstitialAllTheTime();
        }
    }
    #endregion

    #region 请求展示广告集合（内部展示 首广，内容推广位或者全屏推广位）
    //展示全屏广告-通过输入推广位类型，内部处理进行什么广告样式的广告
    public void ShowInterstitialAds(SDKManager.InterstitialAdsType adType)
    {
        ShowInterstitialAds(adType, showHouseAdWhileNoInterstitialAds);
    }

    //展示全屏广告-通过输入推广位类型，内部处理进行什么广告样式的广告
    public void ShowInterstitialAds(SDKManager.InterstitialAdsType adType, bool autoDetectAdStateAndChangeType)
	{
        Debug.Log(string.Format("ShowInterstisialAdmob : {0} --> ad type :{1}, interstital Ad State: {2}, autoDetectAdStateAndChangeType:{3}, --> Time : {4}", isAdmobInterstitialOpen, adType.ToString(), IsInterstitialAdReady(), autoDetectAdStateAndChangeType, Time.time));
		// When the interstitial switch is off nothing is shown, including the promotion types, so
		// closing ads after a purchase also stops promotional interstitials.
		if(isAdmobInterstitialOpen)
        {
            if (autoDetectAdStateAndChangeType)
            {
                adType = DetectTargetAdType(adType);
            }
            if (adType == InterstitialAdsType.InterstitialAd)//首广告
            {
                IronSourceAdsManagers.Instance().ShowInterstitialAds();
            }
            else if ((adType == InterstitialAdsType.InterstitialHouseAd)||( adType == InterstitialAdsType.FullScreenInterstitialHouseAd))//推广位全屏或者插页
            {
                // Promotion types are shown only when enablePromot is set; otherwise the call
                // shows nothing and does not fall back to the network ad.
                if (PromotSystemManagers.Instance().enablePromot)
                {
                    if (adType == InterstitialAdsType.InterstitialHouseAd)
                    {
                        PromotSystemManagers.Instance().ShowInterstitialAds();
                    }
                    else if (adType == InterstitialAdsType.FullScreenInterstitialHouseAd)
                    {
                        PromotSystemManagers.Instance().ShowFullScreenInterstitialAds();
                    }
                }
            }
        }
	}

    //根据广告准备状态，更改显示的广告类型，优先级：
    //首广 > 内容位推广 > 全屏推广位 的顺序进行查找
    private InterstitialAdsType DetectTargetAdType(InterstitialAdsType sourceAdType)
    {
        // First step: only when the requested type is not ready is a fallback chosen, in a fixed
        // order per type; if no type is ready, the requested type is kept. Example: InterstitialAd
        // requested and not ready, content promotion ready, gives InterstitialHouseAd.
        InterstitialAdsType targetType = sourceAdType;
        var firstAdReady = IsInterstitialAdReady();
        var contentAdReady = IsInterstitialHouseAdReady();
        var fullScreenReady = IsFullScreenInterstitialHouseAdReady();

        if (sourceAdType == InterstitialAdsType.InterstitialAd && firstAdReady == false)
        {
            if (contentAdReady)
            {
                targetType = InterstitialAdsType.InterstitialHouseAd;
            }else if (fullScreenReady)
            {
                targetType = InterstitialAdsType.FullScreenInterstitialHouseAd;
            }
        }else if(sourceAdType == InterstitialAdsType.InterstitialHouseAd && contentAdReady == false)
        {
            if (fullScreenReady)
            {
                targetType = InterstitialAdsType.FullScreenInterstitialHouseAd;
            }else if (firstAdReady)
            {
                targetType = InterstitialAdsType.InterstitialAd;
            }
        }else if(sourceAdType == InterstitialAdsType.FullScreenInterstitialHouseAd && fullScreenReady == false)
        {
            if (contentAdReady)
            {
                targetType = InterstitialAdsType.InterstitialHouseAd;
            }else if (firstAdReady)
            {
                targetType = InterstitialAdsType.InterstitialAd;
            }
        }
        // Second step for promotion results: Random.Range(0, 100) returns 0 to 99, so randomValue
        // <= 50 holds for 51 of 100 values, and then the other promotion type is used if it is
        // ready. Example: InterstitialHouseAd with both promotions ready becomes FullScreen on a
        // roll of 30 and stays on a roll of 70.
        if(targetType == InterstitialAdsType.FullScreenInterstitialHouseAd || targetType ==  InterstitialAdsType.InterstitialHouseAd)
        {
            int randomValue = UnityEngine.Random.Range(0, 100);
            if (randomValue <=50)
            {
                if (targetType == InterstitialAdsType.FullScreenInterstitialHouseAd && contentAdReady == true)
                {
                    targetType = InterstitialAdsType.InterstitialHouseAd;
                }
                else if (targetType == InterstitialAdsType.InterstitialHouseAd)
                {
                    if (fullScreenReady)
                    {
                        targetType = InterstitialAdsType.FullScreenInterstitialHouseAd;
                    }
                }
            }
        }
        Debug.Log(string.Format("DetectTargetAdType: Ad State {0}, {1}, {2}, SourceType{3}, TargetType {4} -- -> Time : {5}",firstAdReady, contentAdReady, fullScreenReady, sourceAdType, targetType, Time.time));
        return targetType;
    }

    #endregion
    //External interstital Ad
    public static bool GetPreLoadInterstitialAdsInfo(ref Sprite sprite, ref string link)
    {
        // Always returns false and leaves sprite and link unchanged.
        return false;
    }

    #region 控制内容推广广告界面的展示
    /// <summary>
    /// 添加活动期间优先展示的内需推广位
    /// </summary>
    /// <param name="target"></param>
    public void AddSpecialPromotBannerOptionComponent(SDKBannerAdComponent target)
    {
        Debug.Log("AddSpecialPromotBannerOption " + target.promotBannerOption + " --> Pre Special" 
            + (specialPromotBannerOptionBanner != null ? specialPromotBannerOptionBanner.name : " null") + " --> Time " + Time.time);
        // Components with no promo option are ignored. A later registration replaces an earlier
        // one.
        if (target.promotBannerOption != SDKBannerAdComponent.PromotBannerOption.None)
        {
            // Only the GameObject is kept; CheckPromotBannerState picks it up on the next Update.
            specialPromotBannerOptionBanner = target.gameObject;
        }
    }
    /// <summary>
    /// 界面关闭后，将内容推广去界面置空（这里是可以被新的活动内容位覆盖的，防止新的之前的挤掉）
    /// </summary>
    /// <param name="target"></param>
    public void RemoveSpecialPromotBannerOptionComponent(SDKBannerAdComponent target)
    {
        Debug.Log("RemoveSpecialPromotBannerOption " + target.promotBannerOption + " --> Pre Special"
            + (specialPromotBannerOptionBanner != null ? specialPromotBannerOptionBanner.name : " null") + " --> Time " + Time.time);
        // Clears only when the departing component is the registered one, so closing an older
        // screen does not drop a newer registration. The lock is released first, because Update no
        // longer sees the item once the field is null.
        if (specialPromotBannerOptionBanner != null && specialPromotBannerOptionBanner == target.gameObject)
        {
            UnLockBanner(specialPromotBannerOptionBanner);
            specialPromotBannerOptionBanner = null;           
        }
    }
    #endregion
    #region 请求显示推广位内容走广告通道，向SDK推广收集数据
    public void LoadBannerAd(BannerShowOptions options, bool hide = false)
    {
        Debug.Log(string.Format("LoadBannerAd : {0} --> Hide : {1} --> Time :{2}",isAdmobBannerOpen, hide, Time.time));
        // Loading respects the banner switch; hide is passed through unchanged.
        if (isAdmobBannerOpen)
        {       
            IronSourceAdsManagers.Instance().LoadBanner(options, hide);            
        }
    }

    public void ShowBannerAd(BannerShowOptions options = null)
    {
        Debug.Log("ShowBanner : " + isAdmobBannerOpen + "--> Time :"+Time.time);
        if (isAdmobBannerOpen)
        {
            IronSourceAdsManagers.Instance().ShowBannerAd(options);
        }
    }

    public void HideBannerAd()
    {
        Debug.Log("HideBannerAd : " + "--> Time :" + Time.time);
        // Hide and destroy skip the switch check, so a banner can still be removed after the
        // switch is turned off.
        IronSourceAdsManagers.Instance().HideBannerAd();
    }

    public void DestroyBannerAd()
    {
        Debug.Log("DestroyBannerAd : " + "--> Time :" + Time.time);
        IronSourceAdsManagers.Instance().DestroyBannerAd();
    }

    public static void LockBanner(GameObject item)
    {
        // Takes the banner slot for the item and hides the promoted banner right away;
        // CheckPromotBannerState may show it again on a later frame.
        IronSourceAdsManagers.LockBanner(item);
        PromotSystemManagers.Instance().HideBannerAd();
    }

    public static void UnLockBanner(GameObject item)
    {
        IronSourceAdsManagers.UnLockBanner(item);
    }

    #endregion

    #region 奖励

    public void WatchRewardAd(SDKComponent target)
    {
        // The target is stored before the ad starts, because WatchRewardAdComplete is passed as
        // the completion callback and reads it.
        rewardResultMessTarget = target;
        IronSourceAdsManagers.Instance().ShowRewardAd(WatchRewardAdComplete);
    }

    public void WatchRewardAdComplete()
    {
        if (rewardResultMessTarget != null)
        {
            rewardResultMessTarget.OnRewardAdCompleted();
        }
        else
        {
            Debug.LogError("Null Error rewardResultMessTarget"+Time.time);
        }
    }
    #endregion
    #region Static Methods
    /// <summary>
    /// Lets the create-from-Resources path run at most once per session; after that, if no manager
    /// exists, Instance() returns null.
    /// </summary>
    private static bool firstInit = true;
    public static SDKManager Instance()
    {
        if (instance == null)
        {
            // Also finds a scene copy whose Awake has not run yet; finding one disables later
            // creation.
            instance = FindObjectOfType<SDKManager>();

            if (instance != null)
            {
                firstInit = false;
            }
        }
        if (instance == null && firstInit)
        {
            firstInit = false;
            // Looks up the prefab by type name, matching the name Reset gives the object;
            // instantiating it runs Awake on the copy, which also sets instance.
            SDKManager prefab = Resources.Load<SDKManager>(typeof(SDKManager).ToString());
            if (prefab != null)
            {
                instance = Instantiate(prefab);
            }
            else
            {
                // Without a prefab, an empty object gets the component, and its fields keep their
                // code defaults.
                GameObject obj = new GameObject();
                obj.AddComponent<SDKManager>();
                instance = obj.GetComponent<SDKManager>();
            }
            // Renaming removes the "(Clone)" suffix Instantiate adds.
            instance.name = typeof(SDKManager).Name;
            return instance;
        }
        else
        {
            return instance;
        }
    }

    #endregion

    #region VASCO content



    //进入more game Page
    public void OpenMoreGames(bool publisherPageFlag, string keyWord = "")
    {
        AnalyticsEvent.LogEvent(keyWord + " Click OpenMoreGames  Button --> Publish Page ? " + publisherPageFlag); 
        // The publisher page is used when asked for or when promotion is off, so OpenGameList is
        // reached only with promotion enabled.
        if (publisherPageFlag || !PromotSystemManagers.Instance().enablePromot)
        {
            this.GoToPublisherPage();
        }
        else
        {
            OpenGameList();
        }
    }

    public void OpenGameList()
    {
        Debug.Log("OpenGameList");
        if (PromotSystemManagers.Instance().enablePromot)
        {
            PromotSystemManagers.Instance().OpenPromotMoreGames(false);
        }       
    }
    private void GoToPublisherPage()
    {
        // Uses the promotion's account page only when account_url is non-empty and promotion is
        // enabled; otherwise publisherInfos opens its own page.
        if (!string.IsNullOrEmpty(PromotSystemManagers.Instance().promotFlag.account_url) && PromotSystemManagers.Instance().enablePromot)
        {
            PromotSystemManagers.Instance().OpenPromotMoreGames(true);
        }
        else
        {
            publisherInfos.GoToPublisherPage();
        }
    }
    public void OpenTwitter()
    {
        AnalyticsEvent.LogEvent("OpenTwitterWebsite");
        publisherInfos.OpenTwitterWebsite();
    }
    public void OpenFacebook()
    {
        AnalyticsEvent.LogEvent("OpenFacebookWebsite");
        publisherInfos.OpenFacebookWebsite();
    }
    public void ShowGameRatePage()
    {
        AnalyticsEvent.LogEvent("ShowGameRatePage");
        // The promotion market page is chosen whenever game_url is set, without checking
        // enablePromot; otherwise appInfos shows its rating page.
        if (!string.IsNullOrEmpty(PromotSystemManagers.Instance().promotFlag.game_url))
        {
            PromotSystemManagers.Instance().OpenGameMarketPage();
        }
        else
        {
            appInfos.ShowGameRatePage();
        }
    }
    public bool IsRatemeDisabled()
    {
        return appInfos.IsRatemeDisabled;
    }
    public void ResetRateme()
    {
        appInfos.ResetRateme();
    }
    #endregion
    #endregion
}

namespace WelbeVel.Rateme
{
    /// <summary>
    /// ID and Handler are set by StarHandler.Start from the child order, so they are hidden from
    /// the inspector.
    /// </summary>
    public class StarButton : MonoBehaviour, IPointerDownHandler, IPointerUpHandler, IPointerClickHandler, IPointerEnterHandler, IPointerExitHandler
    {
        [HideInInspector]
        public int ID;
        [HideInInspector]
        public StarHandler Handler;

        #region Interface Methods

        public void OnPointerClick(PointerEventData eventData)
        {
            // Any star opens the rating page, whichever ID was clicked.
            Handler.StarClicked();
        }

        public void OnPointerDown(PointerEventData eventData)
        {
            
        }

        public void OnPointerEnter(PointerEventData eventData)
        {
            // Forwards this star's index so the handler can fill it and every star before it.
            Handler.HoverStar(ID);
        }

        public void OnPointerExit(PointerEventData eventData)
        {
            Handler.HoverExitStar(ID);
        }

        public void OnPointerUp(PointerEventData eventData)
        {
            
        }
        #endregion

    }
}
namespace WelbeVel.Rateme
{
    public class StarHandler : MonoBehaviour
    {


        #region Fields

        public GameObject StarRoot;
        public Sprite SelectedSprite, UnselectedSprite;

        #endregion

        #region Life Cycle Methods

        void Start()
        {
            // Every direct child of StarRoot must carry a StarButton; its ID is the child index,
            // so the first child is star 0.
            for (int i = 0; i < StarRoot.transform.childCount; i++)
            {
                StarButton starButton = StarRoot.transform.GetChild(i).GetComponent<StarButton>();
                starButton.ID = i;
                starButton.Handler = this;
            }
        }

        #endregion


        #region Public Methods

        public void StarClicked()
        {
            // Opens the rating page, then closes the dialog through RatemeLevelHandler and
            // MessageBox.
            SDKManager.Instance().ShowGameRatePage();
            RatemeLevelHandler.Instance.OnRatemeDialogClose();

            MessageBox.Instance().CloseMessageBox();
        }

        public void NeverClicked()
        {
            // Marks rate-me as disabled on appInfos, which IsRatemeDisabled reads, before closing
            // the dialog.
            SDKManager.Instance().appInfos.IsRatemeDisabled = true;
            RatemeLevelHandler.Instance.OnRatemeDialogClose();

            MessageBox.Instance().CloseMessageBox();
        }

        public void MaybeClicked()
        {
            RatemeLevelHandler.Instance.OnRatemeDialogClose();

            MessageBox.Instance().CloseMessageBox();
        }

        public void HoverStar(int id)
        {
            // Fills stars 0 through id. Example: hovering ID 2 sets children 0, 1 and 2 to
            // SelectedSprite; each child needs an Image.
            for (int i = 0; i < id + 1; i++)
            {
                StarRoot.transform.GetChild(i).GetComponent<Image>().sprite = SelectedSprite;
            }
        }

        public void HoverExitStar(int id)
        {
            // Resets the same range to UnselectedSprite; stars after id are not touched.
            for (int i = 0; i < id + 1; i++)
            {
                StarRoot.transform.GetChild(i).GetComponent<Image>().sprite = UnselectedSprite;
            }
        }

        #endregion
    }
}

public class TwitterButton : MonoBehaviour, IPointerUpHandler
{
    #region Interface Methods
    public void OnPointerUp(PointerEventData eventData)
    {
        OpenTwitter();
    }

    /// <summary>
    /// Static, so other code can open Twitter without a TwitterButton instance.
    /// </summary>
    public static void OpenTwitter()
    {
        SDKManager.Instance().OpenTwitter();
    }

    #endregion
}
