using UnityEngine;
using DG.Tweening;

public class ElriDexHelper : MonoBehaviour
{

    public static ElriDexHelper instance = null;

    [SerializeField]
    private string androidDefaultMoreGames;
    [SerializeField]
	private string androidLikeUs;
	[SerializeField]
	private string androidDefaulRateUs;
	[SerializeField]
	private string appStoreRateUs;
    [SerializeField]
    private string appStoreLikeUs;

    void Awake ()
	{
		if (instance == null) {
			instance = this;
			DontDestroyOnLoad (gameObject);			
		} else if (instance != this) {
			Destroy (gameObject);
		}

        // This also runs in a duplicate that was just marked for destruction, which is harmless
        // because it sets the same value.
        Application.targetFrameRate = 60;
    }

    // Use this for initialization
    void Start()
    {

    }

    #region Events Trigger
    public void MoreGames()
    {
        Debug.Log("More Games");
        Ads.instance.ShowMoreApps();
    }
   

    /// <summary>
    /// The App Store links on iOS, the Android links elsewhere.
    /// </summary>
    public void Rate()
    {
        #if UNITY_IPHONE
        Application.OpenURL(appStoreRateUs);
        #else
        Application.OpenURL(androidDefaulRateUs);
        #endif
    }


    public void Like()
    {
        #if UNITY_IPHONE
        Application.OpenURL(appStoreLikeUs);
        #else
        Application.OpenURL(androidLikeUs);
        #endif
    }

	public void CrossPromotion ()
	{
		Ads.instance.CheckForCrossPromotionAds ();
	}
    #endregion

}
