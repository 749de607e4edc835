/*
 * Shows a splash panel as soon as the scene wakes, and on request keeps it up for a set time,
 * fades it out and runs an optional callback; it also toggles a loading panel.
 */
using UnityEngine;
using System.Collections;

public class ElriDexGUIManager : MonoBehaviour
{
	public static ElriDexGUIManager Instance = null;

	[SerializeField] private CanvasGroup splashWin;
	[SerializeField] private GameObject loadingWin;

	public delegate void SplashWinDel();

	void Awake ()
	{
		Instance = this;

		if (splashWin != null)
			splashWin.gameObject.SetActive (true);
		
		if (loadingWin != null)
			loadingWin.gameObject.SetActive (false);

	}

	// Use this for initialization
	void Start ()
	{
	}

	public void ShowSplashWin (float time = 2.0f, SplashWinDel callback = null)
	{
		StartCoroutine (_ShowSplashWin (time, callback));
	}

	/// <summary>
	/// The fade lasts about one second because alpha follows the time left: 0.25 s into the fade,
	/// alpha is 0.75. The callback runs only when the splash panel is assigned.
	/// </summary>
	IEnumerator _ShowSplashWin (float t, SplashWinDel callback)
	{
		if (splashWin != null) {
			splashWin.gameObject.SetActive (true);
			yield return new WaitForSeconds (t);
			float time = 1.0f;
			splashWin.alpha = 1.0f;
			while (time > 0.0f) {				
				time -= Time.deltaTime;
				splashWin.alpha = time;
				yield return null;
			}
			splashWin.gameObject.SetActive (false);

			if (callback != null) callback ();

		}
	}

	public void ShowLoadingWin (bool show)
	{
		if (show) {
			loadingWin.gameObject.SetActive (true);
		} else {
			loadingWin.gameObject.SetActive (false);
		}
	}

}
