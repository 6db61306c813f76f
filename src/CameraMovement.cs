using UnityEngine;

/// <summary>
/// The challenge camera: keeps its offset from the player's bike each frame until stop is set.
/// </summary>
public class CameraMovement : MonoBehaviour {
	public bool stop;
	public Vector3 offset = new Vector3(0f, 3f, -8f);

	void LateUpdate() {
		if (!stop && RMCRealisticMotorcycleController.instance != null) {
			transform.position = RMCRealisticMotorcycleController.instance.transform.position + offset;
		}
	}
}
