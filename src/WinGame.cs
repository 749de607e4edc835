/*
 * Controls the game-screen HUD. One of four mode panels is shown at a time, the time text shows
 * seconds left as Timer ticks, and rows of toggles mark counts reached in the endless and bonus
 * modes. Restart clears every toggle and puts the time text back to 60. The static Instance is the
 * last copy to wake.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class WinGame : MonoBehaviour {

    public static WinGame Instance = null;

    public GameObject Free;
    public GameObject Time;
    public GameObject Endless;
    public GameObject Bonus;
    [SerializeField]
    private Toggle[] tEndless;
    [SerializeField]
    Text txtTime;
    [SerializeField]
    Toggle[] tBonus;
	void Awake ()
    {
        Instance = this;
    }
    void Start ()
    {
        txtTime.text = "60";
    }

    public void btBack_clicked()
    {
        // Leaves the HUD for the mode-selection scene.
        SceneManager.LoadScene("GameMode");
    }
    public void ShowFree()
    {
        Free.SetActive(true);
        Time.SetActive(false);
        Endless.SetActive(false);
        Bonus.SetActive(false);
    }
    public void ShowTime()
    {
        Free.SetActive(false);
        Time.SetActive(true);
        Endless.SetActive(false);
        Bonus.SetActive(false);
    }
    public void ShowEndless()
    {
        Free.SetActive(false);
        Time.SetActive(false);
        Endless.SetActive(true);
        Bonus.SetActive(false);
    }
    public void ShowBonus()
    {
        Free.SetActive(false);
        Time.SetActive(false);
        Endless.SetActive(false);
        Bonus.SetActive(true);
    }

    public void SetTxtTime(int time)
    {
        txtTime.text = time.ToString();
    }

    public void SetEndlessCound(int count)
    {
        // Out-of-range counts, including negative ones, are ignored. A count of 2 turns on the
        // third toggle and leaves the earlier toggles as they are.
        if (count > -1 && count < tEndless.Length)
        {
            tEndless[count].isOn = true;
        }
    }
    public void SetBonusCound(int count)
    {
        if (count > -1 && count < tBonus.Length)
        {
            tBonus[count].isOn = true;
        }
    }
    public void Restart()
    {
        
        foreach (var t in tEndless)
        {
            t.isOn = false;
        }
        txtTime.text = "60";

        foreach (var t in tBonus)
        {
            t.isOn = false;
        }

    }
}
