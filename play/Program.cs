// The console player: does the host's part for the scripts. It loads "Splash", runs the frames and
// turns each typed line into seconds to run, a look at the scene, a move, a tilt or a tap.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Program {

	public static void Main () {
		Scenes.Register ();
		Application.LoadLevel ("Splash");
		SceneManager.Frame ();
		string line;
		while (!SceneManager.quit && (line = Console.ReadLine ()) != null)
			Type (line);
	}

	/// <summary>Does what one typed line says, then runs one frame.</summary>
	public static void Type (string line) {
		string[] words = line.Trim ().Split (' ');
		float seconds;
		if (float.TryParse (words [0], NumberStyles.Float, CultureInfo.InvariantCulture, out seconds)) {
			SceneManager.Run (seconds);
		} else if (words [0] == "show") {
			Show ();
		} else if (words [0] == "move") {
			GameObject target = GameObject.Find (string.Join (" ", words.Skip (1).Take (words.Length - 4)));
			if (target)
				target.transform.position = Numbers (words);
		} else if (words [0] == "tilt") {
			Input.acceleration = Numbers (words);
		} else if (words [0] != "") {
			Tap (words [0], GameObject.Find (string.Join (" ", words.Skip (1))));
		}
		SceneManager.Frame ();
	}

	static Vector3 Numbers (string[] words) {
		float[] n = words.Skip (words.Length - 3).Select (w => float.Parse (w, CultureInfo.InvariantCulture)).ToArray ();
		return new Vector3 (n [0], n [1], n [2]);
	}

	/// <summary>Every script in the scene that has the method gets it; a switched-off collider takes no tap.</summary>
	static void Tap (string method, GameObject target) {
		BoxCollider collider = target ? target.GetComponent<BoxCollider> () : null;
		if (collider && !collider.enabled)
			return;
		foreach (GameObject o in SceneManager.objects.ToArray ())
			if (o.activeInHierarchy)
				o.SendMessage (method, target);
	}

	static void Show () {
		foreach (GameObject o in SceneManager.objects) {
			if (!o.activeInHierarchy)
				continue;
			string line = o.name + " " + o.transform.position;
			if (Vector3.Distance (o.transform.localScale, Vector3.one) > 0)
				line += " scale " + o.transform.localScale;
			Text text = o.GetComponent<Text> ();
			if (text)
				line += " text " + text.text;
			Image image = o.GetComponent<Image> ();
			if (image)
				line += " fill " + image.fillAmount.ToString ("F2", CultureInfo.InvariantCulture);
			Button button = o.GetComponent<Button> ();
			if (button)
				line += " interactable " + button.interactable;
			Console.WriteLine (line);
		}
	}
}
