/*
 * Clicking loads the scene whose build index is one past the current level; mouse-down and
 * mouse-enter are also logged.
 */
using UnityEngine;

public class NextLevelButton : MonoBehaviour {
	
	void Start () {
	}
	
	void Update () {
	}
	
	void OnMouseDown () {
		Debug.Log("MOUSE DOWNED ON LEVEL BUTTON!");
		Application.LoadLevel(Application.loadedLevel+1);
	}
	void OnMouseEnter () {
		Debug.Log("MOUSE ENTERED ON LEVEL BUTTOn!");
	}
}
