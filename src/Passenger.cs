/*
 * Keeps a passenger's collider off until GameManager reports the car parked. It then walks the
 * passenger toward the car with iTween.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Passenger : MonoBehaviour {

	// Use this for initialization
	void Start () {
		gameObject.GetComponent<BoxCollider> ().enabled = false;
	}
	
	// Update is called once per frame
	void Update () {
		// While car_park stays true, a new StartWalking starts every frame. Each one aims a fresh
		// MoveTo at the car's current position.
		if (GameManager.Instance.car_park) {
			print ("Passenger Move");
			StartCoroutine (StartWalking ());
		}
	
	}
	IEnumerator StartWalking(){
		gameObject.GetComponent<BoxCollider> ().enabled = true;
		print ("StartWalking call");
		gameObject.GetComponent<Animation> ().Play ("walk");
		transform.LookAt (GameManager.Instance.car.transform.position);
		iTween.MoveTo (gameObject, iTween.Hash("position",GameManager.Instance.car.transform.position,"Time",5,"easeType",iTween.EaseType.linear));
		yield return new WaitForSeconds (0);
	}
}
