/*
 * Drives the level-select scene. Start marks the stored "Last-Unloacklevel" as open, then
 * Set_Scene opens levels 2 to 12 whose "levelN" flag is false. Select_Level bounces the chosen
 * button and loads "Level" plus its tag. The rewarded-video methods can unlock one more level when
 * GameManager.Instance.RVCheck is set.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
public class Level_Selection : MonoBehaviour {

	// Use this for initialization
	void Start () {

		// If "Last-Unloacklevel" was never saved, GetInt returns 0, so this writes "level0". Level
		// 1 has no lock check.
		PlayerPrefsX.SetBool ("level"+PlayerPrefs.GetInt("Last-Unloacklevel") , false);
		StartCoroutine (Set_Scene());

	}
	void Update(){
		// A gameplay scene may hand over with timeScale at 0. Forcing it back to 1 keeps the
		// scaled waits and Invoke here running.
		Time.timeScale = 1;
	}
	IEnumerator Set_Scene(){
		yield return new WaitForSeconds (0);
		// A missing key defaults to true, which means locked. Only an explicit false opens a
		// level.
		if (!PlayerPrefsX.GetBool ("level2" , true)) {
			Unlock_Level (2);
		}
		if (!PlayerPrefsX.GetBool ("level3" , true)) {
			Unlock_Level (3);
		}
		if (!PlayerPrefsX.GetBool ("level4" , true)) {
			Unlock_Level (4);
		}
		if (!PlayerPrefsX.GetBool ("level5" , true)) {
			Unlock_Level (5);
		}
		if (!PlayerPrefsX.GetBool ("level6" , true)) {
			Unlock_Level (6);
		}
		if (!PlayerPrefsX.GetBool ("level7" , true)) {
			Unlock_Level (7);
		}
		if (!PlayerPrefsX.GetBool ("level8" , true)) {
			Unlock_Level (8);
		}
		if (!PlayerPrefsX.GetBool ("level9" , true)) {
			Unlock_Level (9);
		}
		if (!PlayerPrefsX.GetBool ("level10" , true)) {
			Unlock_Level (10);
		}
		if (!PlayerPrefsX.GetBool ("level11" , true)) {
			Unlock_Level (11);
		}
		if (!PlayerPrefsX.GetBool ("level12" , true)) {
			Unlock_Level (12);
		}
	}
	/// <summary>
	/// The lock object must be active, because Find ignores inactive objects. Its parent's
	/// BoxCollider is enabled, presumably to make that button selectable.
	/// </summary>
	void Unlock_Level(int i){
		GameObject levelLock = GameObject.Find ("Lock" + i);
		levelLock.transform.parent.gameObject.GetComponent<BoxCollider> ().enabled =  true;
		levelLock.SetActive (false);
	}
	public static int Counter;

    public IEnumerator Select_Level(GameObject button){
		iTween.MoveTo (button, iTween.Hash ("y", (button.transform.position.y+.3), "time", .2, "easetype", iTween.EaseType.linear, "loopType", iTween.LoopType.pingPong));
		yield return new WaitForSeconds (.9f);
		// The button tag must be a plain integer, or int.Parse throws before the scene loads. A
		// tag of "4" loads "Level4".
		GameManager.Instance.selected_Level = int.Parse(button.tag);
		GameObject.Find ("Loading").GetComponent<SpriteRenderer> ().enabled = true;
		GameObject.Find ("Loading").GetComponent<BoxCollider> ().enabled = true;
		Application.LoadLevel ("Level"+GameManager.Instance.selected_Level);
		print ("Select_Level");
	}

	void Goto_Car_Selection(){
		// Ads
		AdsManager.instance.ShowAd ();
		Application.LoadLevel ("MainMenu");
	}
	public GameObject Video_DialogBox;
	public GameObject Panel_AdsNotLoad;
	public void ShowVideoDialodBox(){
		RewardedVideoAdTest.instance.LoadRewardedVideo ();
		Video_DialogBox.SetActive (true);
	}
	public void ShowPanel_AdsNotLoad(){
		RewardedVideoAdTest.instance.LoadRewardedVideo ();
		Panel_AdsNotLoad.SetActive (true);
	}
	public void Close_Dialod(){
		RewardedVideoAdTest.instance.LoadRewardedVideo ();
		Video_DialogBox.SetActive (false);
		Panel_AdsNotLoad.SetActive (false);
	}
	public void Play_Video(){
		Close_Dialod ();

		Reward ();
	}
	public void Reward(){
		
		if (GameManager.Instance.RVCheck) {
			print ("reward");
			// Reward moves the unlock pointer one past its stored value and opens that level. For
			// example, 3 becomes 4 and sets "level4" false. The scene is then reloaded so
			// Set_Scene redraws the locks.
			PlayerPrefs.SetInt ("Last-Unloacklevel", PlayerPrefs.GetInt ("Last-Unloacklevel") + 1);
			PlayerPrefsX.SetBool ("level"+PlayerPrefs.GetInt("Last-Unloacklevel") , false);
			GameManager.Instance.RVCheck = false;
			Application.LoadLevel (Application.loadedLevel);
		} else {
			print ("v not av");
			Panel_AdsNotLoad.SetActive (true);
			Video_DialogBox.SetActive (false);
		}
	}

	public void SHOwRV(){
		if (RewardedVideoAdTest.instance.isLoaded) {
			// Reward runs two scaled seconds later and unlocks only if RVCheck is true by then.
			// Otherwise it shows the not-loaded panel.
			Invoke ("Reward" ,2);
			RewardedVideoAdTest.instance.ShowRewardedVideo ();
			RewardedVideoAdTest.instance.isLoaded = false;
		} else {
			Panel_AdsNotLoad.SetActive (true);
			Video_DialogBox.SetActive (false);
			print ("v not av");
		}
	}


}
