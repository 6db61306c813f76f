/*
 * Builds each scene's objects in code and hands them straight to the controllers' fields, as a
 * loaded scene file would. Make creates a named object with its parent and active state, and Rider
 * and Trigger add positions and box colliders on top of it. Engine.LoadScene runs Menu and Race
 * through Host's registry. Only objects active in the hierarchy get their scripts started and get
 * tested for triggers.
 */
using SWS;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.Utility;

/// <summary>
/// Scene 0 (menu) and scene 1 (race) as their scene files would hold them: every field filled, the
/// objects shown or hidden as a freshly loaded scene has them, and the inspector's values set.
/// </summary>
public static class Scenes {
	/// <summary>
	/// The z of the LevelEnd trigger.
	/// </summary>
	public const float trackLength = 2000f;

	public static SelectionController Menu() {
		SelectionController menu = Make("SelectionController").AddComponent<SelectionController>();
		menu.gameObject.AddComponent<AudioSource>();
		Make("SwipeManager").AddComponent<SwipeManager>();
		menu.showRoom = Make("showRoom", null, false);
		// Ground is showRoom's first child, and Host.Status and the tests reach it with
		// GetChild(0).
		GameObject ground = Make("Ground", menu.showRoom);
		ground.AddComponent<GroundRotate>();
		// The bikes hang under Ground, and only vehicle0 starts shown.
		menu.vehicle = new[] { Make("vehicle0", ground), Make("vehicle1", ground, false), Make("vehicle2", ground, false) };
		menu.mainPanel = Make("mainPanel");
		menu.selectionPanel = Make("selectionPanel", null, false);
		menu.modePanel = Make("modePanel", null, false);
		menu.transitionPanel = Make("transitionPanel", null, false);
		menu.transitionPanel.AddComponent<Animator>();
		menu.loadingPanel = Make("loadingPanel", null, false);
		menu.noCashPanel = Make("noCashPanel", null, false);
		menu.noCashPanel.AddComponent<Animator>();
		menu.lockImage = Make("lockImage", menu.selectionPanel, false);
		menu.lockBtn = Make("lockBtn", menu.selectionPanel, false);
		// Price is lockBtn's first child, and the tests read its Text through GetChild(0).
		Make("Price", menu.lockBtn).AddComponent<Text>();
		menu.selectBtn = Make("selectBtn", menu.selectionPanel);
		menu.noCashText = Make("noCashText", menu.noCashPanel);
		menu.noInternetText = Make("noInternetText", menu.noCashPanel, false);
		menu.totalCash = Make("totalCash").AddComponent<Text>();
		// The loading bar; its fillAmount prints in whole tenths.
		menu.slider = Make("slider", menu.loadingPanel).AddComponent<Image>();
		menu.click = new AudioClip { name = "click" };
		return menu;
	}

	/// <summary>
	/// The track runs along z from 0 to the LevelEnd trigger, with two Turn triggers on the way; the
	/// player's lane is x 0 with its coins, the computer riders ride at x 4 and -4. The Turn and
	/// LevelEnd triggers lie in environment 0, which free ride hides.
	/// </summary>
	public static GameController Race() {
		GameController race = Make("GameController").AddComponent<GameController>();
		race.audioSource = race.gameObject.AddComponent<AudioSource>();
		race.freeCam = Make("freeCam");
		race.freeCam.AddComponent<SmoothFollow>();
		race.challengeCam = Make("challengeCam");
		race.challengeCam.AddComponent<CameraMovement>();

		// The three player bikes share x 0 and get acceleration 200 and top speed 400 instead of
		// the controller's defaults of 10 and 30.
		race.vehicle = new GameObject[3];
		for (int i = 0; i < 3; i++) {
			race.vehicle[i] = Rider("vehicle" + i, 0f);
			RMCRealisticMotorcycleController bike = race.vehicle[i].AddComponent<RMCRealisticMotorcycleController>();
			bike.acceleration = 200f;
			bike.maxSpeed = 400f;
		}

		// Hiding enviroment0 takes its Turn and LevelEnd triggers out of the trigger checks, since
		// only objects active in the hierarchy are tested. enviroment3 starts hidden.
		race.enviroment = new[] { Make("enviroment0"), Make("enviroment1"), Make("enviroment2"), Make("enviroment3", null, false) };
		// Boxes are centred on their position, so this Turn spans z 800 to 1000. Being 40 wide, it
		// covers the lanes at x -4, 0 and 4: the reach is (40 + 1) / 2 = 20.5.
		Trigger("Turn", race.enviroment[0], 900f, 200f);
		Trigger("Turn", race.enviroment[0], 1600f, 200f);
		// LevelEnd spans z 1995 to 2005. A rider's box, 2 deep, touches it once the rider passes z
		// 1994.
		Trigger("LevelEnd", race.enviroment[0], trackLength, 10f);
		race.particleEffect = Make("particleEffect", null, false);
		race.aiParticleEffect = Make("aiParticleEffect");

		race.aiAgent = new GameObject[4];
		for (int i = 0; i < 4; i++) {
			// Each computer rider moves by its bezierMove, whose speed the added speed controller
			// sets.
			race.aiAgent[i] = Rider("aiAgent" + i, i < 3 ? 4f : -4f);
			race.aiAgent[i].AddComponent<bezierMove>();
			if (i < 3) {
				race.aiAgent[i].AddComponent<AISpeedController>();
			} else {
				race.aiAgent[i].AddComponent<SecondAISpeedController>();
			}
		}

		race.levelWin = Make("levelWin", null, false);
		race.levelFail = Make("levelFail", null, false);
		race.levelPause = Make("levelPause", null, false);
		race.loading = Make("loading", null, false);
		race.slider = Make("slider", race.loading).AddComponent<Image>();
		race.movementButton = Make("movementButton", null, false);
		race.speedButton = Make("speedButton");
		race.countDown = Make("countDown", null, false);
		race.clip = new AudioClip { name = "win" };
		race.click = new AudioClip { name = "click" };
		race.coin = new AudioClip { name = "coin" };

		// The coins at z 100, 200 and 300 sit at the root, outside any environment, so hiding
		// environments never removes them.
		for (int z = 100; z <= 300; z += 100) {
			Trigger("Coin", null, z, 10f).AddComponent<CoinRotation>();
		}
		return race;
	}

	/// <summary>
	/// Hiding an object here prints nothing, because Engine mutes output while it builds a scene. A
	/// null parent leaves the object at the root.
	/// </summary>
	static GameObject Make(string name, GameObject parent = null, bool active = true) {
		GameObject obj = new GameObject(name);
		obj.transform.parent = parent?.transform;
		obj.SetActive(active);
		return obj;
	}

	static GameObject Rider(string name, float x) {
		GameObject rider = Make(name);
		rider.transform.position = new Vector3(x, 0f, 0f);
		rider.AddComponent<AudioSource>();
		// Riders' boxes aren't triggers, so they only meet trigger boxes. A computer rider at x 4
		// reaches (1 + 2) / 2 = 1.5 across toward a coin at x 0, which is short of the gap of 4,
		// so only the bikes at x 0 collect coins.
		rider.AddComponent<BoxCollider>().size = new Vector3(1f, 2f, 2f);
		return rider;
	}

	static GameObject Trigger(string tag, GameObject parent, float z, float length) {
		GameObject trigger = Make(tag, parent);
		trigger.tag = tag;
		trigger.transform.position = new Vector3(0f, 0f, z);
		BoxCollider box = trigger.AddComponent<BoxCollider>();
		box.isTrigger = true;
		// Coins are 2 across and other triggers 40. All of them are 4 high and length deep along
		// z.
		box.size = new Vector3(tag == "Coin" ? 2f : 40f, 4f, length);
		return trigger;
	}
}
