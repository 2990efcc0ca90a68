using UnityEngine;

public class Clothing : Interactable {

	public bool clicked;
	public int protectionBonus = 1;
	public int appearanceBonus = 1;

	// Use this for initialization
	void Start () {
		if (itemName == string.Empty) 
		{
			itemName = this.name;
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void Touch(GameObject toucher)
	{
		InteractableInventory inventory = toucher.GetComponent<InteractableInventory>();

		if (inventory != null && !clicked) 
		{
			if (inventory.size < inventory.capacity)
			{
				// Make it invisible by moving it off screen
				rigidbody.detectCollisions = false;
				rigidbody.useGravity = false;
				// Parks the item out of view instead of disabling it, so it stays in the scene
				// while held.
				this.transform.position = new Vector3(-100, -100, -100);
				inventory.itemList[inventory.size] = this;
				inventory.size++;
			}
			// Set even when the inventory is full, so later touches are ignored.
			clicked = true;
		}
	}
}
