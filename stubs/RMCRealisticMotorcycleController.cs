// Stand-in for the RMC realistic motorcycle package's controller: a small bike that speeds up, slows,
// reverses and steers on the on-screen button flags while the race runs, with no real physics.
using System;
using UnityEngine;

public class RMCRealisticMotorcycleController : MonoBehaviour {
	public static RMCRealisticMotorcycleController instance;

	public bool finish;
	public bool IsForwad, IsBack, IsLeft, IsRight;
	public float acceleration = 10f;
	public float maxSpeed = 30f;
	public float steerSpeed = 60f;
	public float speed;

	bool buttonMode;
	AudioSource engineSound;

	void Start() {
		instance = this;
		engineSound = GetComponent<AudioSource>();
	}

	void Update() {
		GameController race = GameController.instance;
		if (!race.start || race.finish) {
			return;
		}
		float dt = Time.deltaTime;
		if (buttonMode) {
			if (IsForwad) {
				speed = Math.Min(speed + acceleration * dt, maxSpeed);
			} else if (IsBack) {
				speed = Math.Max(speed - acceleration * dt, -maxSpeed / 4f);
			}
			if (IsLeft != IsRight) {
				transform.Rotate(Vector3.up, (IsRight ? steerSpeed : -steerSpeed) * dt);
			}
		}
		transform.position = transform.position + transform.forward * (speed * dt);
	}

	public void SetButtonMode(bool state) {
		buttonMode = state;
	}

	public void KillSound(bool state) {
		engineSound.mute = state;
	}

	void OnTriggerEnter(Collider other) {
		if (other.tag == "LevelEnd" && !GameController.instance.finish) {
			finish = true;
			GameController.instance.OnLevelWin();
		} else if (other.tag == "Coin") {
			GameController.instance.PlaySoundEffect();
			other.GetComponent<CoinRotation>().StartFloating();
		}
	}
}
