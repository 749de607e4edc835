/*
 * Buttons on a test screen drive the Ads singleton. Each one asks for an ad, shows a wait message,
 * then calls the matching show method five seconds later through Invoke by name, giving the
 * network time to load.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class TestAds : MonoBehaviour
{
	
	[SerializeField]
	private Text txtInfo;

	// Use this for initialization
	void Start ()
	{
		// Ads already ran Inits in its own Awake, so this repeats it: Unity Ads skips a second
		// init, but AdMob and Chartboost requests are sent again.
		Ads.instance.Inits ();
	}
		
	public void bt_ShowAds_clicked ()
	{
		Ads.instance.RequestRadomAds ();
		SetInfo ("Wait for 5s");
		// The string must match a method name on this component, so renaming ShowAds would quietly
		// stop the delayed call.
		Invoke ("ShowAds", 5.0f);
	}

	public void ShowAds ()
	{		
		Ads.instance.ShowRandomAds ();
	}

	public void bt_ShowAdmob_clicked ()
	{
		Ads.instance.RequestAds (Ads.AdsType.Admob);
		SetInfo ("Wait for 5s");
		Invoke ("ShowAdmob", 5.0f);
	}

	public void bt_UnityAds_clicked ()
	{
		Ads.instance.RequestAds ();
		SetInfo ("Wait for 5s");
		Invoke ("ShowUnityAds", 5.0f);
	}

	public void bt_ChartBoostAds_clicked ()
	{
		Ads.instance.RequestAds (Ads.AdsType.Chartboost);
		SetInfo ("Wait for 5s");
		Invoke ("ShowChartBoost", 5.0f);
	}

	public void bt_ShowVungleAds_clicked ()
	{
		Ads.instance.RequestAds (Ads.AdsType.Vungle);
		SetInfo ("Wait for 5s");
		Invoke ("ShowVungle", 5.0f);
	}

	public void ShowAdmob ()
	{		
		Ads.instance.ShowAds (Ads.AdsType.Admob);
	}

	public void ShowUnityAds ()
	{		
		Ads.instance.ShowAds (Ads.AdsType.Unity);
	}

	public void ShowChartBoost ()
	{		
		// ShowAds sends Chartboost to the AdMob path, so this shows a loaded AdMob interstitial,
		// not the Chartboost ad cached by the button.
		Ads.instance.ShowAds (Ads.AdsType.Chartboost);
	}

	public void ShowVungle ()
	{		
		Ads.instance.ShowAds (Ads.AdsType.Vungle);
	}

	public void bt_TestChartBoost_clicked ()
	{
		SceneManager.LoadScene ("ChartboostExample");
	}

	public void bt_MoreApps_clicked ()
	{
		Ads.instance.CacheMoreApps ();
		SetInfo ("Wait for 5s");
		Invoke ("ShowMoreApps", 5.0f);
	}


    public void btGetReward_clicked()
    {
        // This callback replaces the handler Ads uses by default. If the rewarded zone isn't
        // ready, nothing is shown and the info text stays the same.
        Ads.instance.ShowRewardedAd(HandleShowResult);
    }
		

	public void ShowMoreApps ()
	{		
		Ads.instance.ShowMoreApps ();
	}

    private void HandleShowResult(ShowResult result)
    {
        switch (result)
        {
            case ShowResult.Finished:
                Debug.Log("The ad was successfully shown.");
                SetInfo("The ad was successfully shown." + result);
                break;
            case ShowResult.Skipped:
                Debug.Log("The ad was skipped before reaching the end.");
                SetInfo("The ad was skipped before reaching the end." + result);
                break;
            case ShowResult.Failed:
                Debug.LogError("The ad failed to be shown.");
                SetInfo("The ad failed to be shown." + result);
                break;
        }
    }

	void SetInfo(string info)
	{
		txtInfo.text = info;
	}

}
