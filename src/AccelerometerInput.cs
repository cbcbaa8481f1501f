/*
 * Moves this object by device tilt. Each axis is enabled on its own. Horizontal motion is clamped
 * to a range, and vertical motion only moves toward a bound while inside it.
 */
using UnityEngine;

public class AccelerometerInput : MonoBehaviour
{

	public bool isHorizontal;
	public float minX;
	public float maxX;

	public bool isVertical;
	public float minY;
	public float maxY;

	public float speed ;
	void Update()
		
	{
		// Inside (minX, maxX) the tilt drives x at speed units per g per second. Outside that
		// range the object drifts back at 0.5 units per second. A position exactly at minX falls
		// to the last branch and drifts left by 0.5.
		if (isHorizontal) {
			if (gameObject.transform.position.x > minX && gameObject.transform.position.x < maxX) {
				transform.Translate (Input.acceleration.x * Time.deltaTime * speed, 0, 0);
			} else if (gameObject.transform.position.x < minX) {
				transform.Translate (0.5f * Time.deltaTime, 0, 0);
			} else {
				transform.Translate (-0.5f * Time.deltaTime, 0, 0);
			}

		}

		if (isVertical) {
			// Above minY the tilt may move it down, below maxY up: one move a frame.
			if (gameObject.transform.position.y > minY && Input.acceleration.y < 0) {
				// Unlike the horizontal branch, this move is not scaled by Time.deltaTime or
				// speed. A tilt of -0.2 moves it 0.2 units down in a single frame.
				transform.Translate (0, Input.acceleration.y, -Input.acceleration.z);
			}
			if (gameObject.transform.position.y < maxY && Input.acceleration.y > 0) {
				transform.Translate (0, Input.acceleration.y,-Input.acceleration.z);
			}
		}
    

    
	}
}
