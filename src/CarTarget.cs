using UnityEngine;

/* Places an empty gameObject marker where a car should be created.
 */
	
public class CarTarget : MonoBehaviour {
	private CarController carController;
	private Transform playerTransform;

	/// <summary>
	/// Random.Range with an int upper bound is exclusive, so every carTypes entry can be chosen.
	/// </summary>
	void Awake() {
		carController = FindObjectOfType(typeof(CarController)) as CarController;
		// Cached once; the CarController and Player objects must exist when this marker wakes.
		playerTransform = GameObject.FindGameObjectWithTag("Player").transform;
	}
	
	// Use this for initialization
	void Start () {
		// Calls the Create Car function every second after a random delay.
		InvokeRepeating("CreateCar", Random.value + 1, 1);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	/// <summary>
	/// Lets the spawn be triggered from the inspector; the distance and chance rules still apply.
	/// </summary>
	[ContextMenu("Create Car")]
	private void CreateCar() {
		// The current distance of player from this car creation point.
		float dist = Vector3.Distance(transform.position, playerTransform.position);
		
		// Random chances, distance checking and car choosing.
		if (Random.value <= carController.carFrequency && dist >= 
				carController.minDist && dist <= carController.maxDist) {
			
			// Simply create a car.
			Instantiate(carController.carTypes[Random.Range(0,carController.carTypes.Length)], 
				transform.position, transform.rotation);
		}
	}
}
