using UnityEngine;
using Xunit;

// The stand-in's scene is one for the whole process, so the tests take turns.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Builds GameObjects in code as a level's scene would hold them, and plays its frames.
static class Scene {
	public const int TouchLayer = 8;
	public const float Step = 0.1f;

	// An empty scene; the random draws repeat from run to run.
	public static void New () {
		Host.Reset();
		Random.seed = 1;
	}

	public static T Add<T> (string name, Vector3 position) where T : Component {
		GameObject g = new GameObject(name);
		g.transform.position = position;
		return g.GetComponent<T>() ?? g.AddComponent<T>();
	}

	// The player, tagged "Player", with the main camera as its child looking along +Z.
	public static WorldTouch Player () {
		WorldTouch player = Add<WorldTouch>("Player", Vector3.zero);
		player.gameObject.tag = "Player";
		player.interactables = 1 << TouchLayer;
		Camera camera = Add<Camera>("Main Camera", Vector3.up);
		camera.gameObject.tag = "MainCamera";
		camera.transform.parent = player.transform;
		return player;
	}

	// An object with a collider on the layer the player touches.
	public static T Touchable<T> (Vector3 position) where T : Component {
		T thing = Add<T>(typeof(T).Name, position);
		thing.gameObject.layer = TouchLayer;
		thing.gameObject.AddComponent<Collider>();
		return thing;
	}

	// A child object at its parent's place, with one component.
	public static T Child<T> (Component parent, string name) where T : Component {
		T child = Add<T>(name, parent.transform.position);
		child.transform.parent = parent.transform;
		return child;
	}

	// A hidden root with a hidden child, as a menu or a game-over screen waits in a scene.
	public static Transform Tree () {
		Transform root = Add<Transform>("tree", Vector3.zero);
		Child<Transform>(root, "leaf").gameObject.SetActive(false);
		root.gameObject.SetActive(false);
		return root;
	}

	public static bool AllActive (Transform root) {
		foreach (Transform child in root) {
			if (!AllActive(child)) {
				return false;
			}
		}
		return root.gameObject.activeSelf;
	}

	public static void Run (float seconds, params KeyCode[] held) {
		for (int i = 0; i < Mathf.FloorToInt(seconds / Step + 0.5f); i ++) {
			Host.Frame(Step, held);
		}
	}
}

// Hears the messages that buttons send.
class Recorder : MonoBehaviour {
	public int heard;
	public InGameButton lastButton;
	void DialogueAction (InGameButton button) { heard ++; lastButton = button; }
	void Ping () { heard ++; }
}
