/*
 * xUnit checks that drive the scenes through Program.Type, as typed lines would: a bare word goes
 * as a message to every active script, a number runs round(seconds × 50) frames plus one, an empty
 * line runs one frame, and move places a named object. Each test starts from Play.Load and reads
 * the scene back through GameObject.Find, which sees only objects active in hierarchy, so
 * Assert.Null on Find means the object is missing or inactive. Time.timeScale, PlayerPrefs and
 * SceneManager's lists are static and carry from test to test.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LevelTests {

	static GameObject Find (string name) {
		return GameObject.Find (name);
	}

	/// <summary>
	/// GetBool falls back to true when the key is absent, so the False check needs level{next} to
	/// be stored with a value other than 1.
	/// </summary>
	static void Completed (int next) {
		Assert.NotNull (Find ("Level_Complection"));
		Assert.NotNull (Find ("Level_Complection2"));
		Assert.False (PlayerPrefsX.GetBool ("level" + next, true));
		Assert.Equal (next, PlayerPrefs.GetInt ("Last-Unloacklevel"));
		Assert.Equal (0, Time.timeScale);
	}

	static void Failed () {
		Assert.NotNull (Find ("Level_Faild"));
		Assert.NotNull (Find ("Level_Faild2"));
		Assert.Equal (0, Time.timeScale);
	}

	[Fact]
	public void Level_start_copies_env_counts_zero_of_five_and_sets_the_control_mode_by_level () {
		Play.Load ("Level1", 1);
		Assert.Equal ("0/5", Find ("Enemy_Bar").GetComponent<Text> ().text);
		Assert.Same (Find ("Car_Use").transform, Find ("RCCMainCamera").GetComponent<RCCCarCamera> ().playerCar);
		foreach (string off in new [] { "FPS Player", "FPS Camera", "FPS Weapons", "Change_Control" })
			Assert.Null (Find (off));
		Play.Load ("Level2", 2);
		Assert.Null (Find ("VisibleBody"));
		Assert.Same (Find ("Car_Use").transform, Find ("FPS Player").transform.parent);
		Assert.Equal (Play.At ("Player_Point"), Play.At ("FPS Player"));
		Play.Load ("Level9", 9);
		Assert.Null (Find ("FPS Player"));
		Assert.NotNull (Find ("Change_Control"));
	}

	[Fact]
	public void Five_kills_complete_the_level_save_the_next_and_stop_the_game () {
		Play.Load ("Level4", 4);
		for (int i = 0; i < 4; i++)
			Program.Type ("Enemy_Kill");
		Assert.Equal ("4/5", Find ("Enemy_Bar2").GetComponent<Text> ().text);
		Assert.Null (Find ("Level_Complection"));
		Program.Type ("Enemy_Kill");
		Completed (5);
		Play.Load ("Level9", 9);
		for (int i = 0; i < 5; i++)
			Program.Type ("Enemy_Kill");
		Assert.Null (Find ("Level_Complection"));
		// Each move lands exactly on a checkpoint, well inside Way_Points' distance of 5, so that
		// point hides in the frame that the move line runs.
		for (int z = 20; z <= 60; z += 20)
			Program.Type ("move Car_Use 0 0 " + z);
		Program.Type ("");
		Program.Type ("");
		Completed (10);
	}

	[Fact]
	public void In_level_10_the_kills_bring_out_the_car_instead () {
		Play.Load ("Level10", 10);
		for (int i = 0; i < 5; i++)
			Program.Type ("Enemy_Kill");
		Assert.NotNull (Find ("Car"));
		Assert.Null (Find ("Level_Complection"));
		Assert.Equal (1, Time.timeScale);
	}

	[Fact]
	public void Driving_through_every_checkpoint_completes_level1_and_opens_level2 () {
		Play.Load ("Level1", 1);
		Program.Type ("move Car_Use 0 0 20");
		// Checkpoint1 is at z 20, so this single move hides it; with two points left, the level is
		// not yet complete.
		Assert.Null (Find ("Checkpoint1"));
		Assert.Null (Find ("Level_Complection"));
		Program.Type ("move Car_Use 0 0 40");
		Program.Type ("move Car_Use 0 0 60");
		Program.Type ("");
		Program.Type ("");
		Completed (2);
		Program.Type ("ReStart");
		Program.Type ("");
		Assert.True (Play.Open ("Level2"));
	}

	[Fact]
	public void Panels_pause_resume_close_open_and_leave_the_level () {
		Play.Load ("Level4", 4);
		Program.Type ("Show_Pause_panal");
		Assert.NotNull (Find ("Pause_panal2"));
		Assert.Equal (0, Time.timeScale);
		Program.Type ("ReSume");
		Assert.Null (Find ("Pause_panal"));
		Assert.Equal (1, Time.timeScale);
		Program.Type ("Btn_Ok_Click");
		Program.Type ("Objective");
		Program.Type ("Controll_Selection_On");
		Assert.Null (Find ("Panel_Obj"));
		Assert.Null (Find ("Obj_Panel"));
		Assert.NotNull (Find ("Controll_Selection"));
		Program.Type ("Exit");
		// Application.LoadLevel only sets SceneManager.next, and the frame that Type runs after
		// the tap makes the switch, so loadedLevel is already updated here.
		Assert.Equal (Play.MainMenu, Application.loadedLevel);
		Play.Load ("Level4", 4);
		Program.Type ("ReStart");
		Assert.Equal (Play.Level_Selection, Application.loadedLevel);
	}

	[Fact]
	public void Pausing_cancels_a_pending_control_switch_and_parking_fill () {
		Play.Load ("Level3", 3);
		Program.Type ("Change_Control");
		Program.Type ("Parking_Bar_On");
		Program.Type ("Show_Pause_panal");
		Program.Type ("ReSume");
		// This runs 76 frames, more than the delay Change_Control needs in the next test, yet the
		// walker stays hidden and Car_point remains.
		Program.Type ("1.5");
		Assert.Null (Find ("FPS Player"));
		Assert.NotNull (Find ("Car_point"));
	}

	[Fact]
	public void Change_control_gets_the_walker_into_the_car_and_out_at_player_point2 () {
		Play.Load ("Level4", 4);
		// The walker is kept in a variable because Find cannot see it once it is inactive.
		GameObject walker = Find ("FPS Player");
		Program.Type ("Change_Control");
		// Counting the tap's own frame, 47 frames (0.94 s) have run since the tap at this point
		// and 53 (1.06 s) after the next line, which pins the switch to that window.
		Program.Type ("0.9");
		Assert.NotNull (Find ("FPS Player"));
		Program.Type ("0.1");
		Assert.False (walker.activeSelf);
		Assert.Same (Find ("Car_Use").transform, walker.transform.parent);
		Assert.Equal (Play.At ("Player_Point"), walker.transform.position.ToString ());
		Program.Type ("Change_Control");
		Program.Type ("1");
		Assert.Equal (Play.At ("Player_Point2"), Play.At ("FPS Player"));
		foreach (string on in new [] { "FPS Camera", "FPS Weapons", "Enemys", "CF2_Canvas" })
			Assert.NotNull (Find (on));
		Assert.True (Find ("NPC Manager").GetComponent<NPCRegistry> ().enabled);
		Assert.Null (Find ("RCCMainCamera"));
	}

	[Fact]
	public void In_level_5_change_control_brings_out_the_real_car () {
		Play.Load ("Level5", 5);
		Program.Type ("Change_Control");
		Program.Type ("1");
		Assert.NotNull (Find ("Car"));
		Assert.Null (Find ("Dummy_Car"));
	}

	[Fact]
	public void Fire_copies_a_shot_plays_the_sound_and_waits_out_the_cool_down_through_pause_and_parking () {
		Play.Load ("Level4", 4);
		Program.Type ("Fire");
		Program.Type ("Fire");
		// The Fire original under the inactive Prefabs is left out of the tag search, so only
		// copies count; a single one after two Fire lines means the second fell within the
		// cool-down.
		Assert.Single (GameObject.FindGameObjectsWithTag ("Untagged"), o => o.name == "Fire");
		Assert.True (Find ("Fire_Sound").GetComponent<AudioSource> ().isPlaying);
		Program.Type ("2");
		Program.Type ("Fire");
		Program.Type ("Show_Pause_panal");
		Program.Type ("ReSume");
		Program.Type ("2");
		Program.Type ("Fire");
		Program.Type ("Parking_Bar_On");
		Program.Type ("2");
		Program.Type ("Fire");
		// The count is four: the first shot, plus one after each of the plain, the paused and the
		// parking 2-second waits, each of 101 frames.
		Assert.Equal (4, GameObject.FindGameObjectsWithTag ("Untagged").Count (o => o.name == "Fire"));
	}

	[Fact]
	public void Parking_fills_the_red_bar_then_freezes_the_car_and_the_passenger_walks_to_it () {
		Play.Load ("Level4", 4);
		GameObject car = Find ("Car_Use"), passenger = Find ("Passenger");
		float away = Vector3.Distance (car.transform.position, passenger.transform.position);
		Program.Type ("Parking_Bar_On");
		// 27 frames, about 0.54 s, have run since the tap, hence the loose range.
		Program.Type ("0.5");
		Assert.InRange (Find ("GamePlay").GetComponent<GamePlay> ().Red_Bar.GetComponent<Image> ().fillAmount, 0.3f, 0.7f);
		Assert.False (passenger.GetComponent<BoxCollider> ().enabled);
		Program.Type ("0.6");
		foreach (string off in new [] { "Red_Bar", "White_Bar", "Car_point" })
			Assert.Null (Find (off));
		Assert.True (car.GetComponent<Rigidbody> ().isKinematic);
		Assert.True (Find ("Change_Control").GetComponent<Button> ().interactable);
		Program.Type ("1");
		Assert.True (passenger.GetComponent<BoxCollider> ().enabled);
		Assert.True (passenger.GetComponent<Animation> ().IsPlaying ("walk"));
		// Only the yaw is compared, to one decimal place, with the angle LookRotation gives from
		// the passenger toward the car.
		Assert.Equal (Quaternion.LookRotation (car.transform.position - passenger.transform.position).eulerAngles.y, passenger.transform.rotation.eulerAngles.y, 1);
		Assert.True (Vector3.Distance (car.transform.position, passenger.transform.position) < away);
	}

	[Fact]
	public void Parking_bar_off_stops_the_fill_part_way () {
		Play.Load ("Level4", 4);
		Program.Type ("Parking_Bar_On");
		Program.Type ("0.5");
		Program.Type ("Parking_Bar_Off");
		Program.Type ("1");
		// Red_Bar is hidden after the stop, yet Car_point remains and the car is not made
		// kinematic, unlike after a full fill.
		Assert.Null (Find ("Red_Bar"));
		Assert.NotNull (Find ("Car_point"));
		Assert.False (Find ("Car_Use").GetComponent<Rigidbody> ().isKinematic);
	}

	[Fact]
	public void The_health_bar_shows_hit_points_and_zero_fails_the_level () {
		Play.Load ("Level4", 4);
		FPSPlayer walker = Find ("FPS Player").GetComponent<FPSPlayer> ();
		walker.hitPoints = 50;
		Program.Type ("");
		Assert.Equal (0.5f, Find ("HealthBar").GetComponent<Image> ().fillAmount);
		Assert.Null (Find ("Level_Faild"));
		walker.hitPoints = 0;
		Program.Type ("");
		Program.Type ("");
		Failed ();
	}

	[Fact]
	public void The_police_fails_the_level_only_within_reach () {
		Play.Load ("Level4", 4);
		// Police is built at (30, 0, 0), so this move leaves the car 2 units away and the next one
		// puts it on the same spot.
		Program.Type ("move Car_Use 28 0 0");
		Assert.Null (Find ("Level_Faild"));
		Program.Type ("move Car_Use 30 0 0");
		Program.Type ("");
		Failed ();
	}

	[Fact]
	public void Traffic_drives_its_route_in_turn_and_around_spinning_its_wheels_unless_human () {
		Play.Load ("Level4", 4);
		TraficAI traffic = Find ("Traffic_Car").GetComponent<TraficAI> ();
		int last = -1, laps = 0;
		for (int frame = 0; frame < 800; frame++) {
			float turn = traffic.tyer [1].rotation.eulerAngles.x;
			Program.Type ("");
			Assert.NotEqual (turn, traffic.tyer [1].rotation.eulerAngles.x);
			for (int stop = 0; stop < 3; stop++)
				if (stop != last && Vector3.Distance (traffic.transform.position, traffic.wayPoints [stop].position) < 2) {
					Assert.Equal ((last + 1) % 3, stop);
					laps += stop == 0 ? 1 : 0;
					last = stop;
				}
		}
		Assert.True (laps >= 2);
		traffic.Human = true;
		float still = traffic.tyer [1].rotation.eulerAngles.x;
		Program.Type ("");
		Assert.Equal (still, traffic.tyer [1].rotation.eulerAngles.x);
	}

	[Fact]
	public void Trafic_spins_its_four_wheels_every_frame () {
		Play.Load ("Level4", 4);
		GameObject[] wheels = Find ("Trafic").GetComponent<Trafic> ().Tyers;
		float[] before = wheels.Select (wheel => wheel.transform.rotation.eulerAngles.x).ToArray ();
		Program.Type ("");
		for (int i = 0; i < 4; i++)
			Assert.Equal ((before [i] + 200) % 360, wheels [i].transform.rotation.eulerAngles.x, 1);
	}

	[Fact]
	public void Traffic_stops_while_a_player_is_within_ten_units () {
		Play.Load ("Level4", 4);
		var path = Find ("Path").GetComponent<BansheeGz.BGSpline.Components.BGCcCursorChangeLinear> ();
		Assert.Equal (20, path.Speed);
		// move takes the name from the words between move and the last three numbers, so "FPS
		// Player" is found with its space; z -52 is 8 units from where Path and Trafic are built
		// at z -60, and z -45 is 15 units away.
		Program.Type ("move FPS Player -60 0 -52");
		Assert.Equal (0, path.Speed);
		Program.Type ("move FPS Player -60 0 -45");
		Assert.Equal (20, path.Speed);
	}

	[Fact]
	public void Tilt_moves_the_background_inside_its_limits_and_drifts_it_back_from_outside () {
		Play.Load ("MainMenu");
		Program.Type ("tilt 1 0 0");
		// 52 frames run with the tilt in place: one after the tilt line and 51 for the one-second
		// line.
		Program.Type ("1");
		Assert.Equal ("(1.04, 0.00, 5.00)", Play.At ("BackGround"));
		Program.Type ("move BackGround 3 0 5");
		Program.Type ("1");
		// Starting outside maxX 2, at x 3, the same 52 frames bring it to 2.48.
		Assert.Equal ("(2.48, 0.00, 5.00)", Play.At ("BackGround"));
		AccelerometerInput tilt = Find ("BackGround").GetComponent<AccelerometerInput> ();
		tilt.isVertical = true;
		tilt.minY = -1;
		tilt.maxY = 1;
		Program.Type ("tilt 0 0.1 0");
		Program.Type ("move BackGround 0 0 5");
		Assert.Equal ("(0.00, 0.10, 5.00)", Play.At ("BackGround"));
		Program.Type ("tilt 0 -0.1 0");
		Program.Type ("move BackGround 0 -2 5");
		// From y -2, below minY -1, the downward tilt leaves the position unchanged after one
		// frame, while inside the limits the upward tilt of 0.1 had moved it to 0.10.
		Assert.Equal ("(0.00, -2.00, 5.00)", Play.At ("BackGround"));
	}
}
