using UnityEngine;

[RequireComponent(typeof(Killable))] // For deleting
public class Interactable : MonoBehaviour {
	public string itemName;
	public int weight = 1;
	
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

	/// <summary>
	/// Empty base. Subclasses declare their own Touch, which hides this one.
	/// </summary>
	public void Touch(GameObject toucher)
	{
	}
}
