using UnityEngine;

/* The CarController contains the basic private information about cars and controls
 * the general values of the cars. Most other scripts must reference this script
 */

public class CarController : MonoBehaviour {
	// Used to track the number of people currently in the scene.
	[System.NonSerialized]
	public int numPeople;
	
	
	// This array lists the different cars available.
	public CarMovement[] carTypes;
	
	// This array lists the different people available.
	public PersonMove[] peopleTypes;
	
	// The value that sets how frequent cars are created.
	// A value of 1 will create a car on every check if within distance.
	// A value of 0 will never create a car.
	public float carFrequency = 0.5f;
	
	// The value that sets how frequent people are created.
	// A value of 1 will create a person on every check if within distance.
	// A value of 0 will never create a person.
	public float peopleFrequency = 0.1f;
	
	// The number of people that can be alive at a time.
	public int maxNumPeople = 50;
	
	// The min distance from the player that cars and people will spawn.
	public float minDist = 100;
	
	// The max distance from player that cars and people will spawn.
	public float maxDist = 250;
	
	// The distance from the player that cars and people will be destroyed.
	public float killDist = 350;
	
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
