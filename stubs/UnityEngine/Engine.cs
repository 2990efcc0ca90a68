// Stand-in for the Unity engine: time, input, physics queries, screen, GUI, levels, prefs and
// the log. The host (Host.cs) sets what the engine would read from the machine.
using System;
using System.Collections.Generic;

namespace UnityEngine {
	public static class Time {
		public static float deltaTime, time;
	}

	public enum KeyCode { None, Escape, Alpha0, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9, Mouse0, Mouse1 }

	public static class Input {
		static HashSet<KeyCode> held = new HashSet<KeyCode>(), before = new HashSet<KeyCode>();

		internal static void Hold (KeyCode[] keys) {
			before = held;
			held = new HashSet<KeyCode>(keys);
		}

		// By the key's name: "2" is the top-row 2.
		public static bool GetKey (string name) {
			KeyCode key;
			return Enum.TryParse(char.IsDigit(name[0]) ? "Alpha" + name : name, true, out key) && held.Contains(key);
		}
		public static bool GetKeyDown (KeyCode key) { return held.Contains(key) && !before.Contains(key); }
		public static bool GetKeyUp (KeyCode key) { return !held.Contains(key) && before.Contains(key); }
	}

	public static class Physics {
		// The nearest active collider on a layer in layerMask that the ray meets within distance.
		public static bool Raycast (Ray ray, out RaycastHit hitInfo, float distance, int layerMask) {
			hitInfo = new RaycastHit { distance = distance };
			foreach (Component c in Host.Live(true)) {
				Collider sphere = c as Collider;
				if (sphere is null || (layerMask & 1 << c.gameObject.layer) == 0) {
					continue;
				}
				Vector3 toOrigin = ray.origin - c.transform.position;
				float b = Vector3.Dot(toOrigin, ray.direction);
				float d = b * b - Vector3.Dot(toOrigin, toOrigin) + sphere.radius * sphere.radius;
				float t = d < 0 ? -1 : -b - (float)Math.Sqrt(d);
				if (t >= 0 && t <= hitInfo.distance) {
					hitInfo.collider = sphere;
					hitInfo.distance = t;
				}
			}
			return !(hitInfo.collider is null);
		}

		// There is no simulation for it to change.
		public static void IgnoreCollision (Collider collider1, Collider collider2) { }
	}

	public static class Screen {
		public static int width = 800, height = 600;
		public static bool showCursor = true;
	}

	public static class RenderSettings {
		public static Color fogColor;
	}

	public static class GUI {
		public static Color color = Color.white;
		// The last draw, where the host can read it.
		public static Rect drawnRect;
		public static Texture drawnTexture;
		public static Color drawnColor;

		public static void DrawTexture (Rect position, Texture image) {
			drawnRect = position;
			drawnTexture = image;
			drawnColor = color;
		}
	}

	// There are no scenes: loading a level records it as loaded.
	public static class Application {
		public static string[] levels = { "" };
		public static int loadedLevel;
		public static bool quit;
		public static string loadedLevelName { get { return levels[loadedLevel]; } }

		public static void LoadLevel (int index) {
			if (index >= 0 && index < levels.Length) {
				loadedLevel = index;
			} else {
				Debug.Log("Level " + index + " is not in the list of levels");
			}
		}
		public static void LoadLevel (string name) { LoadLevel(Array.IndexOf(levels, name)); }
		public static void Quit () { quit = true; }
	}

	public static class PlayerPrefs {
		static readonly Dictionary<string, int> ints = new Dictionary<string, int>();
		public static int GetInt (string key) { int value; return ints.TryGetValue(key, out value) ? value : 0; }
		public static void SetInt (string key, int value) { ints[key] = value; }
	}

	public static class Debug {
		public static void Log (object message) { Console.WriteLine(message); }
	}
}
