// Stand-in for Unity's scene loading and player loop, not Unity itself: the scenes in build order
// with the code that builds each, and the frames that run the scripts, 50 to the second.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine.SceneManagement {

	public static class SceneManager {
		internal static List<string> names = new List<string> ();
		static List<Action> builds = new List<Action> ();
		internal static List<GameObject> objects = new List<GameObject> ();
		internal static List<Routine> routines = new List<Routine> ();
		internal static int next = -1;
		public static bool quit;
		static int frame;
		static double clock;

		internal class Routine {
			public MonoBehaviour owner;
			public IEnumerator body;
			public bool invoke;
			public double due;
			public int frame;
		}

		public static void Add (string name, Action build) {
			names.Add (name);
			builds.Add (build);
		}

		public static void Run (double seconds) {
			for (int i = 0; i < Math.Round (seconds * 50); i++)
				Frame ();
		}

		/// <summary>
		/// A pending load clears every object, coroutine and Invoke and builds the scene; then Awake,
		/// Start, FixedUpdate and Update, then the coroutines and Invokes that are due.
		/// </summary>
		public static void Frame () {
			frame++;
			clock += Time.deltaTime;
			if (next >= 0) {
				objects.Clear ();
				routines.Clear ();
				Application.loadedLevel = next;
				next = -1;
				Console.WriteLine ("scene " + names [Application.loadedLevel]);
				builds [Application.loadedLevel] ();
			}
			for (bool woke = true; woke; ) {
				woke = false;
				foreach (MonoBehaviour behaviour in Behaviours ())
					if (!behaviour.awoke) {
						behaviour.awoke = woke = true;
						Call (behaviour, "Awake", null);
					}
			}
			foreach (MonoBehaviour behaviour in Behaviours ())
				if (behaviour.enabled && !behaviour.started) {
					behaviour.started = true;
					Call (behaviour, "Start", null);
				}
			foreach (string method in new [] { "FixedUpdate", "Update" })
				foreach (MonoBehaviour behaviour in Behaviours ())
					if (behaviour.enabled && behaviour.started)
						Call (behaviour, method, null);
			foreach (Routine routine in routines.ToArray ())
				if (routines.Contains (routine) && routine.frame < frame && routine.due <= clock + 1e-4)
					Step (routine);
		}

		/// <summary>The scripts on active objects, each checked as it is reached.</summary>
		static IEnumerable<MonoBehaviour> Behaviours () {
			foreach (GameObject o in objects.ToArray ())
				if (o.activeInHierarchy)
					foreach (MonoBehaviour behaviour in o.components.OfType<MonoBehaviour> ().ToArray ())
						yield return behaviour;
		}

		/// <summary>Calls a script's method if it has one; what it throws is logged, as Unity does.</summary>
		internal static void Call (MonoBehaviour behaviour, string method, object value) {
			MethodInfo info = behaviour.GetType ().GetMethod (method, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
			if (info == null)
				return;
			try {
				IEnumerator routine = info.Invoke (behaviour, info.GetParameters ().Length == 0 ? null : new [] { value }) as IEnumerator;
				if (routine != null)
					behaviour.StartCoroutine (routine);
			} catch (TargetInvocationException e) {
				MonoBehaviour.print (e.InnerException);
			}
		}

		internal static void Begin (MonoBehaviour owner, IEnumerator body, bool invoke) {
			Routine routine = new Routine { owner = owner, body = body, invoke = invoke };
			routines.Add (routine);
			Step (routine);
		}

		static void Step (Routine routine) {
			try {
				if (routine.body.MoveNext ()) {
					WaitForSeconds wait = routine.body.Current as WaitForSeconds;
					routine.due = clock + (wait == null ? 0 : wait.seconds);
					routine.frame = frame;
					return;
				}
			} catch (Exception e) {
				MonoBehaviour.print (e);
			}
			routines.Remove (routine);
		}
	}
}
