using UnityEngine;

[RequireComponent(typeof(AudioSource))]
public class ClickPlaySound : MonoBehaviour
{

	// Use this for initialization
	void Start()
	{

	}

	// Update is called once per frame
	void Update()
	{

	}

	/// <summary>
	/// Needs a collider on this object, and plays the required AudioSource on click.
	/// </summary>
	void OnMouseDown()
	{
		audio.Play();
	}
}
