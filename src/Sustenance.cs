/*
 * Lowers sustenance at decayRate per second. Once it reaches zero, it drains Vitality at
 * damageRate per second instead, and the optional text shows the value without decimals.
 */
using UnityEngine;

[RequireComponent(typeof(Vitality))]
public class Sustenance : MonoBehaviour {

	public TextMesh displayTxt;
	public float sustenance = 100.0f;
	public float decayRate = 1.0f;
	public float damageRate = 1.0f;

	void Start () {
	
	}
	
	void Update () {
		if (displayTxt != null) {
			displayTxt.text = sustenance.ToString("00");
		}

		if (sustenance > 0) {
			sustenance -= Time.deltaTime * decayRate;
		} else {
			GetComponent<Vitality>().vitality -= damageRate * Time.deltaTime;
		}

	}
}
