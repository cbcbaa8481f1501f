using UnityEngine;

/// <summary>
/// Checkpoints: each child is visited, and hidden, once Car_Use comes within distance of it.
/// AllVisit turns true when every child has been visited.
/// </summary>
public class Way_Points : MonoBehaviour {

	public float distance = 5;
	public bool AllVisit;

	void Update () {
		Transform car = GameObject.Find ("Car_Use").transform;
		AllVisit = true;
		for (int i = 0; i < transform.childCount; i++) {
			GameObject point = transform.GetChild (i).gameObject;
			if (point.activeSelf && Vector3.Distance (point.transform.position, car.position) <= distance)
				point.SetActive (false);
			if (point.activeSelf)
				AllVisit = false;
		}
	}
}
