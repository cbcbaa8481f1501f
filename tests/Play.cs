using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>Starts a scene of a fresh game as the player does; scenes are numbered in build order.</summary>
static class Play {
	public const int Splash = 0, MainMenu = 1, Level_Selection = 2;

	static Play () {
		Scenes.Register ();
	}

	public static void Load (string scene, int level = 0) {
		PlayerPrefs.DeleteAll ();
		GameManager.Instance = new GameManager { selected_Level = level };
		Time.timeScale = 1;
		Input.acceleration = Vector3.zero;
		SceneManager.quit = false;
		Application.LoadLevel (scene);
		Program.Type ("");
	}

	public static string At (string name) {
		return GameObject.Find (name).transform.position.ToString ();
	}

	public static bool Open (string level) {
		return GameObject.Find (level).GetComponent<BoxCollider> ().enabled;
	}
}
