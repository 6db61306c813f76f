// Stand-in for the Unity engine (UnityEngine): a plain replacement, not the engine. It holds only the
// members that the game's scripts and the start call, and a frame loop (Engine) that the start drives.
// What a player would see or hear is printed to standard output; Debug.Log goes to standard error.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.NetworkInformation;
using System.Reflection;

namespace UnityEngine {
	public class HeaderAttribute : Attribute {
		public HeaderAttribute(string header) { }
	}

	public class HideInInspector : Attribute { }

	public class Object {
		public string name;

		// Only whole objects are destroyed here, at the end of the frame.
		public static void Destroy(Object obj) {
			if (obj is GameObject gameObject) {
				gameObject.destroyed = true;
			}
		}
	}

	public class GameObject : Object {
		public string tag = "Untagged";
		public readonly Transform transform;
		internal readonly List<Component> components = new List<Component>();
		internal bool destroyed;
		bool active = true;

		public GameObject(string name) {
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		public bool activeSelf => active;

		public bool activeInHierarchy => active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		public void SetActive(bool value) {
			if (active != value) {
				active = value;
				Engine.Show(name + (value ? " shown" : " hidden"));
			}
		}

		public T GetComponent<T>() {
			return components.OfType<T>().FirstOrDefault();
		}

		public T AddComponent<T>() where T : Component, new() {
			T component = new T { gameObject = this, name = name };
			components.Add(component);
			return component;
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public string tag => gameObject.tag;

		public T GetComponent<T>() {
			return gameObject.GetComponent<T>();
		}
	}

	public class Behaviour : Component { }

	public class MonoBehaviour : Behaviour {
		internal bool started;

		public void StartCoroutine(IEnumerator routine) {
			// Returns nothing here, unlike Unity, which returns a Coroutine.
			Engine.Step(new Engine.Routine { owner = this, body = routine });
		}
	}

	public class Transform : Component {
		/// <summary>
		/// Each transform's position and rotation stand alone, so moving or turning a parent leaves
		/// its children where they are. In Unity, children follow their parent.
		/// </summary>
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;
		Transform parentTransform;
		readonly List<Transform> children = new List<Transform>();

		public Transform parent {
			get { return parentTransform; }
			set {
				parentTransform?.children.Remove(this);
				parentTransform = value;
				value?.children.Add(this);
			}
		}

		public Vector3 forward => rotation * Vector3.forward;

		public void Rotate(Vector3 axis, float angle) {
			rotation = rotation * Quaternion.AngleAxis(angle, axis);
		}

		public Transform GetChild(int index) {
			return children[index];
		}
	}

	public struct Vector2 {
		public float x, y;

		public Vector2(float x, float y) {
			this.x = x;
			this.y = y;
		}
	}

	public struct Vector3 {
		public float x, y, z;

		public Vector3(float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 up => new Vector3(0f, 1f, 0f);
		public static Vector3 forward => new Vector3(0f, 0f, 1f);
		public float magnitude => (float)Math.Sqrt(x * x + y * y + z * z);

		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
		public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
	}

	public struct Quaternion {
		public float x, y, z, w;

		public Quaternion(float x, float y, float z, float w) {
			this.x = x;
			this.y = y;
			this.z = z;
			this.w = w;
		}

		public static Quaternion identity => new Quaternion(0f, 0f, 0f, 1f);

		public static Quaternion AngleAxis(float angle, Vector3 axis) {
			double half = angle * Math.PI / 360.0;
			Vector3 unit = axis * (float)(Math.Sin(half) / axis.magnitude);
			return new Quaternion(unit.x, unit.y, unit.z, (float)Math.Cos(half));
		}

		// As Unity: about z first, then x, then y.
		public static Quaternion Euler(float x, float y, float z) {
			return AngleAxis(y, Vector3.up) * AngleAxis(x, new Vector3(1f, 0f, 0f)) * AngleAxis(z, Vector3.forward);
		}

		public static Quaternion operator *(Quaternion a, Quaternion b) {
			return new Quaternion(
				a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
				a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
				a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
				a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
		}

		public static Vector3 operator *(Quaternion q, Vector3 v) {
			Quaternion p = q * new Quaternion(v.x, v.y, v.z, 0f) * new Quaternion(-q.x, -q.y, -q.z, q.w);
			return new Vector3(p.x, p.y, p.z);
		}

		// Interpolates with t clamped to 0-1 along the shorter way, then normalizes.
		public static Quaternion Lerp(Quaternion a, Quaternion b, float t) {
			t = Math.Clamp(t, 0f, 1f);
			float sign = a.x * b.x + a.y * b.y + a.z * b.z + a.w * b.w < 0f ? -1f : 1f;
			Quaternion q = new Quaternion(a.x + (sign * b.x - a.x) * t, a.y + (sign * b.y - a.y) * t,
				a.z + (sign * b.z - a.z) * t, a.w + (sign * b.w - a.w) * t);
			float length = (float)Math.Sqrt(q.x * q.x + q.y * q.y + q.z * q.z + q.w * q.w);
			return new Quaternion(q.x / length, q.y / length, q.z / length, q.w / length);
		}
	}

	public static class Mathf {
		public static float Abs(float f) => Math.Abs(f);
		public static float Min(float a, float b) => Math.Min(a, b);
	}

	public static class Time {
		public static float deltaTime { get; internal set; }
		public static float timeScale = 1f;
	}

	public static class Input {
		public static Vector3 mousePosition { get; private set; }
		static bool down, up;

		/// <summary>
		/// Any button number gives the same answer here, unlike Unity, which tells buttons apart.
		/// </summary>
		public static bool GetMouseButtonDown(int button) => down;
		public static bool GetMouseButtonUp(int button) => up;

		// For the start: the finger goes down or up at a point, seen in the next frame only.
		public static void Touch(Vector3 position, bool pressed) {
			mousePosition = position;
			down = pressed;
			up = !pressed;
		}

		internal static void EndFrame() {
			down = up = false;
		}
	}

	// Kept in a small file in the working directory, so values outlast a run.
	public static class PlayerPrefs {
		const string file = "PlayerPrefs.txt";
		static Dictionary<string, int> values;

		static Dictionary<string, int> Values => values ??= File.Exists(file)
			? File.ReadAllLines(file).Select(line => line.Split('=')).ToDictionary(pair => pair[0], pair => int.Parse(pair[1]))
			: new Dictionary<string, int>();

		public static int GetInt(string key) => Values.TryGetValue(key, out int value) ? value : 0;

		public static void SetInt(string key, int value) {
			Values[key] = value;
			// Writes the file at every set, whereas Unity writes to disk on quit or Save.
			File.WriteAllLines(file, Values.Select(pair => pair.Key + "=" + pair.Value));
		}

		public static void DeleteAll() {
			values = new Dictionary<string, int>();
			File.Delete(file);
		}
	}

	public enum NetworkReachability {
		NotReachable,
		ReachableViaCarrierDataNetwork,
		ReachableViaLocalAreaNetwork
	}

	public static class Application {
		// As the device reports it at launch; the start may switch it.
		public static NetworkReachability internetReachability = NetworkInterface.GetIsNetworkAvailable()
			? NetworkReachability.ReachableViaLocalAreaNetwork : NetworkReachability.NotReachable;

		public static void OpenURL(string url) {
			Engine.Show("open " + url);
		}
	}

	public class AudioClip : Object { }

	public class AudioSource : Behaviour {
		bool muted;

		public bool mute {
			get { return muted; }
			set {
				if (muted != value) {
					Engine.Show(name + " sound " + (value ? "muted" : "unmuted"));
				}
				muted = value;
			}
		}

		public void PlayOneShot(AudioClip clip) {
			if (!muted) {
				Engine.Show("sound " + clip.name);
			}
		}
	}

	public class Animator : Behaviour {
		public void SetTrigger(string trigger) {
			Engine.Show(name + " animation " + trigger);
		}
	}

	public class Collider : Component {
		public bool isTrigger;
	}

	public class BoxCollider : Collider {
		public Vector3 size = new Vector3(1f, 1f, 1f);
	}

	public static class Debug {
		public static void Log(object message) {
			Console.Error.WriteLine(message);
		}
	}

	public class WaitForSeconds {
		internal readonly float seconds;

		public WaitForSeconds(float seconds) {
			this.seconds = seconds;
		}
	}

	public class AsyncOperation {
		internal int scene;
		public float progress { get; internal set; }
		public bool isDone { get; internal set; }
		/// <summary>
		/// Defaults to false here, unlike Unity, where it starts true. A load from LoadSceneAsync
		/// waits until a script sets it.
		/// </summary>
		public bool allowSceneActivation;
	}

	/// <summary>
	/// The engine's part, for the start: the open scene's objects, the scenes it can build, and the frame loop.
	/// </summary>
	public static class Engine {
		internal class Routine {
			public MonoBehaviour owner;
			public IEnumerator body;
			public float wait;
			public int frame;
		}

		public static readonly Dictionary<int, Action> scenes = new Dictionary<int, Action>();
		internal static List<GameObject> objects = new List<GameObject>();
		internal static AsyncOperation loading;
		static List<Routine> routines = new List<Routine>();
		static HashSet<(Collider, Collider)> contacts = new HashSet<(Collider, Collider)>();
		static bool building;
		static int frameCount;

		internal static void Show(string text) {
			if (!building) {
				Console.WriteLine(text);
			}
		}

		/// <summary>
		/// Drops the open scene's objects and builds scene i as the start registered it.
		/// </summary>
		public static void LoadScene(int i) {
			objects = new List<GameObject>();
			routines = new List<Routine>();
			contacts = new HashSet<(Collider, Collider)>();
			loading = null;
			building = true;
			scenes[i]();
			building = false;
			Show("scene " + i + " loaded");
		}

		/// <summary>
		/// One frame of dt seconds: Start, triggers, Update, coroutines, LateUpdate.
		/// </summary>
		public static void Frame(float dt) {
			frameCount++;
			// Progress grows by each frame's unscaled dt and stops at 0.9, so at 60 frames a
			// second a load can activate after about 54 frames, at the start of the next frame. In
			// Unity, progress follows the real loading.
			if (loading != null && loading.allowSceneActivation && loading.progress >= 0.9f) {
				AsyncOperation done = loading;
				LoadScene(done.scene);
				done.isDone = true;
			}
			Time.deltaTime = dt * Time.timeScale;
			List<MonoBehaviour> behaviours = objects.Where(o => o.activeInHierarchy)
				.SelectMany(o => o.components).OfType<MonoBehaviour>().ToList();
			foreach (MonoBehaviour behaviour in behaviours.Where(b => !b.started)) {
				if (behaviour.gameObject.activeInHierarchy) {
					behaviour.started = true;
					Send(behaviour, "Start");
				}
			}
			Triggers();
			behaviours.RemoveAll(b => !b.started);
			Send(behaviours, "Update");
			foreach (Routine routine in routines.ToList()) {
				if (!routine.owner.gameObject.activeInHierarchy) {
					routines.Remove(routine);
				} else if (routine.frame < frameCount && (routine.wait -= Time.deltaTime) <= 0f) {
					routines.Remove(routine);
					Step(routine);
				}
			}
			Send(behaviours, "LateUpdate");
			if (loading != null) {
				loading.progress = Math.Min(loading.progress + dt, 0.9f);
			}
			objects.RemoveAll(o => o.destroyed);
			Input.EndFrame();
		}

		internal static void Step(Routine routine) {
			if (Call(() => routine.body.MoveNext())) {
				routine.wait = routine.body.Current is WaitForSeconds delay ? delay.seconds : 0f;
				routine.frame = frameCount;
				routines.Add(routine);
			}
		}

		static void Triggers() {
			List<Collider> colliders = objects.Where(o => o.activeInHierarchy)
				.SelectMany(o => o.components).OfType<Collider>().ToList();
			HashSet<(Collider, Collider)> now = new HashSet<(Collider, Collider)>();
			for (int i = 0; i < colliders.Count; i++) {
				for (int j = i + 1; j < colliders.Count; j++) {
					// A pair reports as soon as one of the two is a trigger. Unity also needs a
					// Rigidbody on one of them.
					if ((colliders[i].isTrigger || colliders[j].isTrigger) && Overlap(colliders[i], colliders[j])) {
						now.Add((colliders[i], colliders[j]));
					}
				}
			}
			foreach ((Collider a, Collider b) in now) {
				Message(a, b, contacts.Contains((a, b)) ? "OnTriggerStay" : "OnTriggerEnter");
			}
			foreach ((Collider a, Collider b) in contacts.Except(now)) {
				Message(a, b, "OnTriggerExit");
			}
			contacts = now;
		}

		static bool Overlap(Collider a, Collider b) {
			Vector3 gap = a.transform.position - b.transform.position;
			Vector3 reach = (Size(a) + Size(b)) * 0.5f;
			// Boxes are axis-aligned and centred on the object's position, ignoring rotation.
			// Unity's BoxCollider turns with its object and has a center offset.
			return Math.Abs(gap.x) < reach.x && Math.Abs(gap.y) < reach.y && Math.Abs(gap.z) < reach.z;
		}

		static Vector3 Size(Collider collider) => (collider as BoxCollider)?.size ?? default;

		static void Message(Collider a, Collider b, string message) {
			Send(a.gameObject.components.OfType<MonoBehaviour>(), message, b);
			Send(b.gameObject.components.OfType<MonoBehaviour>(), message, a);
		}

		static void Send(IEnumerable<MonoBehaviour> behaviours, string message, params object[] args) {
			foreach (MonoBehaviour behaviour in behaviours) {
				if (behaviour.gameObject.activeInHierarchy) {
					Send(behaviour, message, args);
				}
			}
		}

		// Messages are found by name, private ones too.
		static void Send(MonoBehaviour behaviour, string message, params object[] args) {
			MethodInfo method = behaviour.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (method != null && method.GetParameters().Length == args.Length) {
				Call(() => method.Invoke(behaviour, args));
			}
		}

		/// <summary>
		/// Runs a script's code; as in Unity, an exception is logged and the frame goes on.
		/// </summary>
		public static bool Call(Func<object> code) {
			try {
				return code() is true;
			} catch (Exception e) {
				Console.Error.WriteLine((e.InnerException ?? e).ToString());
				return false;
			}
		}
	}
}

namespace UnityEngine.SceneManagement {
	public static class SceneManager {
		// Progress rises with the frames and holds at 0.9 until allowSceneActivation.
		public static AsyncOperation LoadSceneAsync(int sceneBuildIndex) {
			return Engine.loading = new AsyncOperation { scene = sceneBuildIndex };
		}
	}
}

namespace UnityEngine.UI {
	public class Text : Behaviour {
		string value;

		public string text {
			get { return value; }
			set {
				this.value = value;
				Engine.Show(name + " text: " + value);
			}
		}
	}

	public class Image : Behaviour {
		float fill;

		// Printed in tenths, as a bar would be seen filling.
		public float fillAmount {
			get { return fill; }
			set {
				if ((int)(value * 10) != (int)(fill * 10)) {
					Engine.Show(name + " " + (int)(value * 10) * 10 + "%");
				}
				fill = value;
			}
		}
	}
}
