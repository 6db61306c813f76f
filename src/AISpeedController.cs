using UnityEngine;
using SWS;

/// <summary>
/// Drives a computer rider's bezierMove speed once the race has started. It ramps up by inputFactor
/// per frame to maxSpeed and is cut back to 70% of maxSpeed while inside a Turn trigger.
/// </summary>
public class AISpeedController : MonoBehaviour
{
	public float maxSpeed = 230f;
	public float inputFactor = .30f;

	private bezierMove movement;
	private AudioSource engineSound;
	private float speed;
	private bool turning;

	void Start()
	{
		movement = GetComponent<bezierMove> ();
		engineSound = GetComponent<AudioSource> ();
	}

	void Update()
	{
		if (!GameController.instance.start) {
			return;
		}

		if (!turning && speed < maxSpeed) {
			speed = Mathf.Min (speed + inputFactor, maxSpeed);
		}
		movement.speed = speed;
	}

	public void KillSound(bool state)
	{
		engineSound.mute = state;
	}

	void OnTriggerEnter(Collider other)
	{
		if (other.tag == "LevelEnd") {
			if (!RMCRealisticMotorcycleController.instance.finish) {
				GameController.instance.OnLevelFail ();
			}
		}
	}

	void OnTriggerStay(Collider other)
	{
		if (other.tag == "Turn") {
			if (speed > maxSpeed * 0.7f) {
				speed = maxSpeed * 0.7f;
			}
			turning = true;
		}
	}

	void OnTriggerExit(Collider other)
	{
		if (other.tag == "Turn") {
			turning = false;
		}
	}
}
