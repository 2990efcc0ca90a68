using UnityEngine;

public class EscapeExiter : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			// Application.Quit has no effect when run inside the editor.
			Application.Quit();
		}
	}
}
