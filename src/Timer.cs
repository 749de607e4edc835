/*
 * Counts elapsed whole seconds up to maxTimes and pushes the remaining seconds to WinGame each
 * tick, then ends the game and hides itself. StopTimer halts it without calling GameOver.
 */
using System.Collections;
using UnityEngine;

public class Timer : MonoBehaviour {

    int time;
    bool playing;
    Coroutine c;
    [SerializeField]
    private int maxTimes = 10;
    void Start () {
		
	}
    public void StartTimer()
    {
        playing = true;
       c= StartCoroutine(Count());
    }

    public void StopTimer()
    {
        playing = false;
        if (c!=null)
        {
            StopCoroutine(c);

        }
    }

    public void AddTime(int dt)
    {
        // Lowering elapsed time adds remaining time, clamped at zero: with maxTimes 10 and time 8,
        // AddTime(5) leaves 3, so 7 seconds remain.
        time -= dt;
        if (time<0)
        {
            time = 0;
        }
    }

    IEnumerator Count()
    {

        time = 0;
        while (playing &&time<maxTimes)
        {
            time++;
            WinGame.Instance.SetTxtTime(maxTimes-time);
            yield return new WaitForSeconds(1);
        }
        bowAndArrow.Instance.GameOver();
        gameObject.SetActive(false);
    }
   
}
