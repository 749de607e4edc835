/*
 * Runs the game-over screen. ShowBest writes the best score and picks a random bag and bow image.
 * The play button fires an arrow tween into a target before handing back to bowAndArrow's menu.
 * The other buttons pass straight through to ElriDexHelper.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using DG.Tweening;

public class WinGameOver : MonoBehaviour
{

    public static WinGameOver Instance = null;

    [SerializeField]
    private Text txtBest;

    [SerializeField]
    private GameObject bag;
    [SerializeField]
    private GameObject bow;

    [SerializeField]
    private Sprite[] bags;
    [SerializeField]
    private Sprite[] bows;

    [SerializeField]
    private GameObject arrow;
    [SerializeField]
    private GameObject arrowHead;
    [SerializeField]
    private Transform target;


    void Awake ()
    {
        Instance = this;
    }

	void Start ()
    {	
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
    public void btPlay_clicked()
    {
        ShowArrow();
    }
    public void ShowBest(int best)
    {
        txtBest.text = "Best : " + best;

        bag.GetComponent<Image>().sprite = bags[Random.Range(0, bags.Length)];
        bow.GetComponent<Image>().sprite = bows[Random.Range(0, bows.Length)];
    }
    public void Show()
    {

    }
    void ShowArrow()
    {
        // Integer ranges with exclusive maxima put the arrow's local start at x -500 to 499 and y
        // -600 to -401.
        float x = Random.Range(-500, 500);
        float y = Random.Range(-600, -400);
        arrow.SetActive(true);
        arrowHead.SetActive(true);
        arrow.transform.localPosition = new Vector3(x, y, 0);
        Vector2 dir = target.position - arrow.transform.position;
        // Vector2.Angle is unsigned, giving 0 to 180 degrees from the right axis.
        float angle = Vector2.Angle(dir, Vector2.right);
        AudioManager.Instance.PlayShoot();
        arrow.transform.rotation = Quaternion.Euler(0, 0, angle);
        Tweener t = arrow.transform.DOMove(target.position, 0.3f)
               .SetEase(Ease.Linear);

        t.OnComplete(() => {
            arrowHead.SetActive(false);
            AudioManager.Instance.PlayHit();
            // Invoke looks DelayShow up by name, so renaming that method stops the screen from
            // closing.
            Invoke("DelayShow", 0.5f);
        });
    }
    void DelayShow()
    {
        bowAndArrow.Instance.showMenu();
        // Hides this screen and the arrow after the menu is shown.
        gameObject.SetActive(false);
        arrow.SetActive(false);
    }
}
