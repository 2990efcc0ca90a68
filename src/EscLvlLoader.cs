using UnityEngine;

public class EscLvlLoader : MonoBehaviour {

	public string levelName;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// levelName has to match a scene included in the build.
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			Application.LoadLevel(levelName);
		}
	}
}
