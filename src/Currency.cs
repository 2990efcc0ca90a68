using UnityEngine;

public class Currency : Interactable {
	public int value;
	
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
		Wallet wallet = toucher.GetComponent<Wallet>();
		
		if (wallet != null) 
		{
			Debug.Log("There is a sustenance");
			wallet.money += value;
			// Removed through Killable, which destroys the object on its next Update.
			GetComponent<Killable>().Kill();
		}
		
		Debug.Log(this.name + " got touched!");
	}
}
