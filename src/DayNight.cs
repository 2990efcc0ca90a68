using UnityEngine;

public class DayNight : MonoBehaviour {
	/// <summary>
	/// Lambent Colours
	/// </summary>
	public Color[] colours;
	public AnimationCurve tempCurve;
	private Camera mainCamera;
	//---
	public float dayLength = 30; // In seconds
	/// <summary>
	/// Set as a fraction of a day; Start converts it to seconds.
	/// </summary>
	public float dayTime = 0.25f;
	public int dayCount = 1;

	// Debugging
	public Color outputColour = Color.white;

	// Accessor of normalized day time
	public float DayNorm
	{
		get {
			return dayTime / dayLength;
		}
	}

	// Use this for initialization
	void Start () {
		// For example, 0.25 of a 30 second day becomes 7.5 seconds.
		dayTime *= dayLength;
		mainCamera = Camera.main;
	}
	
	// Update is called once per frame
	void Update () {
		dayTime += Time.deltaTime;

		if (dayTime >= dayLength)
		{
			dayTime = 0;
			dayCount++;
		}

		float norm = dayTime / dayLength;
		int colourIndex = Mathf.FloorToInt(norm*colours.Length);
		
		// Clamp indexes between colours.len and colours.len - 1
		int colourIndexCurrent = colourIndex;
		// With 4 colours at norm 0.9, the index is 3 and the target stays 3, so the last colour
		// holds until the wrap to 0.
		int colourIndexTarget = Mathf.Min(colourIndex+1, colours.Length - 1);
		// ---
		
		// Change from [0, dayLength] to [0, colours.Length]
		float lerp = (norm*colours.Length) - colourIndexCurrent;

		Color newColour = Color.Lerp(colours[colourIndexCurrent], colours[colourIndexTarget], lerp);
		mainCamera.backgroundColor = newColour;
		// Fog is the sky colour at 10% strength over black.
		RenderSettings.fogColor = Color.Lerp(Color.black, newColour, 0.1f);
		outputColour = newColour;
	}
}
