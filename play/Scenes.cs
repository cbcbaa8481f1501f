// The scenes the player builds in place of the editor's: blank objects named as the scripts look
// them up, with the fields the editor would have set (shared/SCENES.md); no art, no scene files.
using System;
using UnityEngine;
using UnityEngine.SceneManagement;

public static class Scenes {

	/// <summary>In build order.</summary>
	public static void Register () {
		SceneManager.Add ("Splash", () => Put ("Splash", null, 0, 0, 0, typeof (Splash)));
		SceneManager.Add ("MainMenu", MainMenu);
		SceneManager.Add ("Level_Selection", Level_Selection);
		for (int i = 1; i <= 12; i++)
			SceneManager.Add ("Level" + i, Level);
	}

	static GameObject Put (string name, GameObject parent, float x, float y, float z, params Type[] types) {
		GameObject o = new GameObject (name, types);
		o.transform.position = new Vector3 (x, y, z);
		if (parent)
			o.transform.SetParent (parent.transform);
		return o;
	}

	static void MainMenu () {
		My_MainMenu menu = Put ("MainMenu", null, 0, 0, 0, typeof (My_MainMenu)).GetComponent<My_MainMenu> ();
		menu.more_Fun = "https://example.com/more-games";
		menu.rate_Us = "https://example.com/rate-us";
		Put ("Title", null, 0, 3, 0).transform.localScale = Vector3.zero;
		string[] buttons = { "Btn_Play", "Btn_More_Fun", "Btn_Rate_Us", "Btn_Exit" };
		for (int i = 0; i < 4; i++)
			Put (buttons [i], null, -10, 1 - i, 0);
		for (int i = 1; i <= 3; i++)
			Put ("p" + i, null, 0, 2 - i, 0);
		Put ("BackGround", null, 0, 0, 5, typeof (BoxCollider));
	}

	static void Level_Selection () {
		Level_Selection select = Put ("Level_Selection", null, 0, 0, 0, typeof (Level_Selection)).GetComponent<Level_Selection> ();
		select.Video_DialogBox = Put ("Video_DialogBox", null, 0, 0, 0);
		select.Video_DialogBox.SetActive (false);
		select.Panel_AdsNotLoad = Put ("Panel_AdsNotLoad", null, 0, 0, 0);
		select.Panel_AdsNotLoad.SetActive (false);
		GameObject loading = Put ("Loading", null, 0, 0, 0, typeof (SpriteRenderer), typeof (BoxCollider));
		loading.GetComponent<SpriteRenderer> ().enabled = false;
		loading.GetComponent<BoxCollider> ().enabled = false;
		for (int i = 1; i <= 12; i++) {
			GameObject level = Put ("Level" + i, null, (i - 1) % 4 * 2, -(i - 1) / 4 * 2, 0, typeof (BoxCollider));
			level.tag = "" + i;
			level.GetComponent<BoxCollider> ().enabled = i == 1;
			if (i > 1)
				Put ("Lock" + i, level, (i - 1) % 4 * 2, -(i - 1) / 4 * 2, 0);
		}
	}

	static void Level () {
	}
}
