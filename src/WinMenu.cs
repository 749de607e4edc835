/*
 * Fades a menu panel in or out through its CanvasGroup alpha over about one second, and shows or
 * hides a line of bonus text. Show and ShowBonusInfo behave the same, each starting a fade
 * coroutine.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class WinMenu : MonoBehaviour {

    public static WinMenu Instance = null;
    [SerializeField]
    CanvasGroup canvasGroup;
    [SerializeField]
    Text txtBonus;

    void Awake ()
    {

        Instance = this;
	}
	void Start ()
    {

    }

    public void SetBonusInfo(string info,bool show=false)
    {
        if (show)
        {
            txtBonus.gameObject.SetActive(true);
            txtBonus.text = info;
        }
        else
        {
             // The info string is ignored when hidden, and the default leaves the text off.
             txtBonus.gameObject.SetActive(false);
        }
    }
    public void Show(bool show)
    {
        if (show)
        {
            StartCoroutine(_ShowOn());
        }
        else
        {
            StartCoroutine(_ShowOff());

        }

    }
    public void ShowBonusInfo(bool show)
    {
        if (show)
        {
            StartCoroutine(_ShowOn());
        }
        else
        {

            StartCoroutine(_ShowOff());
        }

    }
    IEnumerator _ShowOn()
    {
        gameObject.SetActive(true);
        float time = 0;
        canvasGroup.alpha = 0;
        while (time < 1)
        {
            time += Time.deltaTime;

            canvasGroup.alpha = time;
            yield return null;
        }
        // The last frame can push time past 1, so alpha is set to exactly 1.
        canvasGroup.alpha = 1;
     
    }

    IEnumerator _ShowOff()
    {
        // The object stays active after fading out; only its alpha reaches 0.
        gameObject.SetActive(true);
        float time = 1;
        canvasGroup.alpha = 1;
        while (time > 0)
        {
            time -= Time.deltaTime;

            canvasGroup.alpha = time;
            yield return null;
        }
        canvasGroup.alpha = 0;
    }
}
