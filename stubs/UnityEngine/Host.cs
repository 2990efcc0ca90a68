// Stand-in for the Unity engine: the host part. It holds the scene that a scene file would,
// plays it a frame at a time and copies prefabs. The example and the tests drive it.
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine {
	public static class Host {
		internal class Repeat {
			internal Component target;
			internal string method;
			internal float next, rate;
		}

		internal static readonly List<GameObject> scene = new List<GameObject>();
		internal static readonly List<Object> doomed = new List<Object>();
		internal static readonly List<Repeat> repeats = new List<Repeat>();
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

		// An empty scene at time 0 with no keys held.
		public static void Reset () {
			scene.Clear();
			doomed.Clear();
			repeats.Clear();
			Time.time = 0;
			Input.Hold(new KeyCode[0]);
			Input.Hold(new KeyCode[0]);
			Application.quit = false;
		}

		// An asset outside the scene: it gets no calls and is never found.
		public static GameObject Prefab (string name) {
			GameObject g = new GameObject(name);
			g.prefab = true;
			return g;
		}

		// One frame with these keys held: Awake, Start, Update, due InvokeRepeating calls, OnGUI,
		// then what was destroyed goes.
		public static void Frame (float deltaTime, params KeyCode[] held) {
			Time.deltaTime = deltaTime;
			Time.time += deltaTime;
			Input.Hold(held);
			foreach (Component c in Live(false)) {
				Awake(c);
			}
			foreach (Component c in Live(true)) {
				if (!c.started) {
					c.started = true;
					Call(c, "Start");
				}
			}
			Each("Update");
			repeats.RemoveAll(r => r.target.dead);
			foreach (Repeat r in repeats.ToArray()) {
				if (r.next <= Time.time && r.target.gameObject.activeInHierarchy) {
					r.next += r.rate;
					Call(r.target, r.method);
				}
			}
			Each("OnGUI");
			foreach (Object o in doomed.ToArray()) {
				Kill(o);
			}
			doomed.Clear();
		}

		static void Each (string method) {
			foreach (Component c in Live(true)) {
				if (c.started) {
					Call(c, method);
				}
			}
		}

		// Components in the scene, looked at as the caller reaches each one.
		internal static IEnumerable<Component> Live (bool active) {
			foreach (GameObject g in scene.ToArray()) {
				foreach (Component c in g.components.ToArray()) {
					if (!c.dead && g.inScene && (!active || g.activeInHierarchy)) {
						yield return c;
					}
				}
			}
		}

		static void Awake (Component c) {
			if (!c.awoken) {
				c.awoken = true;
				Call(c, "Awake");
			}
		}

		// The most derived method of that name, public or not; an argument only if it takes one.
		internal static void Call (Component c, string method, object arg = null) {
			MethodInfo m;
			if (!methods.TryGetValue((c.GetType(), method), out m)) {
				for (Type t = c.GetType(); m == null && t != null; t = t.BaseType) {
					m = t.GetMethod(method, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly);
				}
				methods[(c.GetType(), method)] = m;
			}
			try {
				m?.Invoke(c, m.GetParameters().Length == 0 ? null : new[] { arg });
			} catch (TargetInvocationException e) {
				ExceptionDispatchInfo.Capture(e.InnerException).Throw();
			}
		}

		static void Kill (Object o) {
			GameObject g = o as GameObject;
			if (o.dead) {
				return;
			} else if (g is null) {
				o.dead = true;
				((Component)o).gameObject.components.Remove((Component)o);
				return;
			}
			foreach (Transform child in g.transform) {
				Kill(child.gameObject);
			}
			g.transform.parent = null;
			g.components.ForEach(c => c.dead = true);
			g.dead = true;
			scene.Remove(g);
		}

		// Copies the object with its children into the scene; references to objects inside the
		// copied hierarchy point at their copies. Returns the copy of what was given.
		internal static Object Clone (Object original, Vector3 position, Quaternion rotation) {
			Dictionary<Object, Object> copies = new Dictionary<Object, Object>();
			GameObject root = Copy(original as GameObject ?? ((Component)original).gameObject, copies);
			foreach (KeyValuePair<Object, Object> pair in copies) {
				if (pair.Key is Component) {
					foreach (FieldInfo f in pair.Key.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance)) {
						object value = f.GetValue(pair.Key);
						Object target = value as Object;
						f.SetValue(pair.Value, !(target is null) && copies.ContainsKey(target) ? copies[target] : value);
					}
				}
				if (pair.Value is Renderer) {
					((Renderer)pair.Value).material = new Material(((Renderer)pair.Value).material);
				}
			}
			root.transform.position = position;
			root.transform.rotation = rotation;
			foreach (Object copy in copies.Values) {
				if (copy is Component) {
					Awake((Component)copy);
				}
			}
			return copies[original];
		}

		static GameObject Copy (GameObject source, Dictionary<Object, Object> copies) {
			GameObject g = new GameObject(source.name) { tag = source.tag, layer = source.layer };
			g.SetActive(source.activeSelf);
			copies[source] = g;
			foreach (Component c in source.components) {
				copies[c] = c is Transform ? g.transform : g.Add(c.GetType());
			}
			foreach (Transform child in source.transform) {
				Copy(child.gameObject, copies).transform.parent = g.transform;
			}
			return g;
		}
	}
}
