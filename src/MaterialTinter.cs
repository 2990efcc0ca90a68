using UnityEngine;

// Use emissive shader!
public class MaterialTinter : MonoBehaviour {
	public Material[] materialsToTint;
	
	private DayNight dayNight;

	// Use this for initialization
	void Awake () {
		dayNight = FindObjectOfType(typeof(DayNight)) as DayNight;
	}
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		Recalculate();
	}

	void Recalculate()
	{
		for (int i=0; i<materialsToTint.Length; ++i)
		{
			Material mat = materialsToTint[i];
			// Copies the DayNight output colour into _Emissive every frame, so the shader needs
			// that property.
			mat.SetColor("_Emissive", dayNight.outputColour);
		}
	}
}
