// A stand-in for the Unity engine, which is not rebuilt here: only the UnityEngine members that src/
// calls, and the engine's own part (Engine.Frame) that creates no window, draws nothing and plays no
// sound. It lets the game's scripts run, one frame at a time.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public class Sprite { public string name; }
	public class AudioClip { public string name; }

	public struct Color {
		public float r, g, b, a;
		public Color (float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
	}

	public class Component {
		public GameObject gameObject;
		public T GetComponent<T> () where T : Component { return gameObject.GetComponent<T>(); }
	}
	public class MonoBehaviour : Component {
		internal bool started;
	}
	public class SpriteRenderer : Component { public Sprite sprite; }
	public class Camera : Component { public float orthographicSize; }
	public class TextMesh : Component { public string text; public Color color; }
	public class AudioSource : Component {
		// There is no sound device: a sound is its clip's name on the console.
		public void PlayOneShot (AudioClip clip) { Console.WriteLine("sound: " + clip.name); }
		public void Stop () { }
	}

	public class GameObject {
		public string name;
		public GameObject parent;
		readonly List<Component> components = new List<Component>();
		bool active = true;
		public GameObject (string name, GameObject parent = null) { this.name = name; this.parent = parent; }
		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy { get { return active && (parent == null || parent.activeInHierarchy); } }
		public void SetActive (bool value) { active = value; }
		public T GetComponent<T> () where T : Component { return components.OfType<T>().FirstOrDefault(); }
		public T AddComponent<T> () where T : Component, new() {
			var component = new T { gameObject = this };
			components.Add(component);
			if (component is MonoBehaviour behaviour) Engine.behaviours.Add(behaviour);
			return component;
		}
	}

	public static class Time { public static float deltaTime { get; internal set; } }

	public static class Input {
		internal static HashSet<string> pressed = new HashSet<string>();
		public static bool GetButtonDown (string buttonName) { return pressed.Contains(buttonName); }
	}

	public static class Random {
		static readonly System.Random random = new System.Random();
		public static float value { get { return (float)random.NextDouble(); } }
		public static float Range (float min, float max) { return min + (max - min) * value; }
	}

	// Keys and their values live in a small text file beside the program, one "key=value" a line.
	public static class PlayerPrefs {
		public static string path = Path.Combine(AppContext.BaseDirectory, "PlayerPrefs.txt");
		static readonly Dictionary<string, int> unsaved = new Dictionary<string, int>();
		static Dictionary<string, int> Saved () {
			if (!File.Exists(path)) return new Dictionary<string, int>();
			return File.ReadAllLines(path).Select(line => line.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1]));
		}
		public static int GetInt (string key, int defaultValue) {
			if (unsaved.TryGetValue(key, out int value) || Saved().TryGetValue(key, out value)) return value;
			return defaultValue;
		}
		public static void SetInt (string key, int value) { unsaved[key] = value; }
		public static void Save () {
			var all = Saved();
			foreach (var pair in unsaved) all[pair.Key] = pair.Value;
			unsaved.Clear();
			File.WriteAllLines(path, all.Select(pair => pair.Key + "=" + pair.Value));
		}
	}

	// The engine's part: each frame sets the time and the buttons pressed in it, then, for every behaviour
	// whose object is active, calls its private Start once before its first Update, then its Update.
	public static class Engine {
		internal static List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		const BindingFlags Own = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

		public static void NewScene () { behaviours.Clear(); }

		public static void Frame (float deltaTime, params string[] buttons) {
			Time.deltaTime = deltaTime;
			Input.pressed = new HashSet<string>(buttons);
			foreach (var behaviour in behaviours) {
				if (!behaviour.gameObject.activeInHierarchy) continue;
				if (!behaviour.started) { behaviour.started = true; Call(behaviour, "Start"); }
				Call(behaviour, "Update");
			}
		}

		static void Call (MonoBehaviour behaviour, string method) {
			behaviour.GetType().GetMethod(method, Own, Type.EmptyTypes)?.Invoke(behaviour, null);
		}
	}
}
