/*
 * Runs one gameplay scene. Start wires the FPS objects and the car camera, then SetScene picks
 * on-foot or in-car mode from GameManager.Instance.selected_Level. Update checks each level's win
 * rule every frame, stores unlocks in PlayerPrefs and raises gamestop. gamestop drives
 * Time.timeScale for pause, failure and completion. UI callbacks handle pause, kills, switching
 * between the FPS player and the car (player_On is true in car mode), firing with a cool-down, and
 * a parking bar that marks the car as parked in GameManager.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class GamePlay : MonoBehaviour {


	public static int Counter;

	public GameObject Player;
	public GameObject Fps_Camera;
	public GameObject RCCMainCamera;
	public GameObject Fps_Weapon;

	public GameObject Pause_panal;
	public GameObject Pause_panal2;
	public GameObject Level_Faild;
	public GameObject Level_Faild2;
	public GameObject Level_Complection;
	public GameObject Level_Complection2;
	public GameObject Water;
	public GameObject Water2;

	public GameObject Btn_Tank;

	public int Total_Enemy = 5;
	public GameObject Enemy_Bar;
	public GameObject Enemy_Bar2;
	public int killed_Enemy;
	public GameObject Env;
	public GameObject fire;

	public GameObject Enemys;

	public GameObject Rcc_Canvas;
	public GameObject CF2_Canvas;
	public GameObject FPS_main;

	public GameObject White_Bar;
	public GameObject Red_Bar;

	public GameObject Controll_Selection;


	public GameObject Car;

	// Use this for initialization
	void Awake () {
		// Env is cloned in Awake, so the copy exists before any Start method in the scene runs.
		Instantiate (Env);
	}
	
	void Start () {
        Player = GameObject.Find("FPS Player");
        Fps_Camera = GameObject.Find("FPS Camera");
        Fps_Weapon = GameObject.Find("FPS Weapons");

		// GameObject.Find returns null for missing or inactive objects, so the lookup is checked
		// before the object is disabled.
		if(GameObject.Find("VisibleBody")){
		GameObject.Find ("VisibleBody").SetActive (false);
		}
		Enemy_Bar.GetComponent<Text> ().text = killed_Enemy+"/"+Total_Enemy;
		Enemy_Bar2.GetComponent<Text> ().text = killed_Enemy+"/"+Total_Enemy;
		gamestop = false;
		// This requires an active object named "Car_Use" and an RCCCarCamera on RCCMainCamera;
		// otherwise Start throws here and SetScene never runs.
		RCCMainCamera.GetComponent<RCCCarCamera> ().playerCar =  GameObject.Find ("Car_Use").transform;
		SetScene ();
	}

	/// <summary>
	/// Level 1 is driving only, with FPS parts hidden and no control switch. Level 2 keeps the
	/// player riding at Player_Point under Car_Use. Levels 3 and 9 start in car mode with player_On
	/// set.
	/// </summary>
	void SetScene(){
		if (GameManager.Instance.selected_Level == 1) {
			Player.SetActive (false);
			GameObject.Find ("Change_Control").SetActive (false);
			Fps_Camera.SetActive (false);
			Fps_Weapon.SetActive (false);
		}
		if (GameManager.Instance.selected_Level == 2) {
			GameObject.Find ("Change_Control").SetActive (false);
			Fps_Weapon.SetActive (false);
			Player.transform.position = GameObject.Find ("Player_Point").transform.position;
			Player.transform.SetParent (GameObject.Find ("Car_Use").transform);
		}
		if (GameManager.Instance.selected_Level == 3 || GameManager.Instance.selected_Level == 9) {
			player_On = true;
			Player.SetActive (false);
			Fps_Camera.SetActive (false);
			Fps_Weapon.SetActive (false);
		}
	}

	bool player_On;
	void Update () {
        // The fields are refreshed only when Find succeeds. Once these objects are deactivated,
        // Find returns null, and the old references are kept for later reactivation.
        if(GameObject.Find("FPS Player"))
        Player = GameObject.Find("FPS Player");
        if(GameObject.Find("FPS Camera"))
        Fps_Camera = GameObject.Find("FPS Camera");
        if(GameObject.Find("FPS Weapons"))
        Fps_Weapon = GameObject.Find("FPS Weapons");
        // Setting timeScale every frame makes gamestop the single pause switch. While it is 0,
        // scaled WaitForSeconds calls stall, including cool_Down, Switch_Control and Fill_Effect.
        if (gamestop )
            Time.timeScale = 0;
        else
            Time.timeScale = 1;
		
		if (GameManager.Instance.selected_Level == 1 && GameObject.Find ("Way_Points").GetComponent<Way_Points> ().AllVisit) {
			Level_Complection.SetActive (true);
			Level_Complection2.SetActive (true);
			// A false "levelN" flag means unlocked for Level_Selection. Finishing level 1 writes
			// "level2" = false and raises "Last-Unloacklevel" to at least 2, never lowering it.
			PlayerPrefsX.SetBool ("level" + (GameManager.Instance.selected_Level + 1), false);
			PlayerPrefs.SetInt ("Last-Unloacklevel", Mathf.Max (PlayerPrefs.GetInt ("Last-Unloacklevel"), GameManager.Instance.selected_Level + 1));
			gamestop = true;
		}

		// While on foot in level 2, the player is pinned to Player_Point every frame.
		if (GameManager.Instance.selected_Level == 2)
			if (!player_On) {
				Player.transform.position = GameObject.Find ("Player_Point").transform.position;
			}

		Enemy_Bar.GetComponent<Text> ().text = killed_Enemy+"/"+Total_Enemy;
		Enemy_Bar2.GetComponent<Text> ().text = killed_Enemy+"/"+Total_Enemy;

		// Level 10 does not complete on kills; reaching the count only activates Car. Level 9 also
		// needs its waypoints, below.
		if (killed_Enemy >= Total_Enemy) {
			if (GameManager.Instance.selected_Level != 10 && GameManager.Instance.selected_Level != 9) {
				Level_Complection.SetActive (true);
				Level_Complection2.SetActive (true);
				PlayerPrefsX.SetBool ("level" + (GameManager.Instance.selected_Level + 1), false);
				PlayerPrefs.SetInt ("Last-Unloacklevel", Mathf.Max (PlayerPrefs.GetInt ("Last-Unloacklevel"), GameManager.Instance.selected_Level + 1));
				gamestop = true;
			}

			if (GameManager.Instance.selected_Level == 10) {
				Car.SetActive (true);
			}
		}



		// && binds tighter than ||, so this reads as (level 5 and not in the car) or (level 8 and
		// not in the car).
		if (GameManager.Instance.selected_Level == 5 && !player_On || GameManager.Instance.selected_Level == 8 && !player_On)
			Player.transform.position = GameObject.Find ("Player_Point").transform.position;

		// Level 9 completes only when every waypoint is visited and the kill count is reached, in
		// the same frame check.
		if (GameManager.Instance.selected_Level == 9 && GameObject.Find ("Way_Points").GetComponent<Way_Points> ().AllVisit && killed_Enemy >= Total_Enemy) {
			Level_Complection.SetActive (true);
			Level_Complection2.SetActive (true);
			PlayerPrefsX.SetBool ("level" + (GameManager.Instance.selected_Level + 1), false);
			PlayerPrefs.SetInt ("Last-Unloacklevel", Mathf.Max (PlayerPrefs.GetInt ("Last-Unloacklevel"), GameManager.Instance.selected_Level + 1));
			gamestop = true;

		}
	}


	public void ReSume(){
		Pause_panal.SetActive (false);
		Pause_panal2.SetActive (false);
		gamestop = false;
		// This assumes Player still has a CharacterController. Player must be non-null when the
		// button is pressed.
		Player.GetComponent<CharacterController> ().enabled = true;
	
	}

	public void ReStart(){
		// Ads
		AdsManager.instance.ShowAd ();
		// Clearing gamestop does not restore timeScale here, because this scene unloads.
		// Level_Selection resets timeScale to 1 in its own Update.
		gamestop = false;
		Application.LoadLevel ("Level_Selection");
	}

	public void Exit(){
		// Ads
		AdsManager.instance.ShowAd ();
		gamestop = false;
		Application.LoadLevel ("MainMenu");
		print ("Exit");
	}

	public bool gamestop;

	public void Show_Pause_panal(){
		Pause_panal.SetActive (true);
		Pause_panal2.SetActive (true);
		// This stops every coroutine on this component, including a pending Switch_Control or
		// Fill_Effect. The cool-down chain restarts only if a shot is still cooling.
		StopAllCoroutines ();
		if (!ready)
			StartCoroutine (cool_Down ());
		gamestop = true;
	
	}


	public void Enemy_Kill(){
		// This count has no upper clamp. Further kills push the display past Total_Enemy, for
		// example "7/5".
		killed_Enemy++;
		Enemy_Bar.GetComponent<Text> ().text = killed_Enemy+"/"+Total_Enemy;
		Enemy_Bar2.GetComponent<Text> ().text = killed_Enemy+"/"+Total_Enemy;


		// Levels 5, 9, 10 and 12 skip completion here, and this path does not update
		// "Last-Unloacklevel".
		if(GameManager.Instance.selected_Level != 5 && GameManager.Instance.selected_Level != 9 && GameManager.Instance.selected_Level != 10 && GameManager.Instance.selected_Level != 12)
		if (killed_Enemy >= Total_Enemy) {
				Level_Complection.SetActive (true);
				Level_Complection2.SetActive (true);
				PlayerPrefsX.SetBool ("level" + (GameManager.Instance.selected_Level + 1), false);

				gamestop = true;
		}
	}

	public void Btn_Ok_Click(){
		gamestop = false;
		GameObject.Find ("Panel_Obj").SetActive (false);
	}

	public void Change_Control(){
		if (FPS_main != null) {
			FPS_main.SetActive (true);
		}
		// The switch happens one scaled second later, so it waits while gamestop holds timeScale
		// at 0.
		StartCoroutine (Switch_Control ());

	}

	IEnumerator Switch_Control(){
		yield return new WaitForSeconds (1);

		// If in car mode, this goes to on foot: it swaps the RCC canvas and camera for the FPS
		// ones, activates enemies and the NPC registry, and moves the player under "Player" at
		// Player_Point2.
		if (player_On) {
			Rcc_Canvas.SetActive (false);
			RCCMainCamera.SetActive (false);

			CF2_Canvas.SetActive (true);
			Fps_Camera.SetActive (true);
			Player.SetActive (true);
			Fps_Weapon.SetActive (true);
			player_On = false;
			Enemys.SetActive (true);
			GameObject.Find ("NPC Manager").GetComponent<NPCRegistry> ().enabled = true;
			Player.transform.SetParent (GameObject.Find ("Player").transform);
			Player.transform.position = GameObject.Find ("Player_Point2").transform.position;
		} else if (GameManager.Instance.selected_Level == 5 || GameManager.Instance.selected_Level == 8) {
			Enemys.SetActive (true);
			GameObject.Find ("NPC Manager").GetComponent<NPCRegistry> ().enabled = true;

			Car.SetActive (true);
			GameObject.Find ("Dummy_Car").SetActive (false);
			Rcc_Canvas.SetActive (true);
			RCCMainCamera.SetActive (true);
		
			CF2_Canvas.SetActive (false);
			Fps_Camera.SetActive (false);
			Fps_Weapon.SetActive (false);
		} else {
			Rcc_Canvas.SetActive (true);
			RCCMainCamera.SetActive (true);

			CF2_Canvas.SetActive (false);
			if (Player != null) {
				Player.SetActive (false);
			}
			if (Fps_Camera != null) {
				Fps_Camera.SetActive (false);
			}
			if (Fps_Weapon != null) {
				Fps_Weapon.SetActive (false);
			}
			player_On = true;
			// The player is reparented under Car_Use after being placed at Player_Point, so it
			// rides along with the car.
			Player.transform.position = GameObject.Find ("Player_Point").transform.position;
			Player.transform.SetParent (GameObject.Find ("Car_Use").transform);
		}
	

	
	}



	public void Fire(){
		// Fire is gated by ready. With fire_Time reset to 0, the cool_Down trace below re-arms
		// ready about one scaled second after the shot.
		if (ready) {
			ready = false;
			Instantiate (fire);
			fire_Time = 0;
			StopAllCoroutines ();
			StartCoroutine (cool_Down());
			GameObject.Find ("Fire_Sound").GetComponent<AudioSource> ().Play ();
		}

	}

	float fire_Time;
	bool ready = true;


	/// <summary>
	/// Trace after Fire: fire_Time becomes 0.3, then there is a 1 s wait. The nested cool_Down runs
	/// synchronously to its first yield and lifts fire_Time to 0.6. The check 0.6 &gt; 0.3 then
	/// sets ready. Each pass starts another pass, so the chain keeps running until
	/// StopAllCoroutines.
	/// </summary>
	IEnumerator cool_Down(){
		fire_Time =fire_Time +  .3f;
		yield return new WaitForSeconds (1f);
		StartCoroutine (cool_Down());
		if (fire_Time > .3f)
			ready = true;
	}

	public void Objective(){
		gamestop = false;
		GameObject.Find ("Obj_Panel").SetActive (false);
	
	}
	public void Parking_Bar_On(){
		StopAllCoroutines ();
		if (!ready)
			StartCoroutine (cool_Down ());
		White_Bar.SetActive (true);
		Red_Bar.SetActive (true);
		// Fill_Effect must survive for about one scaled second for the parking to register.
		StartCoroutine (Fill_Effect ());
	
	}
	public void Parking_Bar_Off(){
		StopAllCoroutines ();
		if (!ready)
			StartCoroutine (cool_Down ());
		// The earlier StopAllCoroutines cancels a running Fill_Effect. Leaving before the bar
		// fills therefore never reaches Hospital_Point_On.
		White_Bar.SetActive (false);
		Red_Bar.SetActive (false);
	
	}

	IEnumerator Fill_Effect(){
		float amount = .1f;
		// Ten steps, 0.1 s apart, set the fill to 0.1, 0.2 … 1.0. The bar is then reset to 0 and
		// hidden, ready for the next use.
		for (int i = 0; i < 10; i ++) {
			Red_Bar.GetComponent<Image> ().fillAmount = amount;
			yield return new WaitForSeconds (.1f);
			amount = amount + .1f;
		}
		Red_Bar.GetComponent<Image> ().fillAmount = 1;
		White_Bar.SetActive (false);
		Red_Bar.SetActive (false);
		Red_Bar.GetComponent<Image> ().fillAmount = 0;
		StartCoroutine (Hospital_Point_On ());

	}

	IEnumerator Hospital_Point_On(){
		// The car is captured before the yield. Car_point, the Change_Control button and the car
		// must all be active, or Find returns null and this coroutine throws.
		GameObject Car_Tobe_Used = GameObject.Find ("Car_Use");
		yield return new WaitForSeconds (0);
		GameObject.Find ("Car_point").SetActive (false);
		// Making the car kinematic freezes its physics. Publishing car and car_park lets Passenger
		// walk toward the parked car.
		Car_Tobe_Used.GetComponent<Rigidbody> ().isKinematic = true;
		GameManager.Instance.car = Car_Tobe_Used;
		GameManager.Instance.car_park = true;
		GameObject.Find ("Change_Control").GetComponent<Button> ().interactable = true;
	}

	public void Controll_Selection_On(){
		Controll_Selection.SetActive (true);
	}
}
