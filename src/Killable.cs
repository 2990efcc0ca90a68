/*
 * Health holder. It clamps health to maxHealth, mirrors it to healthText and destroys its object
 * from Update once health is zero or below. Kill and Damage only change health, so death effects
 * and destruction follow on the next Update.
 */
using UnityEngine;

public class Killable : MonoBehaviour {
    public GameObject	hitFX;
	public GameObject	deathFX;
	
	public GameObject[]	deathSpawnList;
   
    public int		health	   = 10;
	public int      maxHealth  = 10;
    public bool     killable = true;
	public TextMesh healthText;

	private AudioSource audioSource;
	private bool        killSwitch;
    
	// Use this for initialization
	void Start () {
		audioSource = audio;
	}

	void OnDisable()
	{
	}
	
	// Update is called once per frame
	void Update () {
		if (health > maxHealth)
		{
			health = maxHealth;
		}

		if (health <= 0)
		{
			if (deathFX != null)
			{
				Instantiate(deathFX, transform.position, transform.rotation);
			}

			foreach (GameObject obj in deathSpawnList)
			{
				GameObject effect = (GameObject)Instantiate(obj, transform.position, transform.rotation);
				// Each spawned object takes this object's tag.
				effect.tag = tag;
			}

			killSwitch = true;
		}

		if (healthText != null)
		{
			healthText.text = health.ToString();
		}

		if (killSwitch == true)
		{
			foreach (Transform child in transform)
			{

			}

			// Kill this whole thing
			Destroy(gameObject);
		}
	}

	// Kill this instance.
	public void Kill()
	{
		health = 0;
	}

	// Damage this instance by a damage amount
    public void Damage(int damage)
    {
        // Negative damage raises health, and the next Update caps it at maxHealth.
        health -= damage;

		if(hitFX != null)
		{
			Instantiate(hitFX, transform.position, transform.rotation);
		}
    }
}
