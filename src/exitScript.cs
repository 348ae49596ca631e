using UnityEngine;

public class exitScript : MonoBehaviour {

	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnTriggerEnter(Collider other){
		Debug.Log("Kollision");
		if (other.gameObject.CompareTag ("Player")) {
			// Counts cleared levels for the menu.
			menüScripts.level++;
			Application.LoadLevel ("Menü");
		}
	}
}
