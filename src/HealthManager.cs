using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// This script is used to communicate the health of the player to the GUI
/// </summary>
public class HealthManager : MonoBehaviour {

	Text healthText;


	void Start () {

		// Only Text components on this same GameObject are searched, and the component's name is
		// its GameObject's name.
		foreach (var text in GetComponents<Text>()) {
			if (text.name == "Health") {
				healthText = text;
			}
		}

	}
	void Update () {
		healthText.text = "Energie: " + PlayerInteraction.currenthealth;
	}
}
