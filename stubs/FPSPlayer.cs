// Stand-in for the first-person add-on, not the add-on itself: the walker's hit points and the NPC
// registry that the level switches on.
using UnityEngine;

public class FPSPlayer : MonoBehaviour {
	public float hitPoints;
}

public class NPCRegistry : MonoBehaviour { }
