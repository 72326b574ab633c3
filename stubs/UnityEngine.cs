// A plain stand-in for the Unity engine, not the engine: only the members that GameControll and the
// example host call. The host moves the objects and calls the frames; PlayerPrefs really stores to a file.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine {

	public struct Vector3 {
		public float x, y, z;

		public Vector3 (float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}
	}

	public struct Color {
		public float r, g, b, a;

		public Color (float r, float g, float b) {
			this.r = r;
			this.g = g;
			this.b = b;
			a = 1;
		}
	}

	[AttributeUsage (AttributeTargets.Class, AllowMultiple = true)]
	public class RequireComponent : Attribute {
		public Type type;

		public RequireComponent (Type type) {
			this.type = type;
		}
	}

	public class GameObject {
		List<Component> components = new List<Component> ();

		public Transform transform;
		public bool activeSelf { get; private set; } = true;

		public GameObject () {
			transform = AddComponent<Transform> ();
		}

		public void SetActive (bool value) {
			activeSelf = value;
		}

		// The components a type requires are added first, as the editor does.
		public Component AddComponent (Type type) {
			foreach (RequireComponent required in type.GetCustomAttributes (typeof (RequireComponent), true)) {
				if (GetComponent (required.type) == null) {
					AddComponent (required.type);
				}
			}
			Component component = (Component)Activator.CreateInstance (type);
			component.gameObject = this;
			components.Add (component);
			return component;
		}

		public T AddComponent<T> () where T : Component {
			return (T)AddComponent (typeof (T));
		}

		public Component GetComponent (Type type) {
			return components.Find (type.IsInstanceOfType);
		}

		public T GetComponent<T> () where T : Component {
			return (T)GetComponent (typeof (T));
		}
	}

	public class Component {
		public GameObject gameObject;

		public T GetComponent<T> () where T : Component {
			return gameObject.GetComponent<T> ();
		}
	}

	public class Transform : Component {
		public Vector3 position;
	}

	public class MonoBehaviour : Component {
	}

	public class BoxCollider2D : Component {
		public bool enabled = true;
	}

	public class Sprite {
		public string name;
	}

	public class AudioClip {
		public string name;
		public float length;
	}

	public class AudioSource : Component {
		float end;

		public AudioClip clip;
		public bool playOnAwake = true;
		public bool loop;

		public bool isPlaying {
			get { return clip != null && Time.time < end; }
		}

		public void Play () {
			if (clip == null) {
				return;
			}
			end = loop ? float.MaxValue : Time.time + clip.length;
			Console.WriteLine ("(sound: " + clip.name + ")");
		}
	}

	// The host's frame clock: the host adds deltaTime to time at every frame.
	public static class Time {
		public static float time;
		public static float deltaTime = 1f / 30;
	}

	public static class Random {
		static System.Random random = new System.Random ();

		public static void InitState (int seed) {
			random = new System.Random (seed);
		}

		// A whole number from min to max - 1.
		public static int Range (int min, int max) {
			return random.Next (min, max);
		}
	}

	public static class Input {
		// Set by the host for the one frame in which the left button goes down.
		public static bool leftClick;

		public static bool GetMouseButtonDown (int button) {
			return button == 0 && leftClick;
		}
	}

	public static class Debug {
		public static void Log (object message) {
			Console.WriteLine (message);
		}
	}

	// Ints by key, written by Save to the file at path: the setting PLAYERPREFS_FILE, else
	// playerprefs.txt in the working folder. Setting path reads that file again, as a new start would.
	public static class PlayerPrefs {
		static string file = Environment.GetEnvironmentVariable ("PLAYERPREFS_FILE") ?? "playerprefs.txt";
		static Dictionary<string, int> values;

		public static string path {
			get { return file; }
			set { file = value; values = null; }
		}

		static Dictionary<string, int> Values {
			get {
				if (values == null) {
					values = new Dictionary<string, int> ();
					if (File.Exists (file)) {
						foreach (string line in File.ReadAllLines (file)) {
							string[] pair = line.Split ('\t');
							values[pair[0]] = int.Parse (pair[1]);
						}
					}
				}
				return values;
			}
		}

		public static int GetInt (string key) {
			int value;
			Values.TryGetValue (key, out value);
			return value;
		}

		public static void SetInt (string key, int value) {
			Values[key] = value;
		}

		public static void Save () {
			File.WriteAllLines (file, Values.Select (pair => pair.Key + "\t" + pair.Value));
		}
	}
}

namespace UnityEngine.UI {

	public class Image : Component {
		public Sprite sprite;
		public Color color;
	}

	public class Text : Component {
		public string text;
	}
}
