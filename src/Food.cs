/*
 * Food pickup. A toucher with a Sustenance component gains sustenanceBonus, and this object asks
 * its Killable to remove it. Any other toucher only gets a log line.
 */
using UnityEngine;

public class Food : Interactable {
	public int sustenanceBonus = 1;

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
		Sustenance sustenance = toucher.GetComponent<Sustenance>();

		if (sustenance != null) 
		{
			Debug.Log("There is a sustenance");
			sustenance.sustenance += sustenanceBonus;
			GetComponent<Killable>().Kill();
		}

		Debug.Log(this.name + " got touched!");
	}
}
