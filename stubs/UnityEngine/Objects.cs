// Stand-in for the Unity engine (UnityEngine), not Unity itself: the objects, components and math
// that the game's scripts call, following Unity's rules as the scripts rely on them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine.SceneManagement;

namespace UnityEngine {

	public class Object {
		public string name;

		public static implicit operator bool (Object o) {
			return (object) o != null;
		}

		/// <summary>Copies the object with its children and components as a new root; references are not remapped.</summary>
		public static GameObject Instantiate (GameObject original) {
			return original.Copy (null);
		}
	}

	public class GameObject : Object {
		public string tag = "Untagged";
		public Transform transform;
		internal List<Component> components = new List<Component> ();
		bool active = true;

		public GameObject (string name, params Type[] components) {
			this.name = name;
			transform = new Transform { gameObject = this };
			SceneManager.objects.Add (this);
			foreach (Type type in components)
				AddComponent (type);
		}

		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy { get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		public void SetActive (bool value) {
			active = value;
		}

		public Component AddComponent (Type type) {
			Component component = (Component) Activator.CreateInstance (type);
			component.gameObject = this;
			components.Add (component);
			return component;
		}

		public T AddComponent<T> () where T : Component {
			return (T) AddComponent (typeof (T));
		}

		public T GetComponent<T> () {
			return components.OfType<T> ().FirstOrDefault ();
		}

		/// <summary>Calls the method, private ones too, on every script of the object; an IEnumerator runs as a coroutine.</summary>
		public void SendMessage (string methodName, object value = null) {
			foreach (MonoBehaviour behaviour in components.OfType<MonoBehaviour> ().ToArray ())
				SceneManager.Call (behaviour, methodName, value);
		}

		public static GameObject Find (string name) {
			return SceneManager.objects.Find (o => o.name == name && o.activeInHierarchy);
		}

		public static GameObject[] FindGameObjectsWithTag (string tag) {
			return SceneManager.objects.Where (o => o.tag == tag && o.activeInHierarchy).ToArray ();
		}

		internal GameObject Copy (Transform parent) {
			GameObject copy = new GameObject (name) { tag = tag, active = active };
			copy.transform.position = transform.position;
			copy.transform.rotation = transform.rotation;
			copy.transform.localScale = transform.localScale;
			copy.transform.SetParent (parent);
			foreach (Component component in components)
				copy.components.Add (component.CopyTo (copy));
			foreach (Transform child in transform.children)
				child.gameObject.Copy (copy.transform);
			return copy;
		}
	}

	public class Component : Object {
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }

		internal Component CopyTo (GameObject owner) {
			Component copy = (Component) MemberwiseClone ();
			copy.gameObject = owner;
			if (copy is MonoBehaviour behaviour)
				behaviour.awoke = behaviour.started = false;
			return copy;
		}
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		internal bool awoke, started;

		/// <summary>Runs the routine to its first yield at once; the frames resume it.</summary>
		public void StartCoroutine (IEnumerator routine) {
			SceneManager.Begin (this, routine, false);
		}

		/// <summary>Stops this script's coroutines; its Invokes stay, as in Unity.</summary>
		public void StopAllCoroutines () {
			SceneManager.routines.RemoveAll (r => r.owner == this && !r.invoke);
		}

		public void Invoke (string methodName, float time) {
			SceneManager.Begin (this, Later (methodName, time), true);
		}

		IEnumerator Later (string methodName, float time) {
			yield return new WaitForSeconds (time);
			SceneManager.Call (this, methodName, null);
		}

		/// <summary>Unity's log: standard error, apart from what the player shows.</summary>
		public static void print (object message) {
			Console.Error.WriteLine (message);
		}
	}

	/// <summary>Children keep their offset when the position changes; rotation does not carry to them.</summary>
	public class Transform : Component {
		Vector3 world;
		public Quaternion rotation;
		public Vector3 localScale = Vector3.one;
		internal List<Transform> children = new List<Transform> ();

		public Transform parent { get; private set; }
		public int childCount { get { return children.Count; } }

		public Vector3 position {
			get { return world; }
			set {
				Vector3 move = value - world;
				world = value;
				foreach (Transform child in children)
					child.position += move;
			}
		}

		public Transform GetChild (int index) {
			return children [index];
		}

		/// <summary>Keeps the world position.</summary>
		public void SetParent (Transform value) {
			if (parent != null)
				parent.children.Remove (this);
			parent = value;
			if (value != null)
				value.children.Add (this);
		}

		/// <summary>Moves along the world axes: no object the scripts move this way is rotated.</summary>
		public void Translate (float x, float y, float z) {
			position += new Vector3 (x, y, z);
		}

		public void Rotate (float x, float y, float z) {
			rotation = Quaternion.Euler (rotation.eulerAngles + new Vector3 (x, y, z));
		}

		public void LookAt (Vector3 target) {
			rotation = Quaternion.LookRotation (target - position);
		}
	}

	public struct Vector3 {
		public float x, y, z;

		public Vector3 (float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 zero { get { return new Vector3 (0, 0, 0); } }
		public static Vector3 one { get { return new Vector3 (1, 1, 1); } }
		public float magnitude { get { return (float) Math.Sqrt (x * x + y * y + z * z); } }
		public Vector3 normalized { get { return magnitude > 1e-5f ? this / magnitude : zero; } }

		public static Vector3 operator + (Vector3 a, Vector3 b) { return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator - (Vector3 a, Vector3 b) { return new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator * (Vector3 a, float d) { return new Vector3 (a.x * d, a.y * d, a.z * d); }
		public static Vector3 operator / (Vector3 a, float d) { return new Vector3 (a.x / d, a.y / d, a.z / d); }

		public static float Distance (Vector3 a, Vector3 b) {
			return (a - b).magnitude;
		}

		public override string ToString () {
			return string.Format (CultureInfo.InvariantCulture, "({0:F2}, {1:F2}, {2:F2})", x, y, z);
		}
	}

	/// <summary>Holds Euler angles in degrees, from 0 to 360.</summary>
	public struct Quaternion {
		public Vector3 eulerAngles;

		public static Quaternion Euler (Vector3 angles) {
			return new Quaternion { eulerAngles = new Vector3 ((angles.x % 360 + 360) % 360, (angles.y % 360 + 360) % 360, (angles.z % 360 + 360) % 360) };
		}

		public static Quaternion LookRotation (Vector3 forward) {
			double flat = Math.Sqrt (forward.x * forward.x + forward.z * forward.z);
			return Euler (new Vector3 ((float) (Math.Atan2 (-forward.y, flat) * 180 / Math.PI), (float) (Math.Atan2 (forward.x, forward.z) * 180 / Math.PI), 0));
		}

		/// <summary>Turns each angle the short way round, t clamped to 0..1.</summary>
		public static Quaternion Lerp (Quaternion a, Quaternion b, float t) {
			Vector3 turn = b.eulerAngles - a.eulerAngles;
			turn = new Vector3 ((turn.x + 540) % 360 - 180, (turn.y + 540) % 360 - 180, (turn.z + 540) % 360 - 180);
			return Euler (a.eulerAngles + turn * Math.Clamp (t, 0, 1));
		}
	}
}
