// The scenes the player builds in place of the editor's: blank objects named as the scripts look
// them up, with the fields the editor would have set (shared/SCENES.md); no art, no scene files.
using System;
using System.Linq;
using BansheeGz.BGSpline.Components;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Each builder runs inside SceneManager.Frame on a pending load, just after the object and routine
/// lists are cleared, so every Put lands in a fresh scene; Awake and Start reach the new scripts
/// later in that same frame, after every field set here is in place.
/// </summary>
public static class Scenes {

	/// <summary>In build order.</summary>
	public static void Register () {
		// Add appends to two parallel lists, so this order fixes each index for
		// Application.LoadLevel(int) and loadedLevel: Splash 0, MainMenu 1, Level_Selection 2, and
		// Level1 to Level12 at 3 to 14, all twelve sharing the Level builder.
		SceneManager.Add ("Splash", () => Put ("Splash", null, 0, 0, 0, typeof (Splash)));
		SceneManager.Add ("MainMenu", MainMenu);
		SceneManager.Add ("Level_Selection", Level_Selection);
		for (int i = 1; i <= 12; i++)
			SceneManager.Add ("Level" + i, Level);
	}

	/// <summary>
	/// The GameObject constructor adds the object to SceneManager.objects along with one component
	/// per type; the position is set while the object has no children, and SetParent keeps it, so
	/// x, y and z are world coordinates for children too.
	/// </summary>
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
		// Title starts at zero scale, so Show prints its scale until something changes it.
		Put ("Title", null, 0, 3, 0).transform.localScale = Vector3.zero;
		string[] buttons = { "Btn_Play", "Btn_More_Fun", "Btn_Rate_Us", "Btn_Exit" };
		for (int i = 0; i < 4; i++)
			Put (buttons [i], null, -10, 1 - i, 0);
		for (int i = 1; i <= 3; i++)
			Put ("p" + i, null, 0, 2 - i, 0);
		AccelerometerInput tilt = Put ("BackGround", null, 0, 0, 5, typeof (BoxCollider), typeof (AccelerometerInput)).GetComponent<AccelerometerInput> ();
		tilt.isHorizontal = true;
		tilt.minX = -2;
		tilt.maxX = 2;
		tilt.speed = 1;
	}

	static void Level_Selection () {
		Level_Selection select = Put ("Level_Selection", null, 0, 0, 0, typeof (Level_Selection)).GetComponent<Level_Selection> ();
		select.Video_DialogBox = Put ("Video_DialogBox", null, 0, 0, 0);
		// GameObject.Find skips inactive objects, so the two hidden panels can be reached only
		// through these fields.
		select.Video_DialogBox.SetActive (false);
		select.Panel_AdsNotLoad = Put ("Panel_AdsNotLoad", null, 0, 0, 0);
		select.Panel_AdsNotLoad.SetActive (false);
		GameObject loading = Put ("Loading", null, 0, 0, 0, typeof (SpriteRenderer), typeof (BoxCollider));
		loading.GetComponent<SpriteRenderer> ().enabled = false;
		// Program.Tap drops any tap whose target has a disabled BoxCollider, so Loading takes no
		// tap as built.
		loading.GetComponent<BoxCollider> ().enabled = false;
		for (int i = 1; i <= 12; i++) {
			// A grid of four per row, two units apart, using integer division: Level6 has i - 1 =
			// 5, so x = 5 % 4 * 2 = 2 and y = -(5 / 4) * 2 = -2, and Level12 ends at (6, -4); the
			// tag holds the number as text.
			GameObject level = Put ("Level" + i, null, (i - 1) % 4 * 2, -(i - 1) / 4 * 2, 0, typeof (BoxCollider));
			level.tag = "" + i;
			// Only Level1's collider starts enabled, so taps on the other tiles are dropped, as
			// they are for Loading.
			level.GetComponent<BoxCollider> ().enabled = i == 1;
			if (i > 1)
				Put ("Lock" + i, level, level.transform.position.x, level.transform.position.y, 0);
		}
	}

	/// <summary>One layout for all twelve; the level is GameManager.Instance.selected_Level.</summary>
	static void Level () {
		// Objects under the inactive Prefabs are not active in hierarchy, so Find, tag searches
		// and the frame loop all pass over them and their scripts.
		GameObject prefabs = Put ("Prefabs", null, 0, 0, 0);
		prefabs.SetActive (false);
		GameObject env = Put ("Player", prefabs, 0, 0, -20);
		GameObject walker = Put ("FPS Player", env, 0, 1, -20, typeof (CharacterController), typeof (FPSPlayer), typeof (Player_health));
		walker.tag = "Player";
		Put ("VisibleBody", walker, 0, 1, -20);
		Put ("FPS Weapons", Put ("FPS Camera", env, 0, 2, -20), 0, 2, -19);

		GamePlay play = Put ("GamePlay", null, 0, 0, 0, typeof (GamePlay)).GetComponent<GamePlay> ();
		play.Env = env;
		play.fire = Put ("Fire", prefabs, 0, 2, -18);
		// Each name must match a public GamePlay field; otherwise GetField returns null and
		// SetValue throws.
		foreach (string field in new [] { "Pause_panal", "Pause_panal2", "Level_Faild", "Level_Faild2", "Level_Complection", "Level_Complection2", "Controll_Selection", "Enemys", "Car", "CF2_Canvas", "White_Bar", "Red_Bar" }) {
			GameObject panel = Put (field, null, 0, 0, 0);
			panel.SetActive (false);
			typeof (GamePlay).GetField (field).SetValue (play, panel);
		}
		play.White_Bar.AddComponent<Image> ();
		play.Red_Bar.AddComponent<Image> ();
		play.Rcc_Canvas = Put ("Rcc_Canvas", null, 0, 0, 0);
		play.Enemy_Bar = Put ("Enemy_Bar", null, 0, 0, 0, typeof (Text));
		play.Enemy_Bar2 = Put ("Enemy_Bar2", null, 0, 0, 0, typeof (Text));
		play.RCCMainCamera = Put ("RCCMainCamera", null, 0, 3, -6, typeof (RCCCarCamera));

		GameObject car = Put ("Car_Use", null, 0, 0, 0, typeof (Rigidbody));
		// Player_Point is a child, so the position setter carries it along whenever Car_Use moves.
		Put ("Player_Point", car, 0.5f, 1, 0);
		Put ("Player_Point2", null, 3, 0, 0);
		Put ("Dummy_Car", null, -5, 0, 0);
		Put ("Car_point", null, 0, 0, -5);
		// Checkpoints sit at z 20, 40 and 60, the z values the tests move Car_Use to.
		GameObject points = Put ("Way_Points", null, 0, 0, 0, typeof (Way_Points));
		for (int i = 1; i <= 3; i++)
			Put ("Checkpoint" + i, points, 0, 0, 20 * i);
		Put ("NPC Manager", null, 0, 0, 0, typeof (NPCRegistry)).GetComponent<NPCRegistry> ().enabled = false;
		Put ("Fire_Sound", null, 0, 0, 0, typeof (AudioSource));
		Put ("Change_Control", null, 0, 0, 0, typeof (Button)).GetComponent<Button> ().interactable = false;
		Put ("Panel_Obj", null, 0, 0, 0);
		Put ("Obj_Panel", null, 0, 0, 0);
		Put ("HealthBar", null, 0, 0, 0, typeof (Image));
		Put ("Police", null, 30, 0, 0, typeof (Police)).GetComponent<Police> ().Traget = car;
		Put ("Passenger", null, -20, 0, 10, typeof (Passenger), typeof (BoxCollider), typeof (Animation));

		GameObject route = Put ("Route", null, 60, 0, 0);
		foreach (Vector3 stop in new [] { new Vector3 (60, 0, 20), new Vector3 (80, 0, 20), new Vector3 (80, 0, 0) })
			Put ("Stop", route, stop.x, stop.y, stop.z);
		TraficAI traffic = Put ("Traffic_Car", null, 60, 0, 0, typeof (TraficAI), typeof (CharacterController)).GetComponent<TraficAI> ();
		traffic.Points = route;
		traffic.wayPoints = new Transform [route.transform.childCount];
		traffic.tyer = Wheels (traffic.gameObject).Select (wheel => wheel.transform).ToArray ();
		traffic.speed = 10;
		traffic.rotationSpeed = 5;

		GameObject path = Put ("Path", null, -60, 0, -60, typeof (BGCcCursorChangeLinear));
		Trafic wheels = Put ("Trafic", path, -60, 0, -60, typeof (Trafic)).GetComponent<Trafic> ();
		wheels.Tyers = Wheels (wheels.gameObject);
		Put ("Trafic_Manager", null, -60, 0, -60, typeof (Trafic_Manager)).GetComponent<Trafic_Manager> ().Path = path;
	}

	static GameObject[] Wheels (GameObject car) {
		// ToArray builds the four wheels now; a lazy query would Put four more on every
		// enumeration. All four are named Wheel and sit at the car's x and z, with y 0.
		return Enumerable.Range (0, 4).Select (i => Put ("Wheel", car, car.transform.position.x, 0, car.transform.position.z)).ToArray ();
	}
}
