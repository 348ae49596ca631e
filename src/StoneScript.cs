using UnityEngine;

public class StoneScript : MonoBehaviour {
	private static GameObject stone;
	private static Animator anim;

	// Use this for initialization
	void Start () {
		// Static fields hold the first object tagged Stone, so every StoneScript instance drives
		// that one animator.
		stone = GameObject.FindGameObjectWithTag ("Stone");
		anim = stone.GetComponent<Animator> ();
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public static void ResetAnimation(){
		if (anim != null) {
			anim.enabled = false;
		}
	}

	/// <summary>
	/// Plays animation when player enters area of trigger.
	/// </summary>
	/// <param name="other">Player.</param>
	void OnTriggerEnter(Collider other){
		// The enabled check makes the stone fall once until ResetAnimation turns the animator off.
		if (other.gameObject.CompareTag ("Player") && !anim.enabled) {
			anim.enabled = true;
			anim.Play (string.Empty);
		}
	}
}
