// Stand-in for Unity's standard assets SmoothFollow: keeps the camera behind and above the player's bike
// each frame until stop.
using UnityEngine;

namespace UnityStandardAssets.Utility {
	public class SmoothFollow : MonoBehaviour {
		public bool stop;
		public float distance = 10f;
		public float height = 5f;

		void LateUpdate() {
			Transform target = RMCRealisticMotorcycleController.instance?.transform;
			if (!stop && target != null) {
				transform.position = target.position - target.forward * distance + Vector3.up * height;
			}
		}
	}
}
