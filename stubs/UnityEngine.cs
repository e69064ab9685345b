// Stand-in for the Unity engine, the host that is not rebuilt: only what src/ and the start call, with a loop
// of fixed frames, plain box physics, and console lines in place of a renderer and speakers.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

// The host's side: the scene, the frame loop, physics and the console's keys.
public static class Engine {
	public static List<GameObject> objects = new();
	public static Action scene;
	public static bool running = true;
	internal static int next = -1;
	internal static List<(GameObject, float)> doomed = new();
	static HashSet<(Collider, Collider)> touching = new();

	// Plays in the terminal, a frame each 0.02 s, until Application.Quit.
	public static void Run () {
		Load(0);
		while (running) {
			while (Console.KeyAvailable) Input.pressed.Add((KeyCode)Console.ReadKey(true).Key);
			Step();
			System.Threading.Thread.Sleep(20);
		}
	}

	public static void Load (int index) {
		Console.WriteLine("load scene " + index);
		objects.Clear();
		doomed.Clear();
		next = -1;
		Time.timeSinceLevelLoad = 0;
		scene();
	}

	// One frame: Start and Update, physics, then what was destroyed goes and a scene asked for loads.
	public static void Step () {
		foreach (MonoBehaviour b in Live<MonoBehaviour>())
			if (b.enabled) {
				if (!b.started) Send(new[] { b }, "Start");
				b.started = true;
				Send(new[] { b }, "Update");
			}
		foreach (Rigidbody r in Live<Rigidbody>()) {
			r.velocity.y -= 9.81f * Time.deltaTime;
			r.transform.Translate(r.velocity * Time.deltaTime);
		}
		HashSet<(Collider, Collider)> now = new();
		Collider[] all = Live<Collider>();
		for (int i = 0; i < all.Length; i++)
			for (int j = i + 1; j < all.Length; j++) {
				Collider a = all[i], b = all[j];
				Vector3 p = a.transform.position, q = b.transform.position;
				Vector3 at = new Vector3(Mid(p.x, a.size.x, q.x, b.size.x), Mid(p.y, a.size.y, q.y, b.size.y), Mid(p.z, a.size.z, q.z, b.size.z));
				if (float.IsNaN(at.x + at.y + at.z)) continue;
				bool begins = !touching.Contains((a, b));
				now.Add((a, b));
				Touch(a, b, at, begins);
				Touch(b, a, at, begins);
			}
		touching = now;
		foreach (var (g, due) in doomed.ToArray())
			if (due <= Time.timeSinceLevelLoad) {
				doomed.Remove((g, due));
				if (objects.Remove(g)) {
					Console.WriteLine("destroy " + g.name);
					Send(g.components, "OnDestroy");
				}
			}
		Time.timeSinceLevelLoad += Time.deltaTime;
		Input.pressed.Clear();
		if (next >= 0) Load(next);
	}

	internal static T[] Live<T> () => objects.Where(g => g.activeSelf).SelectMany(g => g.components.OfType<T>()).ToArray();

	// The middle of where two boxes overlap on one axis, or NaN where they don't.
	static float Mid (float p, float s, float q, float t) {
		float low = Math.Max(p - s / 2, q - t / 2), high = Math.Min(p + s / 2, q + t / 2);
		return low < high ? (low + high) / 2 : float.NaN;
	}

	// Box a touches b at the point given. Where it begins to, a's behaviours hear of it; a falling body
	// comes to rest on a solid box that has no Rigidbody (the sheep on a platform).
	static void Touch (Collider a, Collider b, Vector3 at, bool begins) {
		bool trigger = a.isTrigger || b.isTrigger;
		if (begins) Send(a.gameObject.components, trigger ? "OnTriggerEnter" : "OnCollisionEnter", trigger ? (object)b : new Collision { gameObject = b.gameObject, contacts = new[] { new ContactPoint { point = at } } });
		Rigidbody r = a.GetComponent<Rigidbody>();
		Vector3 p = a.transform.position;
		if (r == null || trigger || b.GetComponent<Rigidbody>() != null || r.velocity.y > 0 || p.y < b.transform.position.y) return;
		p.y = b.transform.position.y + (a.size.y + b.size.y) / 2;
		a.transform.position = p;
		r.velocity.y = 0;
	}

	// Calls the message's method, private ones too, on each behaviour that has it.
	static void Send (IEnumerable<Component> to, string message, object arg = null) {
		foreach (MonoBehaviour b in to.OfType<MonoBehaviour>().ToArray())
			b.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(b, arg == null ? null : new[] { arg });
	}
}

public class Object {
	public string name;

	// An active copy, each component's fields copied, and those that pointed at the original pointing at the copy.
	public static Object Instantiate (Object original, Vector3 position, Quaternion rotation) {
		GameObject o = (GameObject)original, copy = new GameObject(o.name + "(Clone)");
		copy.tag = o.tag;
		copy.components.Clear();
		foreach (Component c in o.components) {
			Component k = (Component)c.MemberwiseClone();
			k.gameObject = copy;
			foreach (FieldInfo f in k.GetType().GetFields())
				if (f.GetValue(k) == o) f.SetValue(k, copy);
			copy.components.Add(k);
		}
		copy.transform.position = position;
		Console.WriteLine("spawn " + copy.name);
		return copy;
	}

	// Takes effect at the end of the frame, or once the seconds given have passed.
	public static void Destroy (Object obj, float seconds = 0) => Engine.doomed.Add(((GameObject)obj, Time.timeSinceLevelLoad + seconds));

	public static Object[] FindObjectsOfType (Type type) {
		Object[] found = Engine.Live<Component>().Where(type.IsInstanceOfType).ToArray();
		Object[] array = (Object[])Array.CreateInstance(type, found.Length);
		found.CopyTo(array, 0);
		return array;
	}
}

public class GameObject : Object {
	public string tag = "Untagged";
	public bool activeSelf = true;
	public List<Component> components = new();

	public GameObject (string name) {
		this.name = name;
		AddComponent<Transform>();
		Engine.objects.Add(this);
	}

	public Transform transform => GetComponent<Transform>();
	public T GetComponent<T> () => components.OfType<T>().FirstOrDefault();

	public T AddComponent<T> () where T : Component, new() {
		T c = new T();
		c.gameObject = this;
		components.Add(c);
		return c;
	}

	public void SetActive (bool value) {
		if (value && !activeSelf) Console.WriteLine("show " + name);
		activeSelf = value;
	}

	public static GameObject FindGameObjectWithTag (string tag) => FindGameObjectsWithTag(tag).FirstOrDefault();
	public static GameObject[] FindGameObjectsWithTag (string tag) => Engine.objects.Where(g => g.activeSelf && g.tag == tag).ToArray();
}

public class Component : Object {
	public GameObject gameObject;
	public Transform transform => gameObject.transform;
	public string tag => gameObject.tag;
	public T GetComponent<T> () => gameObject.GetComponent<T>();
}

public class Behaviour : Component {
	public bool enabled = true;
}

public class MonoBehaviour : Behaviour {
	internal bool started;
}

public class Transform : Component {
	public Vector3 position, localScale = new Vector3(1, 1, 1);
	public Quaternion rotation;
	public void Translate (Vector3 by) => position += by;
}

public struct Vector3 {
	public float x, y, z;
	public static readonly Vector3 up = new Vector3(0, 1, 0), left = new Vector3(-1, 0, 0), right = new Vector3(1, 0, 0);
	public Vector3 (float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
	public static Vector3 operator + (Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
	public static Vector3 operator * (Vector3 a, float k) => new Vector3(a.x * k, a.y * k, a.z * k);
}

public struct Quaternion {
	public static Quaternion identity;
}

public static class Mathf {
	public static float Floor (float f) => (float)Math.Floor(f);
}

public static class Random {
	static System.Random random = new();
	public static float Range (float min, float max) => min + (float)random.NextDouble() * (max - min);
}

public static class Time {
	public static float deltaTime = 0.02f, timeSinceLevelLoad;
}

// Keys as the console names them, so a key read there maps straight across.
public enum KeyCode { UpArrow = ConsoleKey.UpArrow, Return = ConsoleKey.Enter, Escape = ConsoleKey.Escape }

public static class Input {
	public static HashSet<KeyCode> pressed = new();
	public static bool GetKeyDown (KeyCode key) => pressed.Contains(key);
}

public class Rigidbody : Component {
	public float mass = 1;
	public Vector3 velocity;
	public void AddForce (Vector3 force) => velocity += force * (Time.deltaTime / mass);
}

// A box.
public class Collider : Component {
	public Vector3 size = new Vector3(1, 1, 1);
	public bool isTrigger;
}

public struct ContactPoint {
	public Vector3 point;
}

public class Collision {
	public GameObject gameObject;
	public ContactPoint[] contacts;
}

public class AudioSource : Behaviour {
	public bool isPlaying;
	public void Play () {
		isPlaying = true;
		Console.WriteLine("play " + gameObject.name);
	}
	public void Stop () {
		if (isPlaying) Console.WriteLine("stop " + gameObject.name);
		isPlaying = false;
	}
}

public static class Application {
	public static void Quit () => Engine.running = false;
}
}

namespace UnityEngine.SceneManagement {
public static class SceneManager {
	public static void LoadScene (int sceneBuildIndex) => Engine.next = sceneBuildIndex;
}
}

namespace UnityEngine.UI {
public class Text : Behaviour {
	string value = "";
	public string text {
		get => value;
		set {
			this.value = value;
			Console.WriteLine(gameObject.name + ": " + value);
		}
	}
}
}
