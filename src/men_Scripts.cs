using UnityEngine;



public class menüScripts : MonoBehaviour {
	public static int level =1;

	// Use this for initialization
	void Start () {
		// The cursor is hidden in levels by PlayerInteraction and shown again in the menu.
		Cursor.visible = true;
	}
	
	// Update is called once per frame
	void Update () {
	
	}


}
