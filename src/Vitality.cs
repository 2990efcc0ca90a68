using UnityEngine;

public class Vitality : MonoBehaviour {
	public TextMesh displayTxt;
	public Transform gameOverTree;
	public float vitality = 100f;
	
	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update ()
	{ if (vitality <= 0 && gameOverTree != null)
		{  DORVILIAUtils.Activate(gameOverTree);
			// Clamped so the "00" display never shows a negative value; Activate runs again every
			// frame while at zero.
			vitality = 0;
			}
		if (displayTxt != null)
		{displayTxt.text = vitality.ToString("00");}

	}
}
