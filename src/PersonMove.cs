/*
 * Walks a pedestrian through a PersonMoveNode graph. It steers toward a random point around the
 * current node and picks a random neighbour on arrival. Once a second it checks its distance to
 * the tagged Player, and at killDist or more it destroys itself and decrements the CarController's
 * people count.
 */
using UnityEngine;

public class PersonMove : MonoBehaviour {

	float moveSpeed;
	public PersonMoveNode node;
	Vector3 nodePos;
	Vector3 movement;
	Quaternion heading;
	CarController carController;
	Transform playerTransform;

	public float minMoveSpeed = 0.8f;
	public float maxMoveSpeed = 1.6f;
	public bool moving = true;

	void Start () {
		// Speed is uniform between minMoveSpeed and maxMoveSpeed; with the defaults, a draw of 0.5
		// gives 1.2.
		moveSpeed = minMoveSpeed + Random.value * (maxMoveSpeed - minMoveSpeed);

		if (node != null) {
			nodePos = node.Position;
			movement = Vector3.Normalize(nodePos - transform.position) * moveSpeed;
			heading = Quaternion.LookRotation(movement, Vector3.up);
		} else {
			moving = false;
		}

		// safety code
		carController = FindObjectOfType(typeof(CarController)) as CarController;
		playerTransform = GameObject.FindGameObjectWithTag("Player").transform;
		// The random first delay spreads the checks of many pedestrians across the second.
		InvokeRepeating("CheckDistance", Random.value, 1);
	} // Start

	public void SetNode (PersonMoveNode n) {
		node = n;
		nodePos = n.Position;
		moving = true;
	}

	void Update () {
		if (moving) {
			// lerp towards target
			heading = Quaternion.Lerp(heading, Quaternion.LookRotation(nodePos - transform.position, Vector3.up), 2 * Time.deltaTime);

			// move forwards
	        movement = heading * Vector3.forward * moveSpeed;
			transform.Translate(movement * Time.deltaTime, Space.World);

			// check distance
			if (Vector3.Distance(transform.position, nodePos) <= (moveSpeed * Time.deltaTime)) {
				node = node.Next;
				nodePos = node.Position;
			}
		} // if moving
	} // Update

	public void CheckDistance () {
		if (Vector3.Distance(transform.position, playerTransform.position) >= carController.killDist) {
			carController.numPeople --;
			Destroy(gameObject);
		}
	} // CheckDistance
} // PersonMove
