/*
 * Clicking reloads the current scene by its build index.
 */
using UnityEngine;

public class ReloadButton : MonoBehaviour
{
	void Start () {
	}
	
	void Update () {
	}
	
	void OnMouseDown () {
		Application.LoadLevel(Application.loadedLevel);
	}
	void OnMouseEnter () {
	}
}
