using UnityEngine.Advertisements;
using GoogleMobileAds;
using GoogleMobileAds.Api;
using UnityEngine;
using System.Collections;
using System;


public class Ads : MonoBehaviour
{
	[SerializeField]
	private string UnityID_Android;
	[SerializeField]
	private string UnityID_IOS;

	[SerializeField]
	private string AdmobID_Android;
	[SerializeField]
	private string AdmobID_IOS;

	[SerializeField]
	private bool useBanner;
	[SerializeField]
	private string AdmobID_Banner_Android;
	[SerializeField]
	private string AdmobID_Banner_iOS;
	[SerializeField]
	private AdPosition bannerPos = AdPosition.Bottom;
	private BannerView bannerView;
	private bool bannerAdLoaded;
	[SerializeField]
	private string vungleID;

	[SerializeField]
	private bool enableTestMode;

	private const int ADMOB_MAX_INTER = 2;
	private InterstitialAd[] interstitials = new InterstitialAd[ADMOB_MAX_INTER];
	private InterstitialAd interstitial;
	private int admobIntersCount;

	//AdType
	public enum AdsType {
		Unity,
		Admob,
		Chartboost,
		Vungle,
		Other
	}

	public enum BannerPos {
		Top,Bottom
	}

	private AdsType adsType;

	[SerializeField]
	private int adsEvery;
	private int adsCount;

	[SerializeField]
	private int adsCrossPromotionEvery;

	private int adsCPCount;

	[SerializeField]
	private int adsDelay;
    private bool firstTime = true;
    private int countTryCrossPromotion;


	[SerializeField]
	private bool useRandomShow;
	[SerializeField]
	private int randomShowFrom =1;
	[SerializeField]
	private int randomShowTo =2;

    public static Ads instance = null;

	void Awake ()
	{
		if (instance == null) {
			instance = this;
			DontDestroyOnLoad (gameObject);

			Inits ();
		} else if (instance != this) {
			Destroy (gameObject);
		}

		if (useRandomShow) {
			if (randomShowFrom < 1)
				randomShowFrom = 1;
			if (randomShowTo < randomShowFrom)
				randomShowTo = randomShowFrom;
			adsEvery = UnityEngine.Random.Range (randomShowFrom, randomShowTo + 1);
		}

        if (adsEvery < 1) adsEvery = 1;
	}


    void Start()
    {
        adsCount = 0;
        adsCPCount = 0;

        countTryCrossPromotion = 0;
    }

    public void Inits ()
	{	
		InitUnityAds ();
		InitAdmobAds ();
		InitChartBoostAds ();
	}

	private void InitUnityAds ()
	{

		#if UNITY_ANDROID
		string gameId = UnityID_Android;
		#elif UNITY_IPHONE
		string gameId = UnityID_IOS;
		#else
		string gameId = null;
		#endif
		if (string.IsNullOrEmpty (gameId)) {
			Debug.LogError ("Failed to initialize Unity Ads. Game ID is null or empty.");
		
		} else if (!Advertisement.isSupported) {
			Debug.LogWarning ("Unable to initialize Unity Ads. Platform not supported.");
		} else if (Advertisement.isInitialized) {
			Debug.Log ("Unity Ads is already initialized.");
		} else {
			Debug.Log (string.Format ("Initialize Unity Ads using Game ID {0} with Test Mode {1}.",
				gameId,
				(!enableTestMode) ? "disabled" : "enabled"));
			Advertisement.Initialize (gameId, enableTestMode);
		}


	}

	private void InitAdmobAds ()
	{
		Debug.Log ("Init Admob ...");

        admobIntersCount = -1;
            RequestAdmobInterstitial();
        if (useBanner)
        {
            RequestBanner();
        }

    }

	private void InitChartBoostAds ()
	{
		Debug.Log ("Init Chartboost ...");
		ChartboostSDK.Chartboost.setAutoCacheAds (true);
		ChartboostSDK.Chartboost.cacheInterstitial (ChartboostSDK.CBLocation.Default);
		ChartboostSDK.Chartboost.cacheMoreApps (ChartboostSDK.CBLocation.Default);
	}

	private void InitVungleAds ()
	{
	}


	/*.................................. REQUEST ADS ..................................................*/
	private void RequestAdmobInterstitial ()
	{
		Debug.Log ("Request Admob");

		#if UNITY_ANDROID
		string adUnitId = AdmobID_Android;
		#elif UNITY_IPHONE
		string adUnitId = AdmobID_IOS;
		#else
		string adUnitId = "unexpected_platform";
		#endif


        if (admobIntersCount > 0)
        {
            admobIntersCount = -1;
        }
        admobIntersCount++;

        
        if (interstitials [admobIntersCount] != null) {
			interstitials [admobIntersCount].Destroy ();

		}
		interstitials [admobIntersCount] = new InterstitialAd (adUnitId);
		AdRequest request = new AdRequest.Builder ().Build ();
		interstitials [admobIntersCount].LoadAd (request);

		interstitial = interstitials [admobIntersCount];
        Debug.Log("AdmobIntersCount : " + admobIntersCount);
 

    }

	private void RequestChartBoostIntertitial ()
	{
		Debug.Log ("Request ChartBoost");
		if (!ChartboostSDK.Chartboost.hasInterstitial (ChartboostSDK.CBLocation.Default)) {
			ChartboostSDK.Chartboost.cacheInterstitial (ChartboostSDK.CBLocation.Default);	
		}
	}
		
	public void RequestAds (AdsType type = AdsType.Unity)
	{
        Debug.Log("Request ads ...");
        Debug.Log (adsType);
		adsType = type;
		if (adsType == AdsType.Admob) {
			RequestAdmobInterstitial ();
		} else if (adsType == AdsType.Chartboost) {
			RequestChartBoostIntertitial ();
		}
	}
    /*.............. SHOW ADS .....................*/
    private void ShowAdMob()
    {

        Debug.Log("Show Admob");
        if (interstitial != null && interstitial.IsLoaded())
        {
            Debug.Log("Showing ...AdMob");
            interstitial.Show();
        }

        RequestAdmobInterstitial ();
	}

    private void ShowUnityAds()
    {

        Debug.Log("Show Unity Ads");
        if (Advertisement.IsReady())
        {
            Debug.Log("Showing ...Unity Ads");
            Advertisement.Show("video");
        }
        else
        {
            ShowAdMob();
        }
    }

    private void ShowChartBoostAds()
    {
        Debug.Log("Show ChartBoost Ads");		
        if (ChartboostSDK.Chartboost.hasInterstitial(ChartboostSDK.CBLocation.Default))
        {         
            ChartboostSDK.Chartboost.showInterstitial(ChartboostSDK.CBLocation.Default);
        }
        else
        {
            ShowUnityAds();
        }
    }

    private void ShowVungleAds()
    {
        Debug.Log("Show Vungle Ads");
    }

    public void ShowAds(AdsType type = AdsType.Unity)
	{
		adsType = type;
		switch (adsType) {
		case AdsType.Unity:
			ShowUnityAds ();
			break;
		case AdsType.Admob:
			ShowAdMob ();
			break;
		case AdsType.Chartboost:			
			ShowAdMob ();			
			break;
		case AdsType.Vungle:
			ShowAdMob ();
			break;
		case AdsType.Other:
			break;
		}
	}
		
	public void RequestRadomAds ()
	{
		int ads_num = UnityEngine.Random.Range (1, 7);
		switch (ads_num) {
		case 1:
			adsType = AdsType.Admob;
			break;
		case 2:
			adsType = AdsType.Unity;
			break;
		case 3:
			adsType = AdsType.Admob;
			break;
		case 4:
			adsType = AdsType.Unity;
			break;
		case 5:
			adsType = AdsType.Admob;
			break;		
		case 6:
			adsType = AdsType.Admob;
			break;
		default:
			adsType = AdsType.Admob;
			break;
		}
        Debug.Log("Ads num : " + ads_num);
        Debug.Log (adsType);
    }

	public void ShowRandomAds ()
	{
		switch (adsType) {
		case AdsType.Unity:
			ShowUnityAds ();
			break;
		case AdsType.Admob:
            ShowAdMob ();
			break;
		case AdsType.Chartboost:
			ShowChartBoostAds ();
			break;
		case AdsType.Vungle:
			ShowAdMob ();
			break;
		case AdsType.Other:
			break;
		}
	}

	public void CacheMoreApps ()
	{
		ChartboostSDK.Chartboost.cacheMoreApps (ChartboostSDK.CBLocation.Default);
	}

	public void ShowMoreApps ()
	{
		ChartboostSDK.Chartboost.showMoreApps (ChartboostSDK.CBLocation.Default);
	}

	public void CheckForAds (bool now = false)
	{
		if (adsDelay > 0) {
			Debug.Log("Ads delay : " + adsDelay);
			adsDelay--;
			return;
		}

		if (now) {
			Debug.Log ("Show ads Now!!!");
			Invoke ("DelayShow", 1.0f);
			RequestRadomAds ();
			return;
		}
		Debug.Log ("adsCount : " + adsCount);
		if (useRandomShow) {
			if (adsEvery == 1) {
				Invoke ("DelayShow", 1.0f);
				RequestRadomAds ();
				adsEvery = UnityEngine.Random.Range (randomShowFrom, randomShowTo + 1);
			} else {
				adsCount++;
				if (adsCount == adsEvery - 1) {
					// recheck for ads
					RequestRadomAds ();
					Debug.Log ("Check for ads -Request ads ...");
				} else if (adsCount == adsEvery) {		
					Invoke ("DelayShow", 1.0f);
					Debug.Log ("Check for ads -Show ads ...");
					adsCount = 0;
					adsEvery = UnityEngine.Random.Range (randomShowFrom, randomShowTo + 1);
				}
			}
		} else {
			if (adsEvery == 1) {
				Invoke ("DelayShow", 1.0f);
				RequestRadomAds ();
			} else {
				adsCount++;
				if (adsCount == adsEvery - 1) {
					// recheck for ads
					RequestRadomAds ();
					Debug.Log ("Check for ads -Request ads ...");
				} else if (adsCount == adsEvery) {		
					Invoke ("DelayShow", 1.0f);
					Debug.Log ("Check for ads -Show ads ...");
					adsCount = 0;
				}
			}
		}

	}

	void DelayShow ()
	{
		ShowRandomAds ();
	}

	public void ShowRewardedAd(Action<ShowResult> showRewardCallback = null)
    {
        if (Advertisement.IsReady("rewardedVideo"))
        {
            if (showRewardCallback == null)
            {
                var options = new ShowOptions { resultCallback = HandleShowResult };
                Advertisement.Show("rewardedVideo", options);
            }
            else
            {
                var options = new ShowOptions { resultCallback = showRewardCallback };
                Advertisement.Show("rewardedVideo", options);
            }

        }
        else
        {
            Debug.Log(String.Format("Ads not ready for zone '{0}'", "rewardedVideo"));
        }
    }

    private void HandleShowResult(ShowResult result)
    {
        switch (result)
        {
            case ShowResult.Finished:
                Debug.Log("The ad was successfully shown.");

                break;
            case ShowResult.Skipped:
                Debug.Log("The ad was skipped before reaching the end.");
                break;
            case ShowResult.Failed:
                Debug.LogError("The ad failed to be shown.");
                break;
        }
    }


	#region Cross Promotion
	public void ShowCrossPromotionAds ()
	{
		ChartboostSDK.Chartboost.showInterstitial (ChartboostSDK.CBLocation.Default);
	}

	public void CacheCrossPromotionAds ()
	{
		ChartboostSDK.Chartboost.cacheInterstitial (ChartboostSDK.CBLocation.Default);
	}

	public void CheckForCrossPromotionAds ()
	{
		Debug.Log ("Check For Cross Promotion ...");

		if (firstTime) {
			if (ChartboostSDK.Chartboost.hasInterstitial (ChartboostSDK.CBLocation.Default)) {
				ShowCrossPromotionAds ();

				Debug.Log ("Show Cross Promotion Ads");
				adsCPCount = 0;
			} else {
				CacheCrossPromotionAds ();
				adsCPCount = 0;
				StartCoroutine (_DelayShowCrossPromotionAds ());

				Debug.Log ("Cache Cross promotion Ads");
			}

			firstTime = false;

		} else {
			adsCPCount++;
			if (adsCrossPromotionEvery == adsCPCount) {
				if (ChartboostSDK.Chartboost.hasInterstitial (ChartboostSDK.CBLocation.Default)) {
					ShowCrossPromotionAds ();
					Debug.Log ("Show Cross Promotion Ads");
					adsCPCount = 0;
				} else {
					CacheCrossPromotionAds ();
					adsCPCount = 0;
					StartCoroutine (_DelayShowCrossPromotionAds ());

					Debug.Log ("Cache Cross promotion Ads");
				}
			}
		}
	}

    IEnumerator _DelayShowCrossPromotionAds()
    {
        countTryCrossPromotion = 0;
        while (!ChartboostSDK.Chartboost.hasInterstitial(ChartboostSDK.CBLocation.Default))
        {
            countTryCrossPromotion++;
            if (countTryCrossPromotion < 30)
            {
                yield return new WaitForSeconds(1.0f);
            }
            else
            {
                break;
            }
            
            
        }
        if (ChartboostSDK.Chartboost.hasInterstitial(ChartboostSDK.CBLocation.Default))
        {
            ShowCrossPromotionAds();
        }
    
}

#endregion

	#region Banner

	void RequestBanner ()
	{
		#if UNITY_ANDROID
		string adUnitId = AdmobID_Banner_Android;
		#elif UNITY_IPHONE
		string adUnitId = AdmobID_Banner_iOS;
		#else
		string adUnitId = "unexpected_platform";
		#endif

		bannerView = new BannerView (adUnitId, AdSize.SmartBanner, bannerPos);
		// Register for ad events.
		bannerView.OnAdLoaded += HandleAdLoaded;
		bannerView.OnAdFailedToLoad += HandleAdFailedToLoad;
		bannerView.OnAdOpening += HandleAdOpened;
		bannerView.OnAdClosed += HandleAdClosed;
		bannerView.OnAdLeavingApplication += HandleAdLeftApplication;

		AdRequest request = new AdRequest.Builder ().Build ();
		bannerView.LoadAd (request);
		bannerView.Hide ();
	}

	public void RequestAdsBanner ()
	{
		AdRequest request = new AdRequest.Builder ().Build ();
		bannerView.LoadAd (request);
	}


	void HandleAdLoaded (object sender, EventArgs args)
	{
		bannerAdLoaded = true;
		print ("HandleAdLoaded event received.");
	}

	void HandleAdFailedToLoad (object sender, AdFailedToLoadEventArgs args)
	{
		bannerAdLoaded = false;
		print ("HandleFailedToReceiveAd event received with message: " + args.Message);
	}

	void HandleAdOpened (object sender, EventArgs args)
	{
		print ("HandleAdOpened event received");
	}

	void HandleAdClosed (object sender, EventArgs args)
	{
		print ("HandleAdClosed event received");
	}

	void HandleAdLeftApplication (object sender, EventArgs args)
	{
		print ("HandleAdLeftApplication event received");
	}

	public void ShowBanner (bool show)
	{
		Debug.Log ("Show Admob Banner : " + show);
		if (!useBanner)
			return;
		if (bannerView == null || !bannerAdLoaded) {
			Debug.Log ("Call RequestBanner first!");
			return;
		}
		if (show)
			bannerView.Show ();
		else
			bannerView.Hide ();
	}

	#endregion
}
