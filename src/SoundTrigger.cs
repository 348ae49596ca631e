using UnityEngine;

public class SoundTrigger : MonoBehaviour {

	private AudioSource sound;

	// Use this for initialization
	void Start () {
		sound = GetComponent<AudioSource> ();
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Rise when triggered and plays sound.
	/// </summary>
	/// <param name="other">Player.</param>
	void OnTriggerEnter(Collider other){
		if (other.gameObject.CompareTag ("Player")) {
			// The sound plays on entry. On exit the AudioSource is disabled, so later entries stay
			// silent.
			sound.Play ();
		}
	}

	/// <summary>
	/// Stop playing sound.
	/// </summary>
	/// <param name="other">Other.</param>
	void OnTriggerExit(Collider other){
		if (other.gameObject.CompareTag ("Player")) {
			sound.enabled=false;
		}
	}
}
