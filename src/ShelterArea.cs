using UnityEngine;

public class ShelterArea : MonoBehaviour {
    /// <summary>
    /// Holds a bonus value only; this class applies it nowhere.
    /// </summary>
    public int protectionBonus = 3;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
