using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Enemy script, used for movement and attack and information exchange
/// </summary>
public class EnemyScript : MonoBehaviour {

	// NavMeshAgents are good at pathfinding.
	private NavMeshAgent agent;
	/// <summary>
	/// Set in Start to the player when targetPlayer is on, otherwise to a random waypoint; Update
	/// follows it every frame.
	/// </summary>
	public GameObject target;
	public bool targetPlayer;
	public GameObject[] waypoints;
	private GameObject[] wpCopy;
	private int index;
	private float distance;


	void Start () {
		agent = GetComponent<NavMeshAgent> ();
		if (targetPlayer) {
			target = GameObject.FindGameObjectWithTag ("Player");
		} else if(waypoints.Length!=0){
			Shuffle ();
		}
	}

	void Update () {
		if (agent != null) {
			// The destination is set again each frame, so a moving player is tracked.
			agent.SetDestination (target.transform.position);
		} else {
			agent= GetComponent<NavMeshAgent> ();
		}

	}

	/// <summary>
	/// Shuffles the Waypoints.
	/// </summary>
	void Shuffle(){
		// The int overload excludes the upper bound, so the index is 0 to Length-1. The same
		// waypoint can be picked twice in a row.
		index = Random.Range (0, waypoints.Length);
		target = waypoints [index];
	}


	/// <summary>
	/// Rises the trigger enter event.
	/// </summary>
	/// <param name="other">Other.</param>
	void OnTriggerEnter(Collider other){
		if (other.gameObject.CompareTag("Waypoint")) {
			Shuffle ();
			agent.SetDestination (target.transform.position);
		}
	}
}
