// Stand-in for the Unity engine (UnityEngine), not Unity itself: time, input, the application,
// saved prefs, the built-in components and UI that the scripts use, and the ad network (prints only).
using System;
using System.Collections.Generic;
using UnityEngine.SceneManagement;

namespace UnityEngine {

	/// <summary>50 frames to the second; deltaTime follows timeScale.</summary>
	public static class Time {
		public static float timeScale = 1;
		public static float deltaTime { get { return timeScale / 50; } }
	}

	public static class Mathf {
		public static int Max (int a, int b) {
			return Math.Max (a, b);
		}
	}

	public static class Input {
		public static Vector3 acceleration;
	}

	public static class Application {
		public static int loadedLevel { get; internal set; }

		/// <summary>Takes effect at the start of the next frame.</summary>
		public static void LoadLevel (string name) {
			LoadLevel (SceneManager.names.IndexOf (name));
		}

		public static void LoadLevel (int index) {
			SceneManager.next = index;
		}

		public static void Quit () {
			SceneManager.quit = true;
		}

		public static void OpenURL (string url) {
			Console.WriteLine ("open " + url);
		}
	}

	/// <summary>Kept in memory for the run.</summary>
	public static class PlayerPrefs {
		static Dictionary<string, int> ints = new Dictionary<string, int> ();

		public static void SetInt (string key, int value) {
			ints [key] = value;
		}

		public static int GetInt (string key) {
			int value;
			ints.TryGetValue (key, out value);
			return value;
		}

		public static bool HasKey (string key) {
			return ints.ContainsKey (key);
		}

		public static void DeleteAll () {
			ints.Clear ();
		}
	}

	/// <summary>Counts scaled time: timeScale 0 holds it.</summary>
	public class WaitForSeconds {
		internal float seconds;

		public WaitForSeconds (float seconds) {
			this.seconds = seconds;
		}
	}

	public class BoxCollider : Behaviour { }
	public class SpriteRenderer : Behaviour { }

	public class Rigidbody : Component {
		public bool isKinematic;
	}

	public class CharacterController : Behaviour {
		public void Move (Vector3 motion) {
			transform.position += motion;
		}
	}

	public class AudioSource : Behaviour {
		public bool isPlaying { get; private set; }

		public void Play () {
			isPlaying = true;
		}
	}

	public class Animation : Behaviour {
		string playing;

		public void Play (string animation) {
			playing = animation;
		}

		public bool IsPlaying (string animation) {
			return playing == animation;
		}
	}
}

namespace UnityEngine.UI {

	public class Text : Behaviour {
		public string text;
	}

	public class Image : Behaviour {
		public float fillAmount = 1;
	}

	public class Button : Behaviour {
		public bool interactable = true;
	}
}

namespace UnityEngine.Advertisements {

	/// <summary>Stand-in for the ad network: no ads are served, it only says what it was asked.</summary>
	public static class Advertisement {
		public static void Initialize (string gameId) {
			Console.WriteLine ("ads initialised");
		}
	}
}
