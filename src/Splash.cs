/*
 * Initializes Unity Ads, then loads MainMenu after ten scaled seconds.
 */
using UnityEngine;
using System.Collections;

public class Splash : MonoBehaviour {

    void Start()
    {
		UnityEngine.Advertisements.Advertisement.Initialize ("YOUR_UNITY_ADS_GAME_ID");
		StartCoroutine (Goto_Main_Menu ());
    }
    IEnumerator Goto_Main_Menu(){
		yield return new WaitForSeconds (10);
		Application.LoadLevel ("MainMenu");
	}
   
   
}
