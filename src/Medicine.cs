using UnityEngine;

public class Medicine : Interactable {

	public int healthBonus = 1;

	void Start () {
		if (itemName == string.Empty) {
			itemName = name;
		}
	}
	
	void Update () {
	
	}

	/// <summary>
	/// Heals by healthBonus and removes itself, but only when the toucher has a Vitality.
	/// </summary>
	public void Touch (GameObject toucher) {
		Vitality vits = toucher.GetComponent<Vitality>();
		if (vits != null) {
			vits.vitality += healthBonus;
			GetComponent<Killable>().Kill();
		}

		Debug.Log(name + " got touched!");
	}
}
