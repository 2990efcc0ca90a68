/*
 * Every frame, turns the object to match the main camera's rotation. With yRotMode set, it keeps
 * only the quaternion's y and w parts, which drops the camera's pitch and roll.
 */
using UnityEngine;

public class Billboard : MonoBehaviour {
	public bool yRotMode;
	private Transform cachedTransform;

	void Awake()
	{
		cachedTransform = transform;
		// Setting the rotation in Awake lines the object up before Start or the first render.
		cachedTransform.rotation = Camera.main.transform.rotation;
	}

	// Use this for initialization
	void Start () {
		cachedTransform = transform;
		cachedTransform.rotation = Camera.main.transform.rotation;
	}
	
	// Update is called once per frame
	void Update () {
		if (!yRotMode)
			cachedTransform.rotation = Camera.main.transform.rotation;
		else
		{
			Quaternion camRot = Camera.mainCamera.transform.rotation;
			transform.rotation = new Quaternion(0, camRot.y, 0, camRot.w);
		}
	}
}
