/*
 * Clicking this object's collider sends actionMessage to triggetObj, but only when both are set.
 */
using UnityEngine;

public class ActionButton : MonoBehaviour {

	public GameObject triggetObj;
	public string actionMessage;

	void Start () {
	
	}
	
	void Update () {
	
	}

	void OnMouseDown () {
		if (triggetObj != null && actionMessage != null) {
			triggetObj.SendMessage(actionMessage);
		}
	}
}
