/*
 * Shows and hides the map and its camera light together through the static ShowMap, which the
 * player calls with the M key. Each opening takes 5 health, and closing takes none.
 */
using UnityEngine;

public class MapScript : MonoBehaviour {
	private  static GameObject map;
	private static bool active = false;
	private  static GameObject mapCamLight;
	private void Start () {
		map = GameObject.FindGameObjectWithTag("Map");
		mapCamLight = GameObject.FindGameObjectWithTag("MapCamLight");

		// Both start hidden: each level starts with the map closed.
		active = false;
		map.SetActive (active);
		mapCamLight.SetActive (active);
	}
	void Update () {
		}
	public static void ShowMap(){
		active = !active;
		map.SetActive (active);
		if(active) { 
			PlayerInteraction.decreaseHealth (5);
		}

		mapCamLight.SetActive (active);
	}
}
