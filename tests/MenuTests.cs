/*
 * Drives the splash, main menu and level-select scenes with Program.Type inputs, then checks scene
 * indices, positions, collider states and saved data. Each test starts with Play.Load, which
 * clears PlayerPrefs, replaces GameManager.Instance and resets the time scale and quit flag.
 * Because of this, no test depends on another. Parallel runs are disabled because these statics
 * are global.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class MenuTests {

	[Fact]
	public void Splash_loads_the_main_menu_after_ten_seconds_not_before () {
		Play.Load ("Splash");
		// The inputs 9.9 and 0.1 add up to 10, so the scene is checked just short of that mark and
		// then right at it.
		Program.Type ("9.9");
		Assert.Equal (Play.Splash, Application.loadedLevel);
		Program.Type ("0.1");
		Assert.Equal (Play.MainMenu, Application.loadedLevel);
	}

	[Fact]
	public void Main_menu_slides_the_buttons_in_one_after_another_then_scales_the_title () {
		Play.Load ("MainMenu");
		Program.Type ("0.4");
		Assert.Equal (Play.At ("p1"), Play.At ("Btn_Play"));
		// At 0.4 only Btn_Play must have reached its point, while Btn_More_Fun must not have
		// reached p2 yet.
		Assert.NotEqual (Play.At ("p2"), Play.At ("Btn_More_Fun"));
		Program.Type ("2.5");
		Assert.Equal (Play.At ("p2"), Play.At ("Btn_More_Fun"));
		Assert.Equal (Play.At ("p3"), Play.At ("Btn_Rate_Us"));
		Assert.Equal (1, GameObject.Find ("Title").transform.localScale.x);
	}

	[Fact]
	public void Main_menu_buttons_open_addresses_close_the_collider_quit_and_play () {
		Play.Load ("MainMenu");
		TextWriter screen = Console.Out;
		StringWriter output = new StringWriter ();
		// Output is captured so the printed open commands can be searched. The original writer is
		// restored before any assert runs, so a failing assert leaves Console unchanged.
		Console.SetOut (output);
		Program.Type ("More_Fun");
		Program.Type ("Rate_Us");
		Console.SetOut (screen);
		My_MainMenu menu = GameObject.Find ("MainMenu").GetComponent<My_MainMenu> ();
		Assert.Contains ("open " + menu.more_Fun, output.ToString ());
		Assert.Contains ("open " + menu.rate_Us, output.ToString ());
		Program.Type ("CloseCollider");
		Assert.False (Play.Open ("BackGround"));
		Program.Type ("Exit");
		Assert.True (SceneManager.quit);
		Program.Type ("Play");
		Assert.Equal (Play.Level_Selection, Application.loadedLevel);
	}

	[Fact]
	public void Level_select_opens_level1_and_only_the_levels_saved_open () {
		Play.Load ("Level_Selection");
		Program.Type ("");
		Assert.True (Play.Open ("Level1"));
		for (int i = 2; i <= 12; i++)
			Assert.False (Play.Open ("Level" + i));
		// level5 is saved false and level6 true, yet the asserts below expect Level5 open and
		// Level6 closed.
		PlayerPrefsX.SetBool ("level5", false);
		PlayerPrefsX.SetBool ("level6", true);
		PlayerPrefs.SetInt ("Last-Unloacklevel", 3);
		// Application.LoadLevel is used instead of Play.Load, because Play.Load calls
		// PlayerPrefs.DeleteAll and would wipe the values just saved.
		Application.LoadLevel ("Level_Selection");
		Program.Type ("");
		Program.Type ("");
		Assert.True (Play.Open ("Level3"));
		Assert.Null (GameObject.Find ("Lock3"));
		Assert.True (Play.Open ("Level5"));
		Assert.False (Play.Open ("Level4"));
		Assert.False (Play.Open ("Level6"));
	}

	[Fact]
	public void A_locked_level_refuses_the_tap_and_back_goes_to_the_main_menu () {
		Play.Load ("Level_Selection");
		Program.Type ("Select_Level Level2");
		Program.Type ("1");
		Assert.Equal (Play.Level_Selection, Application.loadedLevel);
		Assert.Equal ("(2.00, 0.00, 0.00)", Play.At ("Level2"));
		Program.Type ("Goto_Car_Selection");
		Assert.Equal (Play.MainMenu, Application.loadedLevel);
	}

	[Fact]
	public void An_open_level_bobs_then_shows_loading_and_loads_its_level () {
		Play.Load ("Level_Selection");
		Program.Type ("Select_Level Level1");
		Program.Type ("0.5");
		Assert.NotEqual ("(0.00, 0.00, 0.00)", Play.At ("Level1"));
		Program.Type ("0.34");
		Assert.True (GameObject.Find ("Loading").GetComponent<SpriteRenderer> ().enabled);
		Assert.Equal (1, GameManager.Instance.selected_Level);
		Program.Type ("");
		// Level1 was selected, so build index 2 + 1 = 3 must be loaded.
		Assert.Equal (Play.Level_Selection + 1, Application.loadedLevel);
	}

	[Fact]
	public void Rewarded_video_with_no_ad_says_not_loaded_and_a_reward_opens_the_next_level () {
		Play.Load ("Level_Selection");
		Program.Type ("ShowVideoDialodBox");
		Assert.NotNull (GameObject.Find ("Video_DialogBox"));
		Program.Type ("Close_Dialod");
		Assert.Null (GameObject.Find ("Video_DialogBox"));
		Program.Type ("SHOwRV");
		Assert.NotNull (GameObject.Find ("Panel_AdsNotLoad"));
		Program.Type ("Close_Dialod");
		// RVCheck is still unset here, so Reward is expected to leave the not-loaded panel
		// showing.
		Program.Type ("Reward");
		Assert.NotNull (GameObject.Find ("Panel_AdsNotLoad"));
		// With Last-Unloacklevel at 2, a reward is expected to clear RVCheck, close the panel and
		// open Level3.
		PlayerPrefs.SetInt ("Last-Unloacklevel", 2);
		GameManager.Instance.RVCheck = true;
		Program.Type ("Reward");
		Program.Type ("");
		Assert.False (GameManager.Instance.RVCheck);
		Assert.Null (GameObject.Find ("Panel_AdsNotLoad"));
		Assert.True (Play.Open ("Level3"));
	}
}
