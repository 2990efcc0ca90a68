/*
 * Holds the scene's shared dialogue lines, gift prefabs and response sounds. NPCPerson and Kiosk
 * find it with FindObjectOfType and draw random entries from these arrays.
 */
using UnityEngine;

public class PersonLinesRef : MonoBehaviour {

	public string[] foodPos;
	public string[] foodNeg;
	public string[] clothingPos;
	public string[] clothingNeg;
	public string[] helloPos;
	public string[] helloNeg;
	public string[] begPos;
	public string[] begNeg;
	public string[] jobNeg;
	public string[] storeGreet;

	public GameObject[] food;
	public GameObject[] clothing;
	public GameObject[] currency;

	public AudioClip sndResponseNeg;
	public AudioClip sndResponsePos;
	public AudioClip sndResponseNtl;

	void Start () {
	
	}
	
	void Update () {
	
	}
}
