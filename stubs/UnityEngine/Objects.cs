// Stand-in for the Unity engine: objects, GameObjects, components and transforms, and the
// built-in components and assets that the scripts use. No physics, rendering or sound output.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {
	public class Object {
		string objectName = "";
		internal bool dead;

		public virtual string name { get { return objectName; } set { objectName = value; } }

		// A destroyed object compares equal to null.
		public static bool operator == (Object a, Object b) {
			bool aNull = (object)a == null || a.dead, bNull = (object)b == null || b.dead;
			return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
		}
		public static bool operator != (Object a, Object b) { return !(a == b); }

		// Removed at the end of the frame.
		public static void Destroy (Object obj) { Host.doomed.Add(obj); }

		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation) {
			return Host.Clone(original, position, rotation);
		}

		public static Object FindObjectOfType (Type type) {
			Object[] found = FindObjectsOfType(type);
			return found.Length == 0 ? null : found[0];
		}

		public static Object[] FindObjectsOfType (Type type) {
			return new List<Component>(Host.Live(true)).FindAll(type.IsInstanceOfType).ToArray();
		}
	}

	public sealed class GameObject : Object {
		internal readonly List<Component> components = new List<Component>();
		internal bool prefab;
		public string tag = "Untagged";
		public int layer;
		public bool activeSelf { get; private set; }
		public Transform transform { get; private set; }

		public GameObject (string name) {
			this.name = name;
			activeSelf = true;
			transform = (Transform)Add(typeof(Transform));
			Host.scene.Add(this);
		}

		public bool active { get { return activeSelf; } set { SetActive(value); } }
		public void SetActive (bool value) { activeSelf = value; }
		internal bool activeInHierarchy { get { return activeSelf && (transform.parent is null || transform.parent.gameObject.activeInHierarchy); } }
		// A prefab and all below it are assets, outside the scene.
		internal bool inScene { get { return !dead && (transform.parent is null ? !prefab : transform.parent.gameObject.inScene); } }

		public T AddComponent<T> () where T : Component { return (T)AddComponent(typeof(T)); }

		public Component AddComponent (Type type) {
			foreach (RequireComponent required in type.GetCustomAttributes(typeof(RequireComponent), true)) {
				if (GetComponent(required.type) == null) {
					AddComponent(required.type);
				}
			}
			return Add(type);
		}

		// As the engine's serializer leaves them: public strings "" and arrays empty, not null.
		internal Component Add (Type type) {
			Component c = (Component)Activator.CreateInstance(type);
			c.gameObject = this;
			foreach (FieldInfo f in type.GetFields(BindingFlags.Public | BindingFlags.Instance)) {
				if (f.GetValue(c) == null && f.FieldType == typeof(string)) {
					f.SetValue(c, "");
				} else if (f.GetValue(c) == null && f.FieldType.IsArray) {
					f.SetValue(c, Array.CreateInstance(f.FieldType.GetElementType(), 0));
				}
			}
			components.Add(c);
			return c;
		}

		public Component GetComponent (Type type) { return components.Find(type.IsInstanceOfType); }
		public T GetComponent<T> () where T : Component { return (T)GetComponent(typeof(T)); }

		public void SendMessage (string methodName) { SendMessage(methodName, null); }
		/// <summary>
		/// A method that no component has is skipped in silence here, while Unity by default
		/// requires a receiver and logs an error when none has the method.
		/// </summary>
		public void SendMessage (string methodName, object value) {
			foreach (Component c in components.ToArray()) {
				Host.Call(c, methodName, value);
			}
		}

		public static GameObject FindGameObjectWithTag (string tag) {
			return Host.scene.Find(g => g.tag == tag && g.inScene && g.activeInHierarchy);
		}

		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
	}

	public class Component : Object {
		internal bool awoken, started;
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public string tag { get { return gameObject.tag; } }
		public T GetComponent<T> () where T : Component { return gameObject.GetComponent<T>(); }

		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public Rigidbody2D rigidbody2D { get { return GetComponent<Rigidbody2D>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
	}

	public class MonoBehaviour : Component {
		public void InvokeRepeating (string methodName, float time, float repeatRate) {
			Host.repeats.Add(new Host.Repeat { target = this, method = methodName, next = Time.time + time, rate = repeatRate });
		}
	}

	public enum Space { World, Self }

	public class Transform : Component, IEnumerable {
		Transform parentTransform;
		readonly List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;

		// A new parent keeps the child where it is in the world.
		public Transform parent {
			get { return parentTransform; }
			set {
				Vector3 p = position;
				Quaternion r = rotation;
				if (!(parentTransform is null)) {
					parentTransform.children.Remove(this);
				}
				parentTransform = value;
				if (value != null) {
					value.children.Add(this);
				}
				position = p;
				rotation = r;
			}
		}

		public Vector3 position {
			// Parent scale is ignored here, while Unity also scales localPosition by the parents'
			// localScale.
			get { return parent is null ? localPosition : parent.position + parent.rotation * localPosition; }
			set { localPosition = parent is null ? value : Quaternion.Inverse(parent.rotation) * (value - parent.position); }
		}

		public Quaternion rotation {
			get { return parent is null ? localRotation : parent.rotation * localRotation; }
			set { localRotation = Quaternion.Normalize(parent is null ? value : Quaternion.Inverse(parent.rotation) * value); }
		}

		public Vector3 forward { get { return rotation * Vector3.forward; } }

		public void Translate (Vector3 translation) { Translate(translation, Space.Self); }
		public void Translate (Vector3 translation, Space relativeTo) {
			position += relativeTo == Space.World ? translation : rotation * translation;
		}

		/// <summary>
		/// Only the names of direct children are matched here, while Unity also reads a name
		/// containing '/' as a path down the hierarchy.
		/// </summary>
		public Transform FindChild (string name) { return children.Find(c => c.name == name); }
		public IEnumerator GetEnumerator () { return children.ToArray().GetEnumerator(); }
	}

	public class Camera : Component {
		public Color backgroundColor;
		// The camera tagged "MainCamera".
		public static Camera main {
			get {
				GameObject g = GameObject.FindGameObjectWithTag("MainCamera");
				return g == null ? null : g.GetComponent<Camera>();
			}
		}
		public static Camera mainCamera { get { return main; } }
	}

	// A sphere; there is no simulation, so only Physics.Raycast reads it.
	public class Collider : Component {
		public float radius = 0.5f;
	}

	public class Rigidbody : Component {
		public bool detectCollisions = true;
		public bool useGravity = true;
		public Vector3 velocity;
		/// <summary>
		/// The force is added straight to velocity, with no mass or time step, and nothing here
		/// moves the body by it, unlike Unity's physics.
		/// </summary>
		public void AddForce (Vector3 force) { velocity += force; }
	}

	public class Rigidbody2D : Component {
		public Vector2 velocity;
	}

	public class Renderer : Component {
		public Material material = new Material();
	}

	public class Material : Object {
		readonly Dictionary<string, Color> colours = new Dictionary<string, Color>();
		public Material () { }
		public Material (Material source) { colours = new Dictionary<string, Color>(source.colours); }
		public Color color { get { return GetColor("_Color"); } set { SetColor("_Color", value); } }
		public void SetColor (string propertyName, Color colour) { colours[propertyName] = colour; }
		public Color GetColor (string propertyName) { Color c; return colours.TryGetValue(propertyName, out c) ? c : Color.white; }
	}

	public class TextMesh : Component {
		public string text;
	}

	public class AudioSource : Component {
		public AudioClip clip;
		public float volume = 1;
		public bool isPlaying { get; private set; }
		public void Play () { isPlaying = true; }
		public void Stop () { isPlaying = false; }
	}

	public class AudioClip : Object { }
	public class Texture : Object { }

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true, Inherited = true)]
	public sealed class RequireComponent : Attribute {
		public readonly Type type;
		public RequireComponent (Type type) { this.type = type; }
	}

	[AttributeUsage(AttributeTargets.Method)]
	public sealed class ContextMenu : Attribute {
		public ContextMenu (string itemName) { }
	}
}
