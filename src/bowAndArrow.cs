using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;

/// <summary>
/// Controller of the Game scene: starts each round on a tap, shoots the arrow at the tapped point,
/// keeps the score and ends the game by the rules of the mode.
/// </summary>
public class bowAndArrow : MonoBehaviour
{
    public static bowAndArrow Instance = null;

    public GameManager.GameMode gameMode;

    [SerializeField]
    private Transform bow;
    [SerializeField]
    private GameObject arrow;
    [SerializeField]
    private Target target;
    [SerializeField]
    private Timer timer;
    [SerializeField]
    private Bird bird;
    [SerializeField]
    private RisingText risingText;
    [SerializeField]
    private GameObject winGameOver;

    List<Bird> birds = new List<Bird>();
    int score;
    int misses;
    int arrows;
    bool waiting;
    bool playing;
    bool flying;

    void Awake()
    {
        Instance = this;
    }

    void Start()
    {
        gameMode = GameManager.Instance.gameMode;
        switch (gameMode)
        {
            case GameManager.GameMode.Free:
                WinGame.Instance.ShowFree();
                break;
            case GameManager.GameMode.Time:
                WinGame.Instance.ShowTime();
                break;
            case GameManager.GameMode.Endless:
                WinGame.Instance.ShowEndless();
                break;
            default:
                WinGame.Instance.ShowBonus();
                break;
        }
        int count = gameMode == GameManager.GameMode.Hunter ? 3 : 1;
        for (int i = 0; i < count; i++)
        {
            birds.Add(Instantiate(bird));
        }
        showMenu();
    }

    /// <summary>
    /// A new round waits for the next tap.
    /// </summary>
    public void showMenu()
    {
        score = 0;
        misses = 0;
        arrows = 0;
        WinScore.Instance.ShowScore(score);
        WinGame.Instance.Restart();
        WinMenu.Instance.Show(true);
        WinMenu.Instance.SetBonusInfo("Hit a bird to unlock Robin Hood and Hunter", GameManager.Instance.FirstBird);
        waiting = true;
    }

    void Update()
    {
        if (!Input.GetMouseButtonDown(0))
        {
            return;
        }
        if (waiting)
        {
            StartRound();
        }
        else if (playing && !flying)
        {
            Shoot(Camera.main.ScreenToWorldPoint(Input.mousePosition));
        }
    }

    void StartRound()
    {
        waiting = false;
        playing = true;
        WinMenu.Instance.Show(false);
        if (gameMode == GameManager.GameMode.Time)
        {
            timer.gameObject.SetActive(true);
            timer.StartTimer();
        }
        else if (gameMode == GameManager.GameMode.RobinHood)
        {
            target.Move();
        }
        else if (gameMode == GameManager.GameMode.Hunter)
        {
            target.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// What the arrow hits is decided at the tap: a bird within 0.5, else the target within 1.
    /// </summary>
    void Shoot(Vector3 point)
    {
        point.z = 0;
        Bird hitBird = birds.Find(b => Vector2.Distance(b.transform.position, point) < 0.5f);
        float distance = Vector2.Distance(target.transform.position, point);
        bool hitTarget = hitBird == null && target.gameObject.activeSelf && distance < 1;

        arrow.transform.SetParent(null);
        arrow.SetActive(true);
        arrow.transform.position = bow.position;
        Vector2 dir = point - bow.position;
        float angle = Vector2.Angle(dir, Vector2.right);
        if (dir.y < 0)
        {
            angle = -angle;
        }
        arrow.transform.rotation = Quaternion.Euler(0, 0, angle);
        AudioManager.Instance.PlayShoot();
        flying = true;
        arrow.transform.DOMove(point, 0.3f)
            .SetEase(Ease.Linear)
            .OnComplete(() => Arrive(point, hitBird, hitTarget ? 10 - (int)(distance * 10) : 0));
    }

    void Arrive(Vector3 point, Bird hitBird, int points)
    {
        flying = false;
        if (!playing)
        {
            return;
        }
        if (hitBird != null)
        {
            hitBird.Die();
            arrow.transform.SetParent(hitBird.transform);
            GameManager.Instance.SaveFirstBird();
            points = gameMode == GameManager.GameMode.RobinHood ? 0 : 10;
            if (gameMode == GameManager.GameMode.Time)
            {
                timer.AddTime(5);
            }
            birds.Remove(hitBird);
            birds.Add(Instantiate(bird));
        }
        else if (points > 0)
        {
            AudioManager.Instance.PlayHit();
            arrow.transform.SetParent(target.transform);
        }
        else
        {
            arrow.SetActive(false);
            if (gameMode == GameManager.GameMode.Endless)
            {
                WinGame.Instance.SetEndlessCound(misses);
                misses++;
            }
        }

        if (points > 0)
        {
            score += points;
            WinScore.Instance.ShowScore(score);
            RisingText text = Instantiate(risingText);
            text.transform.position = point;
            text.setup(points, 2, 1);
        }

        if (gameMode == GameManager.GameMode.RobinHood || gameMode == GameManager.GameMode.Hunter)
        {
            WinGame.Instance.SetBonusCound(arrows);
            arrows++;
        }
        if (misses == 3 || arrows == 5)
        {
            GameOver();
        }
    }

    /// <summary>
    /// Stops the round, raises the mode's best score if beaten and shows the game-over window.
    /// </summary>
    public void GameOver()
    {
        playing = false;
        timer.StopTimer();
        target.Reset();
        string key = "best" + gameMode;
        int best = PlayerPrefs.GetInt(key, 0);
        if (score > best)
        {
            best = score;
            PlayerPrefs.SetInt(key, best);
        }
        winGameOver.SetActive(true);
        WinGameOver.Instance.ShowBest(best);
        Ads.instance.CheckForAds();
    }
}
