using UnityEngine;

/* Moves a car forward until it is out of range.
 * Car can remove itself.
 * 
 * This code should be placed on all cars.
 */
 
public class CarMovement : MonoBehaviour {
	private Transform playerTransform;
	private CarController carController;
	
	// The speed that the car will move forward.
	public float carSpeed = 10.0f;
	
	
	void Awake() {
		// References for the various scripts.
		carController = FindObjectOfType(typeof(CarController)) as CarController;
		// Requires exactly one object tagged Player in the scene before Awake, or this throws.
		playerTransform = GameObject.FindGameObjectWithTag("Player").transform;
		
		// Checks every second, starting after a random delay, whether the car should be destroyed.
		InvokeRepeating("CheckDistance", Random.value, 1);

	}

	// Use this for initialization
	void Start () {
		
		
		
	}
	
	// Update is called once per frame
	void Update () {
		// Moves the car forward.
		transform.Translate(Vector3.forward * carSpeed * Time.deltaTime);
	}
	/// <summary>
	/// Called by InvokeRepeating; the random start offset spreads checks across frames for many
	/// cars.
	/// </summary>
	public void CheckDistance() {
		// If the player is at an acceptable distance away the car is destroyed.
		if (Vector3.Distance(transform.position, playerTransform.position) >= carController.killDist) {
			// Cars only vanish at killDist, beyond maxDist, so they never despawn right after
			// spawning.
			Destroy(gameObject);
		}
	}
}
