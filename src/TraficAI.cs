/*
 * Drives a traffic car or pedestrian through child waypoints of Points with a CharacterController.
 * It turns toward the target and applies a downward pull, and spins the wheel transforms when it
 * is not Human.
 */
using UnityEngine;

public class TraficAI : MonoBehaviour {
	public Transform[] tyer;
	public GameObject Points;

	public Transform[] wayPoints;

	//rotate speed
	public int rotationSpeed;

	public bool check;

	public float speed;
	private CharacterController cc;
	private Vector3 direction;
	private Transform destination;

	public bool Human;
	public float Tyer_speed = 200;
	private bool canIMove;
	private int index;
	public int gravity = 10;
	void Awake(){
		// The wayPoints array must already hold at least Points' child count, or this indexing
		// throws.
		for (int i = 0; i < Points.transform.childCount; i++) {
			wayPoints [i] = Points.transform.GetChild (i);
		}
	}
	// Use this for initialization
	void Start () {
		canIMove = true;
		index = 0;
		cc = gameObject.GetComponent<CharacterController> ();
		destination = wayPoints [index];
	}
	// Update is called once per frame
	void Update () {
		if (canIMove) {
			QuickMove (destination);
		}
		// Within 2 units of the target, the index advances to the next waypoint.
		if (Vector3.Distance (transform.position, destination.position) < 2f) {
			if (index < wayPoints.Length) {
				index++;
			} else {
				index = 0;
			}
			if (index < wayPoints.Length) {
				destination = wayPoints [index];
			}
		}
		if (!Human) {
			tyer [0].Rotate (200 , 0, 0);
			tyer [1].Rotate (Tyer_speed, 0, 0);
			tyer [2].Rotate (Tyer_speed, 0, 0);
			tyer [3].Rotate (Tyer_speed, 0, 0);
		}
			
	}


	void QuickMove(Transform t) {
		direction = (t.position - transform.position);
		// The Lerp factor is Time.deltaTime times rotationSpeed. At 0.02 s and a speed of 5, each
		// frame turns 10% toward the target.
		transform.rotation = Quaternion.Lerp(transform.rotation, Quaternion.LookRotation(t.position - transform.position), Time.deltaTime * rotationSpeed);
		direction = direction.normalized;
		// The y component is lowered after normalizing. With gravity 10 at 0.02 s, y drops by 0.2
		// before the move is scaled by speed.
		direction.y = direction.y -gravity* Time.deltaTime;
		cc.Move ((direction* Time.deltaTime) * speed);
	} 
	void Rotate_Tyer(){
		for (int i = 0; i < tyer.Length; i++) {
			tyer [i].Rotate (200, 0, 0);
		}
	}
}
