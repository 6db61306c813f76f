/*
 * Runs the game's two scenes without a window. The constructor registers the scene builders with
 * Engine, loads scene 0 and runs one frame. Command then turns each text line into frames, a
 * simulated touch, a network switch or a call on the open scene's controller. The scene field is
 * set by whichever builder Engine last ran, and it picks where calls go and what Status reports.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using SWS;
using UnityEngine;

/// <summary>
/// Does the engine's part: registers the two scenes, loads scene 0, runs frames at 60 a second and
/// carries out typed commands, one a line.
/// </summary>
public class Host {
	public const float frameTime = 1f / 60f;

	public int scene;
	public SelectionController menu;
	public GameController race;

	public Host() {
		Engine.scenes[0] = () => { scene = 0; menu = Scenes.Menu(); };
		Engine.scenes[1] = () => { scene = 1; race = Scenes.Race(); };
		ConsoliAds.Instance.rateUsURL = "https://example.com/rate";
		ConsoliAds.Instance.moreFunURL = "https://example.com/more-games";
		Engine.LoadScene(0);
		// Runs Start on the menu's scripts before any command arrives.
		Engine.Frame(frameTime);
	}

	public void Command(string line) {
		string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0) {
			return;
		}
		if (words[0] == "internet" && words.Length == 2 && (words[1] == "on" || words[1] == "off")) {
			Application.internetReachability = words[1] == "on" ? NetworkReachability.ReachableViaLocalAreaNetwork : NetworkReachability.NotReachable;
			return;
		}
		// A word that isn't an invariant-culture number becomes NaN and rejects the whole line, so
		// "SelectBike one" prints unknown command.
		float[] numbers = words.Skip(1).Select(word => float.TryParse(word, NumberStyles.Float, CultureInfo.InvariantCulture, out float n) ? n : float.NaN).ToArray();
		if (numbers.Any(float.IsNaN)) {
			Console.WriteLine("unknown command: " + line);
		} else if (words[0] == "wait" && numbers.Length == 1) {
			// Seconds round to whole frames, so "wait 0.4" runs 24 frames. A wait under half a
			// frame runs none but still prints the status.
			for (int i = (int)Math.Round(numbers[0] / frameTime); i > 0; i--) {
				Engine.Frame(frameTime);
			}
			Console.WriteLine(Status());
		} else if (words[0] == "swipe" && numbers.Length == 2) {
			// Touch flags last one frame, so the press and the release each get a frame of their
			// own; "swipe 150 0" releases at 790, 360.
			Input.Touch(new Vector3(640f, 360f, 0f), true);
			Engine.Frame(frameTime);
			Input.Touch(new Vector3(640f + numbers[0], 360f + numbers[1], 0f), false);
			Engine.Frame(frameTime);
		} else {
			MonoBehaviour controller = scene == 0 ? menu : race;
			// Needs a public method with one int parameter per number. Each number is then cast to
			// int, which drops any fraction.
			MethodInfo method = controller.GetType().GetMethod(words[0], numbers.Select(n => typeof(int)).ToArray());
			if (method == null || method.ReturnType != typeof(void)) {
				Console.WriteLine("unknown command: " + line);
			} else {
				Engine.Call(() => method.Invoke(controller, numbers.Select(n => (object)(int)n).ToArray()));
			}
		}
	}

	/// <summary>
	/// The showroom ground's turn in scene 0; in scene 1 each active rider's position and speed.
	/// </summary>
	public string Status() {
		if (scene == 0) {
			return "ground turn " + Yaw(menu.showRoom.transform.GetChild(0)).ToString("0.0", CultureInfo.InvariantCulture);
		}
		return string.Join("; ", race.vehicle.Concat(race.aiAgent).Where(rider => rider.activeSelf).Select(rider =>
			string.Format(CultureInfo.InvariantCulture, "{0} at x {1:0.0} z {2:0.0} speed {3:0.0}", rider.name,
				rider.transform.position.x, rider.transform.position.z,
				rider.GetComponent<RMCRealisticMotorcycleController>()?.speed ?? rider.GetComponent<bezierMove>().speed)));
	}

	/// <summary>
	/// The turn about Y in degrees, read off where the transform faces.
	/// </summary>
	public static float Yaw(Transform transform) {
		Vector3 forward = transform.forward;
		// Facing +z gives 0, facing +x gives 90 and facing -x gives -90.
		return (float)(Math.Atan2(forward.x, forward.z) * 180.0 / Math.PI);
	}
}
