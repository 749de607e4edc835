/*
 * Keeps one GameManager across scene loads and destroys later copies. It carries the chosen game
 * mode and whether the first bird is still unsaved.
 */
using UnityEngine;

public class GameManager : MonoBehaviour
{
    public enum GameMode
    {
        Free,
        Time,
        Endless,
        RobinHood,
        Hunter
    }

    public GameMode gameMode;

    public static GameManager Instance=null;
    bool firstBird=true;
    public bool FirstBird
    {
        get
        {
            return firstBird;
        }
    }

	void Awake ()
    {
	    if (Instance==null)
        {
            Instance = this;
            DontDestroyOnLoad(gameObject);
        }
        else if(Instance!=this)
        {
            Destroy(gameObject);
        }
        // A missing or zero "bird" preference means true. SaveFirstBird writes 1 once, and
        // WinPlayMode reads the result to show its bonus buttons.
        if (PlayerPrefs.GetInt("bird",0)==0)
        {
            firstBird = true;
        }
        else
        {
            firstBird = false;
        }

    }
	
	void Start ()
    {

    }
	
    public void SaveFirstBird()
    {
        if (firstBird)
        {
            firstBird = false;
            PlayerPrefs.SetInt("bird",1);
        }
    }
}
