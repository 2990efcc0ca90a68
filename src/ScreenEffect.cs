using UnityEngine;

public class ScreenEffect : MonoBehaviour {

    public Texture tex;
    public Color strength = Color.white;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    void OnGUI()
    {
        // strength tints and fades the full-screen texture. The reset keeps later GUI draws
        // untinted.
        GUI.color = strength;
        GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), tex);
        GUI.color = Color.white;
    }
}
