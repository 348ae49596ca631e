using UnityEngine;
using UnityEngine.UI;

public class ScoreManager : MonoBehaviour {
	public static int score;
	private static GameObject[] coins;
	public static int maxScore;
	private Text text;

	// Use this for initialization
	void Start () {
		coins = GameObject.FindGameObjectsWithTag ("coin");
		text = GetComponent<Text>();
		// maxScore is the number of active coins at load; ScoringScript opens the exit when the
		// score equals it.
		maxScore = coins.Length;
		score = 0;
	}

	// Update is called once per frame
	void Update () {
		text.text = "Münzen: " + score + " / " + maxScore;
	}
}
