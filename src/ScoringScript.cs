/*
 * Records each coin the player touches, hides it, adds its value to the score and adds 10 seconds
 * to the clock. Once the score reaches the coin total, it opens the exit. On respawn,
 * activateCoins shows the recorded coins again and starts a new, empty record.
 */
using UnityEngine;

public class ScoringScript : MonoBehaviour {

	private static GameObject[] collectedCoins;

	public int scoreValue = 1;
	private static int coinIndex;
	// Use this for initialization
	void Start () {
		collectedCoins = new GameObject[GameObject.FindGameObjectsWithTag ("coin").Length];
		coinIndex = 0;
	}

	// Update is called once per frame
	void Update () {
	}

	public static void activateCoins(){
		for (int i = 0; i < collectedCoins.Length; i++) {
			if (collectedCoins [i] != null) {
				collectedCoins [i].SetActive (true);
			}
		}
		// The count is taken after the coins are reactivated, so the tag search finds every coin
		// and the array gets one slot per coin.
		collectedCoins = new GameObject[GameObject.FindGameObjectsWithTag ("coin").Length];
		coinIndex = 0;
	}

	void OnTriggerEnter(Collider other){
		if (other.gameObject.CompareTag ("Player")) {
			collectedCoins [coinIndex++] = this.gameObject;
			this.gameObject.SetActive (false);
			ScoreManager.score += scoreValue;
			// Each coin adds 10 seconds; the clock's timer thread changes time too.
			System.Threading.Interlocked.Add (ref TimeManager.time, 10);
			if (ScoreManager.score == ScoreManager.maxScore) {
				GameObject exit = GameObject.FindGameObjectWithTag ("Exit");
				BoxCollider exitCollider = exit.GetComponent<BoxCollider> ();
				exitCollider.isTrigger = true;
			}
		}
	}
}
