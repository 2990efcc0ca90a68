/*
 * A waypoint in the pedestrian graph that also spawns pedestrians. It starts one to two seconds in
 * and then runs every second. It creates a random CarController people type at itself when chance,
 * distance to the Player and the people cap allow.
 */
using UnityEngine;

public class PersonMoveNode : MonoBehaviour {
	
	public PersonMoveNode[] adjacent;
	public float radius = 1.5f;
	public float adjacencyLimit = 15f;
	CarController carController;
	Transform playerTransform;

	void Start () {
		carController = FindObjectOfType(typeof(CarController)) as CarController;
		playerTransform = GameObject.FindGameObjectWithTag("Player").transform;
		InvokeRepeating("CreatePerson", Random.value + 1, 1);
	}

	public PersonMoveNode Next {
		get {
			return adjacent[Random.Range(0, adjacent.Length)];
		} // get
	} // Next node

	public Vector3 Position {
		get {
			// Each read returns a new random point on a circle of the given radius around the
			// node, so walkers spread out.
			Vector3 offset = Quaternion.Euler(0, Random.value * 360, 0) * Vector3.forward * radius;
			return transform.position + offset;
		} // get
	} // Vector3

	void CreatePerson () {
		float dist = Vector3.Distance(transform.position, playerTransform.position);
		if (Random.value <= carController.peopleFrequency && (dist >= carController.minDist && dist <= carController.maxDist) && carController.numPeople < carController.maxNumPeople) {	
			PersonMove pers = Instantiate(carController.peopleTypes[Random.Range(0, carController.peopleTypes.Length)], transform.position, transform.rotation) as PersonMove;
			pers.SetNode(this);
			carController.numPeople ++;
		}
	}
}
