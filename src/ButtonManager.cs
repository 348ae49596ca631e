using UnityEngine;
using UnityEngine.UI;

public class ButtonManager : MonoBehaviour {

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}

	public void ExitGame(){
		Application.Quit ();
	}

	/// <summary>
	/// Scene names are matched exactly, so the mixed case here has to match the names in the build
	/// settings.
	/// </summary>
	public void StartLevel1(){
		Application.LoadLevel ("Level1");
	}

	public void StartLevel2(){
		Application.LoadLevel ("level2");
	}

	public void StartLevel3(){
		Application.LoadLevel ("Level3");
	}
	public void StartLevel4(){
		Application.LoadLevel ("level4");
	}

}
