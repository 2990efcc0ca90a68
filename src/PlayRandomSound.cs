using UnityEngine;

public class PlayRandomSound : MonoBehaviour {

	public AudioClip[] sounds;
	public bool playOnSpawn = true;

	// Use this for initialization
	void Start () {
		if (playOnSpawn)
		{
			PlayRandSound();
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void PlayRandSound()
	{
		if (sounds.Length > 0)
		{
			// Integer Random.Range excludes the upper bound, so r is always a valid index.
			int r = Random.Range(0, sounds.Length);
			
			// Empty slots in the array are skipped silently.
			if (sounds[r] != null) {
				audio.clip = sounds[r];
				audio.Play();
			}
		}
	}
}
