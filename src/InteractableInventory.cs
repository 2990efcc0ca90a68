using UnityEngine;

public class InteractableInventory : MonoBehaviour {
	public int size;
	public Interactable[] itemList;
	public int capacity = 5;

	// Use this for initialization
	void Start () {
		// Sized once from capacity at Start; size counts the filled slots.
		itemList = new Interactable[capacity];
	}
	
	// Update is called once per frame
	void Update () {
	}
}
