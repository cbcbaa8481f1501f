// Stand-in for the car camera of the vehicle add-on, not the add-on itself: only the car it follows.
using UnityEngine;

public class RCCCarCamera : MonoBehaviour {
	public Transform playerCar;
}
