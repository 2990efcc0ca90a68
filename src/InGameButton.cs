/*
 * In-world button. Holding its number key, or touching it, shrinks it to clickScale and sends
 * DialogueAction with itself to owner on each frame it stays pressed. A touch latches the press
 * until the toucher's key is released.
 */
using UnityEngine;

public class InGameButton : Interactable {
	public GameObject owner;
	public TextMesh  txtLabel;
	public TextMesh  txtKeyNum;
	public string    responseText;
	public float 	 clickScaleFactor = 0.85f;
	public int       keyNum;

	private Vector3 originalScale;
	private Vector3 clickScale;
	private bool    activated;
	private bool    clicked;
	private KeyCode clickKey;

	// Use this for initialization
	void Start () {
		originalScale = transform.localScale;
		clickScale = transform.localScale * clickScaleFactor;
		
		if (itemName == string.Empty) 
		{
			itemName = this.name;
		}
		
		if (txtKeyNum != null)
		{
			txtKeyNum.text = keyNum.ToString() + ")";
		}
	}
	
	// Update is called once per frame
	void Update () {
		// If its clicked, then don't check for keypresses
		if (!clicked) 
		{
			// Input.GetKey with a string takes a key name, so keyNum 3 listens to the 3 key.
			if (Input.GetKey(keyNum.ToString())) 
			{
				activated = true;
			}
			else
			{ 
				activated = false;
			}
		}

		// If no keypress happening
		if (clicked)
		{
			activated = true;

			if (owner != null)
			{
			}

			if (Input.GetKeyUp(clickKey))
			{
				activated = false;
				clicked = false;
			}
		}

		if (activated) 
		{
			transform.localScale = clickScale;

			if (owner != null)
			{
				owner.SendMessage("DialogueAction", this);	
			}
		} 
		else 
		{
			transform.localScale = originalScale;
		}
	}

	public void Touch(GameObject toucher)
	{
		clicked = true;
		// The toucher must carry a WorldTouch component, and its touchKey1 decides when the
		// latched press ends.
		clickKey = toucher.GetComponent<WorldTouch>().touchKey1;
	}
}
