// A plain stand-in for the Unity engine, not the engine: only the members that the scripts in src/
// call, and what example/ needs to play the Unity player's part. No physics, rendering or path finding.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	public record struct Vector3 (float x, float y, float z);

	public enum KeyCode { Escape, M, P }

	public class Object {
		public virtual string name { get; set; }
	}

	public class GameObject : Object {
		/// <summary>
		/// The loaded scene's objects, active or not.
		/// </summary>
		public static List<GameObject> scene = new List<GameObject> ();
		private List<Component> components = new List<Component> ();
		public string tag = "Untagged";
		public Transform transform;
		public bool activeSelf { get; private set; } = true;

		public GameObject (string name) {
			this.name = name;
			transform = AddComponent<Transform> ();
			scene.Add (this);
		}

		public void SetActive (bool value) {
			activeSelf = value;
		}

		public bool CompareTag (string value) {
			return tag == value;
		}

		public T AddComponent<T> () where T : Component, new () {
			T component = new T { gameObject = this };
			components.Add (component);
			return component;
		}

		public T GetComponent<T> () where T : class {
			return components.OfType<T> ().FirstOrDefault ();
		}

		public T[] GetComponents<T> () {
			return components.OfType<T> ().ToArray ();
		}

		public static GameObject Find (string name) {
			return scene.Find (o => o.activeSelf && o.name == name);
		}

		public static GameObject FindGameObjectWithTag (string tag) {
			return FindGameObjectsWithTag (tag).FirstOrDefault ();
		}

		public static GameObject[] FindGameObjectsWithTag (string tag) {
			return scene.Where (o => o.activeSelf && o.tag == tag).ToArray ();
		}

		/// <summary>
		/// Calls the method of that name, public or not, on each enabled MonoBehaviour of this object.
		/// </summary>
		public void SendMessage (string methodName, object value = null) {
			foreach (MonoBehaviour behaviour in GetComponents<MonoBehaviour> ()) {
				MethodInfo method = behaviour.GetType ().GetMethod (methodName, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
				if (behaviour.enabled && method != null) {
					method.Invoke (behaviour, method.GetParameters ().Length == 0 ? null : new[] { value });
				}
			}
		}
	}

	public class Component : Object {
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

		public T GetComponent<T> () where T : class {
			return gameObject.GetComponent<T> ();
		}

		public T[] GetComponents<T> () {
			return gameObject.GetComponents<T> ();
		}
	}

	public class Transform : Component {
		public Vector3 position;
	}

	public class Behaviour : Component {
		public virtual bool enabled { get; set; } = true;
	}

	public class MonoBehaviour : Behaviour {
	}

	public class Collider : Component {
		public bool isTrigger;
	}

	public class BoxCollider : Collider {
	}

	public class NavMeshAgent : Behaviour {
		public Vector3 destination;

		public bool SetDestination (Vector3 target) {
			destination = target;
			return true;
		}
	}

	public class ParticleSystem : Component {
		public bool isPlaying;

		public void Play () {
			isPlaying = true;
		}

		public void Pause () {
			isPlaying = false;
		}

		public void Clear () {
			// No particles are drawn here, so none are left to clear.
		}
	}

	public class Animator : Behaviour {
		public void Play (string stateName) {
			// No clips here: what moves is shown by whether the animator is enabled.
		}
	}

	public class AudioSource : Behaviour {
		public bool isPlaying;

		public void Play () {
			isPlaying = enabled;
		}

		public override bool enabled { get { return base.enabled; } set { base.enabled = value; isPlaying &= value; } }
	}

	public static class Application {
		public static string loadedLevelName = "";
		public static bool quitting;

		public static void LoadLevel (string name) {
			foreach (GameObject o in GameObject.scene.ToArray ()) {
				o.SendMessage ("OnDestroy");
			}
			GameObject.scene.Clear ();
			loadedLevelName = name;
		}

		public static void Quit () {
			quitting = true;
		}
	}

	public static class Input {
		/// <summary>
		/// The key released in this frame, set by the player that runs the scripts.
		/// </summary>
		public static KeyCode? released;

		public static bool GetKeyUp (KeyCode key) {
			return released == key;
		}
	}

	public static class Cursor {
		public static bool visible = true;
	}

	public static class Time {
		public static float timeScale = 1;
	}

	public static class Random {
		public static int Range (int min, int max) {
			return System.Random.Shared.Next (min, max);
		}
	}

	public static class Debug {
		public static void Log (object message) {
			System.Console.WriteLine (message);
		}
	}
}

namespace UnityEngine.UI {

	public class Text : Behaviour {
		public string text;
	}
}
