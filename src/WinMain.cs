/*
 * Runs the title screen. Start hides the arrow and loading panel, turns off the banner and fades a
 * splash overlay out after two seconds. Play fires an arrow tween at a target; half a second after
 * it hits, the loading panel appears and the mode-selection scene loads. The rate, like and
 * more-games buttons call ElriDexHelper directly.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using DG.Tweening;

public class WinMain : MonoBehaviour {

    [SerializeField]
    private GameObject arrow;
    [SerializeField]
    private GameObject arrowHead;
    [SerializeField]
    private Transform target;
    [SerializeField]
    private GameObject loadingWin;
    [SerializeField]
    private CanvasGroup splashWin;
	void Start ()
    {
        arrow.SetActive(false);
        ElriDexHelper.instance.CrossPromotion();
        loadingWin.SetActive(false);
        splashWin.gameObject.SetActive(true);
        StartCoroutine(_ShowSplashWin());

        Ads.instance.ShowBanner(false);
        
    }
    public void ShowLoading(bool show)
    {
        loadingWin.SetActive(show);
    }
    public IEnumerator _ShowSplashWin()
    {
        // The splash stays fully visible for 2 seconds. Then its alpha falls from 1 by each
        // frame's deltaTime and reaches 0 after about 1 second.
        yield return new WaitForSeconds(2);
        float time = 1f;
        splashWin.alpha = 1;
        while (time>0)
        {
            time -= Time.deltaTime;
            splashWin.alpha = time;
            yield return null;
        }
        splashWin.gameObject.SetActive(false);
    }

    public void btPlay_clicked()
    {
        ShowArrow();
    }

    void ShowArrow()
    {
        float x = Random.Range(-500, 500);
        float y = Random.Range(-600, -400);
        arrow.SetActive(true);
        arrow.transform.localPosition = new Vector3(x, y, 0);
        Vector2 dir = target.position - arrow.transform.position;
        float angle = Vector2.Angle(dir, Vector2.right);
        AudioManager.Instance.PlayShoot();
        arrow.transform.rotation = Quaternion.Euler(0, 0, angle);
        Tweener t = arrow.transform.DOMove(target.position, 0.3f)
               .SetEase(Ease.Linear);

        t.OnComplete(() => {
            arrowHead.SetActive(false);
            AudioManager.Instance.PlayHit();
            // Invoke finds DelayShow by name, so that method must keep its name.
            Invoke("DelayShow", 0.5f);
        });
    }
    void DelayShow()
    {
        // The loading panel is turned on before the scene load begins.
        ShowLoading(true);
        SceneManager.LoadScene("GameMode");
    }

    public void btRate_clicked()
    {
        ElriDexHelper.instance.Rate();
    }
    public void btLike_clicked()
    {
        ElriDexHelper.instance.Like();
    }
    public void btMoreGames_clicked()
    {
        ElriDexHelper.instance.MoreGames();
    }
}
