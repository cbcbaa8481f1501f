using UnityEngine;

/// <summary>
/// Spins exactly four wheels each frame; Tyers needs at least four entries.
/// </summary>
public class Trafic : MonoBehaviour {
	public GameObject[] Tyers ;
	public float Tyer_speed = 200;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		// Rotation is per frame, not scaled by deltaTime, so wheel spin depends on frame rate.
		Tyers [0].transform.Rotate (Tyer_speed, 0, 0);
		Tyers [1].transform.Rotate (Tyer_speed, 0, 0);
		Tyers [2].transform.Rotate (Tyer_speed, 0, 0);
		Tyers [3].transform.Rotate (Tyer_speed, 0, 0);
	}
}
