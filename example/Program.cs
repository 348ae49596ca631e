// Does the Unity player's part, since no scene files ship: it builds each scene's objects in code,
// sends the scripts their Start, Update and trigger messages, and turns typed lines into key
// presses, contacts and waits. It runs on the plain engine stand-in in stubs/UnityEngine.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

public static class Program {
	const string Usage = "usage: click StartLevel1..4|ExitGame | key Escape|P|M | enter|leave NAME [BY] | wait SECONDS\n";
	static string scene;

	public static void Main () {
		Console.Write (Begin ());
		string line;
		while (!Application.quitting && (line = Console.ReadLine ()) != null) {
			Console.Write (Do (line));
		}
	}

	/// <summary>
	/// Loads "Menü" afresh and returns its first screen.
	/// </summary>
	public static string Begin () {
		Application.quitting = false;
		scene = null;
		Application.LoadLevel ("Menü");
		Frame ();
		return Screen ();
	}

	/// <summary>
	/// Carries out one typed command, runs one frame and returns the screen.
	/// </summary>
	public static string Do (string line) {
		string[] words = line.Split (' ', StringSplitOptions.RemoveEmptyEntries);
		string name = words.Length > 1 ? words [1] : "";
		GameObject one = GameObject.Find (name), by = GameObject.Find (words.Length > 2 ? words [2] : "Player");
		GameObject menu = GameObject.Find ("Menü");
		MethodInfo button = typeof (ButtonManager).GetMethod (name, BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly);
		switch (words.Length == 0 ? "" : words [0]) {
		case "click" when menu != null && button != null:
			button.Invoke (menu.GetComponent<ButtonManager> (), null);
			break;
		case "key" when Enum.TryParse (name, out KeyCode key):
			Input.released = key;
			break;
		case "enter" or "leave" when one != null && by != null && words.Length < 4:
			Collider a = one.GetComponent<Collider> (), b = by.GetComponent<Collider> ();
			if (!a.isTrigger && !b.isTrigger) {
				return name + " is solid\n";
			}
			string message = words [0] == "enter" ? "OnTriggerEnter" : "OnTriggerExit";
			one.SendMessage (message, b);
			by.SendMessage (message, a);
			break;
		case "wait" when double.TryParse (name, NumberStyles.Float, CultureInfo.InvariantCulture, out double seconds) && seconds >= 0:
			System.Threading.Thread.Sleep (TimeSpan.FromSeconds (seconds));
			break;
		default:
			return Usage;
		}
		Frame ();
		return Screen ();
	}

	/// <summary>
	/// Builds a newly loaded scene and sends its objects "Start", then sends "Update"; a scene loaded
	/// during the frame gets the next one at once.
	/// </summary>
	static void Frame () {
		if (scene != Application.loadedLevelName) {
			scene = Application.loadedLevelName;
			Build ();
			Send ("Start");
		}
		Send ("Update");
		Input.released = null;
		if (scene != Application.loadedLevelName) {
			Frame ();
		}
	}

	static void Send (string message) {
		foreach (GameObject o in GameObject.scene.ToArray ()) {
			if (o.activeSelf) {
				o.SendMessage (message);
			}
		}
	}

	/// <summary>
	/// The menu, and one plain layout for every level.
	/// </summary>
	static void Build () {
		if (scene == "Menü") {
			Thing ("Menü").AddComponent<ButtonManager> ().gameObject.AddComponent<menüScripts> ();
			return;
		}
		GameObject player = Thing ("Player", "Player", false);
		player.AddComponent<PlayerInteraction> ();
		player.AddComponent<MapScript> ();
		Thing ("Health").AddComponent<Text> ().gameObject.AddComponent<HealthManager> ();
		Thing ("Score").AddComponent<Text> ().gameObject.AddComponent<ScoreManager> ();
		Thing ("Time").AddComponent<Text> ().gameObject.AddComponent<TimeManager> ();
		for (int i = 1; i <= 3; i++) {
			Thing ("Coin" + i, "coin").AddComponent<ScoringScript> ();
		}
		Thing ("Exit", "Exit", false).AddComponent<exitScript> ();
		Thing ("Enemy", "Enemy").AddComponent<NavMeshAgent> ().gameObject.AddComponent<EnemyScript> ().targetPlayer = true;
		Thing ("Patrol", "Enemy").AddComponent<NavMeshAgent> ().gameObject.AddComponent<EnemyScript> ().waypoints = new[] { Thing ("Waypoint1", "Waypoint"), Thing ("Waypoint2", "Waypoint") };
		Thing ("Fire", "Fire").AddComponent<ParticleSystem> ().gameObject.AddComponent<FireScript> ();
		Thing ("FireLight", "FireLight");
		Thing ("Map", "Map");
		Thing ("MapCamLight", "MapCamLight");
		Thing ("Stone", "Stone").AddComponent<Animator> ().enabled = false;
		Thing ("StoneZone").AddComponent<StoneScript> ();
		Thing ("Spike", "Spike");
		Thing ("Axt", "Axt");
		Thing ("SoundZone").AddComponent<AudioSource> ().gameObject.AddComponent<SoundTrigger> ();
	}

	/// <summary>
	/// An object at a place of its own, with a box collider.
	/// </summary>
	static GameObject Thing (string name, string tag = "Untagged", bool trigger = true) {
		GameObject o = new GameObject (name) { tag = tag };
		o.transform.position = new Vector3 (GameObject.scene.Count, 0, 0);
		o.AddComponent<BoxCollider> ().isTrigger = trigger;
		return o;
	}

	/// <summary>
	/// The scene's name and each active Text, then what else a player would see.
	/// </summary>
	public static string Screen () {
		StringBuilder s = new StringBuilder ("[" + scene + "]\n");
		foreach (GameObject o in GameObject.scene.Where (o => o.activeSelf)) {
			foreach (Text t in o.GetComponents<Text> ().Where (t => !string.IsNullOrEmpty (t.text))) {
				s.Append (t.text + "\n");
			}
			NavMeshAgent agent = o.GetComponent<NavMeshAgent> ();
			if (agent != null) {
				s.Append (o.name + " heads for " + GameObject.scene.Find (p => p.transform.position == agent.destination)?.name + "\n");
			}
		}
		GameObject fire = Any ("Fire");
		if (fire != null) {
			s.Append (fire.GetComponent<ParticleSystem> ().isPlaying ? "fire burning" : "fire out");
			s.Append (Any ("FireLight").activeSelf ? ", light on" : ", light off");
			s.Append (Any ("Map").activeSelf ? ", map shown" : ", map hidden");
			s.Append (Any ("Stone").GetComponent<Animator> ().enabled ? ", stone falling" : ", stone still");
			s.Append (Any ("SoundZone").GetComponent<AudioSource> ().isPlaying ? ", sound playing\n" : ", sound silent\n");
		}
		s.Append (Cursor.visible ? "cursor shown" : "cursor hidden");
		return s.Append (", time scale " + Time.timeScale + "\n").ToString ();
	}

	static GameObject Any (string name) {
		return GameObject.scene.Find (o => o.name == name);
	}
}
