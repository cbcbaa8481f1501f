/*
 * Shows the main menu. A banner ad appears, Start finds the title and buttons, and Set_Scene
 * tweens the three buttons to markers p1, p2 and p3 one after another, then scales the title up.
 * The private handlers quit, load Level_Selection or open the two inspector URLs.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
public class My_MainMenu : MonoBehaviour {
	public string more_Fun;
	public string rate_Us;

	GameObject title;
	GameObject btn_Play;
	GameObject btn_more_Fun;
	GameObject btn_rate_Us;
	GameObject btn_Exit;



	// Use this for initialization
	void Start () {
		// Ads
		AdsManager.instance.ShowBanner ();
		title = GameObject.Find ("Title");
		btn_Play = GameObject.Find ("Btn_Play");
		btn_more_Fun = GameObject.Find ("Btn_More_Fun");
		btn_rate_Us = GameObject.Find ("Btn_Rate_Us");
		btn_Exit = GameObject.Find ("Btn_Exit");


		StartCoroutine (Set_Scene());

	}

	IEnumerator Set_Scene(){
		// This waits one frame first, then starts each button tween 0.3 s after the previous one.
		// Because the waits use scaled time, they depend on timeScale being 1.
		yield return new WaitForSeconds (0);

		iTween.MoveTo (btn_Play, iTween.Hash ("position",GameObject.Find ("p1").transform.position,"time", .3,"easetype",iTween.EaseType.easeOutBack));
		yield return new WaitForSeconds (.3f);
		iTween.MoveTo (btn_more_Fun, iTween.Hash ("position",GameObject.Find ("p2").transform.position,"time", .3,"easetype",iTween.EaseType.easeOutBack));
		yield return new WaitForSeconds (.3f);
		iTween.MoveTo (btn_rate_Us, iTween.Hash ("position",GameObject.Find ("p3").transform.position,"time", .3,"easetype",iTween.EaseType.easeOutBack));
		yield return new WaitForSeconds (.3f);

		// The title grows to scale 1 over 1.5 s.
		iTween.ScaleTo (title, iTween.Hash ("x",1,"y",1,"time",1.5,"easeType",iTween.EaseType.easeOutBack));
		yield return new WaitForSeconds (.3f);

	}

	void Exit(){
		Application.Quit ();
	}

	void Play(){
		Application.LoadLevel ("Level_Selection");
	}

	void More_Fun(){
		Application.OpenURL (more_Fun);
	}
	void Rate_Us(){
		Application.OpenURL (rate_Us);
	}
	// Update is called once per frame
	void Update () {
		// This undoes a timeScale of 0 left by a paused or finished gameplay scene.
		Time.timeScale = 1;
	}
	public void CloseCollider(){
		GameObject.Find ("BackGround").GetComponent<BoxCollider> ().enabled = false;
	}
}
