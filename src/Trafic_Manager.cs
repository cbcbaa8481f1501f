/*
 * Pauses a spline traffic path while any Player-tagged object is within 10 units of this object,
 * switching the cursor speed between 20 and 0 each physics step.
 */
using UnityEngine;

public class Trafic_Manager : MonoBehaviour {

	public GameObject Path;
	public GameObject[] Player;
	public GameObject[] Enemy;
	public GameObject[] Trafic ;
	private float player_dist;
	private float trafic_dist;
	private float enemy_dist;
	public bool trafic_move = true;
	// Use this for initialization
	void Start () {
		
	}
	
	void FixedUpdate () {
		// The tagged players are re-collected every step, so players who spawn or switch on are
		// counted.
		Player = GameObject.FindGameObjectsWithTag ("Player");
		Dist_Check ();
		if (trafic_move) {
			print ("True");
			Path.GetComponent<BansheeGz.BGSpline.Components.BGCcCursorChangeLinear> ().Speed = 20;
		} else {
			print ("False");
			Path.GetComponent<BansheeGz.BGSpline.Components.BGCcCursorChangeLinear> ().Speed = 0;
		}
	}

	void Dist_Check(){
		// Resetting to true first means traffic stops only while a player is currently near. The
		// loop breaks on the first close one.
		trafic_move = true;
		print ("Dist_Check");
			for (int i = 0; i < Player.Length; i++) {
				print ("Loop Run");
				player_dist = Vector3.Distance (Player [i].transform.position, transform.position);
				print (player_dist);
				if (player_dist < 10) {
				print ("IF");
					trafic_move = false;
					break;
				}
			}
	}
}
