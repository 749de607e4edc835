/*
 * Shows the score as text; the static Instance lets other code reach the last copy to wake.
 */
using UnityEngine;
using UnityEngine.UI;

public class WinScore : MonoBehaviour {

    [SerializeField]
    private Text txtScore;

    public static WinScore Instance = null;


    void Awake() {

        Instance = this;
    }
    void Start () {
		
	}
    public void ShowScore(int score)
    {
        txtScore.text = score.ToString();
    }
}
