/*
 * On a click, passes the target's transform and the activate flag to DORVILIAUtils.Activate.
 */
using UnityEngine;

public class ActivateDeactivateButton : MonoBehaviour {

	public GameObject target;
	public bool activate = true;

	void Start () {
	
	}
	
	void Update () {
	
	}

	void OnMouseDown () {
		DORVILIAUtils.Activate(target.transform, activate);
	}
}
