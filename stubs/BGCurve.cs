// Stand-in for the BG Curve spline add-on, not the add-on itself: the cursor speed of a path.
using UnityEngine;

namespace BansheeGz.BGSpline.Components {

	public class BGCcCursorChangeLinear : MonoBehaviour {
		public float Speed;
	}
}
