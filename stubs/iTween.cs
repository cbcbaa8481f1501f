// Stand-in for the iTween tweening add-on, not iTween itself: MoveTo and ScaleTo over "time"
// seconds, linear for every ease type, pingPong going back and forth; a new tween on an object
// replaces its running one.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour {
	public enum EaseType { linear, easeOutBack }
	public enum LoopType { pingPong }

	Vector3 from, to;
	bool scale, pingPong;
	float time, elapsed;

	/// <summary>Keys are matched ignoring case.</summary>
	public static Hashtable Hash (params object[] args) {
		Hashtable table = new Hashtable (StringComparer.OrdinalIgnoreCase);
		for (int i = 0; i < args.Length; i += 2)
			table [args [i]] = args [i + 1];
		return table;
	}

	public static void MoveTo (GameObject target, Hashtable args) {
		Tween (target, args, false);
	}

	public static void ScaleTo (GameObject target, Hashtable args) {
		Tween (target, args, true);
	}

	static void Tween (GameObject target, Hashtable args, bool scale) {
		iTween tween = target.GetComponent<iTween> () ?? target.AddComponent<iTween> ();
		Vector3 from = scale ? target.transform.localScale : target.transform.position;
		tween.scale = scale;
		tween.from = from;
		tween.to = args.ContainsKey ("position") ? (Vector3) args ["position"] : new Vector3 (Number (args, "x", from.x), Number (args, "y", from.y), Number (args, "z", from.z));
		tween.time = Number (args, "time", 1);
		tween.pingPong = LoopType.pingPong.Equals (args ["looptype"]);
		tween.elapsed = 0;
		tween.enabled = true;
	}

	static float Number (Hashtable args, string key, float otherwise) {
		return args.ContainsKey (key) ? Convert.ToSingle (args [key]) : otherwise;
	}

	void Update () {
		elapsed += Time.deltaTime;
		float done = elapsed / time;
		if (pingPong) {
			done = 1 - Math.Abs (done % 2 - 1);
		} else if (done >= 1) {
			done = 1;
			enabled = false;
		}
		Vector3 now = from + (to - from) * done;
		if (scale)
			transform.localScale = now;
		else
			transform.position = now;
	}
}
