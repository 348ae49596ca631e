/*
 * Switches every fire particle system and fire light on and off in three-second phases. A
 * one-second system timer's handler flips play, and Update applies that flag each frame. Update
 * also publishes it as the static burn, which the player's collision code reads.
 */
using UnityEngine;
using System.Timers;

public class FireScript : MonoBehaviour {

	private int time;
	private int duration = 3;
	public static bool burn;
	private bool play= true;
	private GameObject[] fire;
	private ParticleSystem particles;
	private System.Timers.Timer aTimer = new System.Timers.Timer(1000); // Sekunden in Millisekunden
	public static int fireCount = 1;
	private GameObject[] light;
	private BoxCollider collider;

	void Start () {
		aTimer.Elapsed += new System.Timers.ElapsedEventHandler (OnTimedEvent);

		fire = GameObject.FindGameObjectsWithTag ("Fire");
		light = GameObject.FindGameObjectsWithTag ("FireLight");


		aTimer.Start ();
	}
	void OnDestroy () {
		aTimer.Dispose ();
	}
	void Update () {
		foreach (GameObject er in fire) {
			particles = er.GetComponent<ParticleSystem> ();

			if (play) {
				particles.Pause ();
				particles.Clear ();
				burn = false;
			} else {
				particles.Play ();
				burn = true;
			}
		}
		foreach (GameObject o in light) {
			if (play) {
				o.SetActive (false);
			} else {
				o.SetActive (true);
			}	
		}

	}
	public void OnTimedEvent (System.Object source, ElapsedEventArgs e) {
		time++;
		// With duration 3, play flips when time reaches 3, 6, 9 and so on. The fire therefore
		// stays out for the first three seconds, then burns for three, and keeps alternating.
		if (time % duration == 0) {
			play = !play;
		}
	}

}
