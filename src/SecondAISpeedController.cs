/*
 * Accelerates an AI rider along its bezierMove path by one speed unit per frame outside turns,
 * slows it inside Turn triggers, and fails the level if it reaches LevelEnd before the player's
 * motorcycle has finished.
 */
using UnityEngine;
using SWS;

public class SecondAISpeedController : MonoBehaviour
{
	[HideInInspector]
	public float maxSpeed = 230f;
	public static SecondAISpeedController instance;

	private bezierMove movement;
	private float speed;
	private bool turning;

	void Start()
	{
		movement = GetComponent<bezierMove> ();
		instance = this;
	}

	void Update()
	{
		if (speed < maxSpeed) {
			movement.speed = speed;
		}

		if (!turning) {
			if (speed < maxSpeed) {
				speed++;
			}
			Debug.Log ("Second AI Speed = " + speed);
		}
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
			// With maxSpeed 230, staying in a Turn above 115 drops speed to 161.
			if (speed > maxSpeed / 2) {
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
