/*
 * Drains the attached Vitality each frame by how far exposure exceeds protection, and shows both
 * numbers. Exposure comes from the DayNight temperature curve at the current point in the day.
 * Protection is the sum of carried Clothing bonuses plus baseProtection, which shelter triggers
 * raise on enter and lower on exit. While the player is over-exposed, an optional screen effect's
 * alpha and its AudioSource volume scale with the excess.
 */
using UnityEngine;

[RequireComponent(typeof(Vitality))]
[RequireComponent(typeof(InteractableInventory))]
public class Exposure : MonoBehaviour {

	public TextMesh displayTxt;
	public float exposureNumerator = 5;
	public float damageCoefficient = 1.25f;
	public int baseProtection = 3;
	public ScreenEffect screenSplash;
	public float screenEffectCoefficient = 0.1f;
	int protection;

	DayNight dayNight;
	bool fullCargo;
	float baseTemp;
	float exposure;
	float effectiveExposure;
	InteractableInventory inventory;

	void Start () {
		dayNight = FindObjectOfType(typeof(DayNight)) as DayNight;
		inventory = GetComponent<InteractableInventory>();
	}

	void Update () {
		baseTemp = dayNight.tempCurve.Evaluate(dayNight.DayNorm) * 5f;
		exposure = exposureNumerator / baseTemp + 0.1f;
		// Worked example: baseTemp 2 gives exposure 5/2 + 0.1 = 2.6. With protection 0 and
		// baseProtection 3 the result is -0.4, so no damage is taken.
		effectiveExposure = exposure - (protection + baseProtection);

		if (displayTxt != null) {
			// Clothing protection is recomputed only on this path, so with no displayTxt,
			// protection keeps its starting value of zero.
			CheckProtection();
			displayTxt.text = exposure.ToString("0.00") + " | " + (protection + baseProtection).ToString();
			if (fullCargo) {
				displayTxt.text += " (FULL CLOTHING)";
			}
		}
		
		if (effectiveExposure > 0) {
			GetComponent<Vitality>().vitality -= effectiveExposure * Time.deltaTime * damageCoefficient;
			if (screenSplash != null) {
				screenSplash.strength.a = Mathf.Clamp01(effectiveExposure * screenEffectCoefficient);
				if (!screenSplash.GetComponent<AudioSource>().isPlaying) {
					screenSplash.GetComponent<AudioSource>().Play();
				}
				// Sound volume is three quarters of the effect alpha. For example, an excess of 4
				// gives alpha 0.4 and volume 0.3.
				float strength = Mathf.Clamp01(effectiveExposure * screenEffectCoefficient) * 0.75f;
				screenSplash.GetComponent<AudioSource>().volume = strength;
			}
		} else if (screenSplash != null) {
			screenSplash.strength.a = 0;
			screenSplash.GetComponent<AudioSource>().Stop();
		}
	} // Update

	void CheckProtection () {
		protection = 0;
		foreach (Interactable items in inventory.itemList) {
			Clothing clothes = items as Clothing;
			if (clothes != null) {
				protection += clothes.protectionBonus;
			}
		}
		if (inventory.size >= inventory.capacity) {
			fullCargo = true;
		} else {
			fullCargo = false;
		}
	}

	void OnTriggerEnter (Collider other) {
		ShelterArea shelAreaCheck = other.GetComponent<ShelterArea>();
		if (shelAreaCheck != null) {
			baseProtection += shelAreaCheck.protectionBonus;
		}

	}

	void OnTriggerExit (Collider other) {
		ShelterArea shelAreaCheck = other.GetComponent<ShelterArea>();
		Debug.Log("Trigger Leave " + other.name);
		if (shelAreaCheck != null) {
			baseProtection -= shelAreaCheck.protectionBonus;
		}
	}
}
