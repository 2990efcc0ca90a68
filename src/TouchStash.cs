/*
 * Each touch flings one random prefab from randomList out of spawnPoint until size reaches zero;
 * spawnPoint falls back to this transform.
 */
using UnityEngine;

public class TouchStash : Interactable {

	public int touchCost;
	public int size;
	public Transform spawnPoint;
	public GameObject[] randomList;
	public float throwForce = 15f;

	void Start () {
		if (itemName == string.Empty) {
			itemName = name;
		}
	}
	
	void Update () {
		if (spawnPoint == null) {
			spawnPoint = transform;
		}
	}

	public void Touch (GameObject toucher) {
		if (size > 0 && spawnPoint != null) {
			Vector3 flingForce = new Vector3(Random.Range(-throwForce*2, throwForce*2), Random.Range(-throwForce*2, throwForce*2), 0);
			Quaternion rot = Random.rotation;
			// The throw is a forward push of throwForce plus x and y jitter within ±2×throwForce,
			// and it ignores this collider.
			GameObject loot = Instantiate(randomList[Random.Range(0, randomList.Length)], spawnPoint.position, rot) as GameObject;
			loot.rigidbody.AddForce(transform.forward * throwForce + flingForce);
			Physics.IgnoreCollision(loot.collider, collider);
			size --;
		}
	}
}
