// Stand-in for the SWS path-following package's bezierMove: the path is the object's forward line,
// ridden at speed units a second of scaled time.
using UnityEngine;

namespace SWS {
	public class bezierMove : MonoBehaviour {
		public float speed;

		void Update() {
			transform.position = transform.position + transform.forward * (speed * Time.deltaTime);
		}
	}
}
