using UnityEngine;

/// <summary>
/// This script is used to control the health and actions of the player
/// </summary>
public class PlayerInteraction : MonoBehaviour {

	public static int health = 100;
	public static int currenthealth;
	private int damage = 10;
	private bool attackable = true;
	private Vector3 respawnPos;

	void Start () {
		Cursor.visible = false;
		currenthealth = health;
		respawnPos = transform.position;
	}

	public static void decreaseHealth(int h){
		// Amounts larger than the remaining health are ignored instead of clamped, so health never
		// goes below zero here.
		if (h > 0 && h <= currenthealth) {
			currenthealth -= h;
		}
	}

	void Update () {
		// && binds tighter than ||, so running out of time only counts in levels with a timer.
		if (currenthealth <= 0 || TimeManager.time == 0 && TimeManager.hasTimer) {
			transform.position= respawnPos ;
			currenthealth = health;
			// The respawn restores the coins, the stone trap, the score and the time together, so the
			// counter and the coins stay consistent.
			ScoringScript.activateCoins ();
			StoneScript.ResetAnimation ();
			ScoreManager.score = 0;
			TimeManager.resetTime ();
		}
		if (Input.GetKeyUp(KeyCode.Escape)) {
			// Leaving a paused level unpauses it, so the menu and the next level run.
			if (TimeManager.pause) {
				TimeManager.Pause ();
			}
			Application.LoadLevel ("Menü");
		} else if (Input.GetKeyUp (KeyCode.P)) {
			TimeManager.Pause ();
		} else if (Input.GetKeyUp (KeyCode.M)) {
			MapScript.ShowMap ();
		}
	}

	/// <summary>
	/// Rises the trigger enter event.
	/// </summary>
	/// <param name="other">Other.</param>
	void OnTriggerEnter (Collider other)
	{
		if (other.gameObject.CompareTag ("Enemy")) {
			// attackable lets one enemy contact deal only 10 damage until the player leaves its
			// trigger.
			if (attackable && currenthealth > 0  ) {
				currenthealth -= damage;
				attackable = false;
			}
		} else if (other.gameObject.CompareTag ("Stone") || other.gameObject.CompareTag ("Spike") || other.gameObject.CompareTag ("Axt") || (other.gameObject.CompareTag ("Fire") && FireScript.burn)) 
		{
			// Hazards are fatal: the next Update respawns the player.
			currenthealth = 0;
		}
	}
	void OnTriggerExit(Collider other){
		if (other.gameObject.CompareTag ("Enemy")) {
			attackable = true;
		}
	}

}
