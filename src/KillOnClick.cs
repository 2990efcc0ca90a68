using UnityEngine;

public class KillOnClick : MonoBehaviour {
	public AudioSource clickSound;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnMouseDown()
	{
		// Destroy is deferred to the end of the frame, so the code below still runs.
		Destroy(gameObject);

		if (clickSound != null)
		{
			clickSound.Play();
		}
	}
}
