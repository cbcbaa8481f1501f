using UnityEngine;

/// <summary>
/// State that outlives a scene: the chosen level, the rewarded-video flag and the parked car.
/// </summary>
public class GameManager {

	public static GameManager Instance = new GameManager ();

	public int selected_Level;
	public bool RVCheck;
	public bool car_park;
	public GameObject car;
}
