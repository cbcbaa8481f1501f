/*
 * Mirrors FPSPlayer.hitPoints into a health bar, and raises failure and gamestop on GamePlay when
 * hit points reach 0 or below.
 */
using UnityEngine;

public class Player_health : MonoBehaviour {

	float Inital_Health;

	public float health = 100;
	public int Decrease_Health  = 5;
	public float value = 1f;

	void Start () {
		Inital_Health  = health;
		gameObject.GetComponent<FPSPlayer> ().hitPoints = health;
	}
	
	// Update is called once per frame
	void Update () {
		// The fill is current over initial hit points. For example, 40 / 100 gives 0.4.
		value = gameObject.GetComponent<FPSPlayer> ().hitPoints / Inital_Health;
		GameObject.Find ("HealthBar").GetComponent<UnityEngine.UI.Image> ().fillAmount = value;
		health = gameObject.GetComponent<FPSPlayer> ().hitPoints;

		if (health <= 0) {
			GameObject.Find ("GamePlay").GetComponent<GamePlay> ().Level_Faild.SetActive (true);
			GameObject.Find ("GamePlay").GetComponent<GamePlay> ().Level_Faild2.SetActive (true);
			GameObject.Find ("GamePlay").GetComponent<GamePlay> ().gamestop = true;
		}
	}

	public void Health_Update(){
		
		// Update overwrites health and value from hitPoints on the next frame.
		health = health - Decrease_Health;

		value = health / Inital_Health;
	}
}
