/*
 * Mode-selection screen. Each mode button stores its mode on the persistent GameManager, shows the
 * loading panel and loads the Game scene. The stored mode survives the load because GameManager is
 * kept across scenes. The RobinHood and Hunter buttons stay hidden while GameManager reports the
 * first bird unsaved. Home returns to the Main scene.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;


public class WinPlayMode : MonoBehaviour {
    [SerializeField]
    GameObject loadingWin;
    [SerializeField]
    private Button btRobinHood;
    [SerializeField]
    private Button btHunter;
    void Start()
    {
        loadingWin.SetActive(false);
        Ads.instance.ShowBanner(false);
        // FirstBird stays true until SaveFirstBird writes the "bird" preference. After that, both
        // bonus buttons appear the next time this screen starts.
        if (GameManager.Instance.FirstBird)
        {
            EnableBonusButtons(false);
        }
        else
        {
            EnableBonusButtons(true);
        }
    }
    public void EnableBonusButtons(bool enable)
    {
        btRobinHood.gameObject.SetActive(enable);
        btHunter.gameObject.SetActive(enable);
    }
    public void ShowLoading(bool show)
    {
        loadingWin.SetActive(show);
    }
    public void btFree_clicked()
    {
        GameManager.Instance.gameMode = GameManager.GameMode.Free;
        ShowLoading(true);
        SceneManager.LoadScene("Game");
    }
    public void btTime_clicked()
    {
        GameManager.Instance.gameMode = GameManager.GameMode.Time;
        ShowLoading(true);
        SceneManager.LoadScene("Game");
    }
    public void btEndless_clicked()
    {
        GameManager.Instance.gameMode = GameManager.GameMode.Endless;
        ShowLoading(true);
        SceneManager.LoadScene("Game");
    }

    public void btRobinHood_clicked()
    {
        GameManager.Instance.gameMode = GameManager.GameMode.RobinHood;
        ShowLoading(true);
        SceneManager.LoadScene("Game");
    }
    public void btHunter_clicked()
    {
        GameManager.Instance.gameMode = GameManager.GameMode.Hunter;
        ShowLoading(true);
        SceneManager.LoadScene("Game");
    }

    public void btHome_clicked()
    {
        SceneManager.LoadScene("Main");
    }
}
