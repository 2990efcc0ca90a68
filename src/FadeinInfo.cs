/*
 * Fades a label in while a collider tagged playerTag is inside the trigger, or while the mouse is
 * over it in mouseMode, and fades it out otherwise. Each frame it writes the current alpha into
 * its own renderer and then into either its own children or remoteFadeinObj's hierarchy. It steps
 * alpha only after that.
 */
using UnityEngine;

public class FadeinInfo : MonoBehaviour {
	private float alpha;
	public bool mouseMode;

	private Transform cachedTransform;
	public string playerTag = "Team0";
	public float displayProximity = 15.0f;
	public float fadeInRate = 0.85f;
	public float fadeOutRate = 0.25f;

	public Renderer textRenderer;
	public GameObject remoteFadeinObj;
	
	bool inTrigger = false;

	// Use this for initialization
	void Start ()
	{
		cachedTransform = transform;
	}

	/// <summary>
	/// Every visited object is set active. A child with a renderer gets col2 if its lowercased name
	/// contains translucent, and col1 otherwise.
	/// </summary>
	void AlphaChildren(Transform root, Color col1, Color col2) // A bit recursive
	{ 
		root.gameObject.active = true;
		foreach (Transform child in root)
		{
			child.gameObject.active = true;
			if (child.renderer != null)
			{
				string name = child.name.ToLower();
				if (!name.Contains("translucent")) {
					child.renderer.material.color = col1;
				} else {
					child.renderer.material.color = col2;
				}

			}
			AlphaChildren(child, col1, col2);
		}
	}
	
	// Update is called once per frame
	void Update () {
		float r; float g; float b;
		if (renderer != null)
		{

			r = renderer.material.color.r; 
			g = renderer.material.color.g;
			b = renderer.material.color.b;
			renderer.material.color = new Color(r, g, b, alpha*0.75f);
		}
		else
		{
			r = 1.0f; g = 1.0f; b = 1.0f;
		}

		// Children get the renderer's RGB at 75 percent of alpha, and translucent ones at 35
		// percent, so at alpha 1 these are 0.75 and 0.35.
		Color baseCol = new Color(r, g, b, alpha*0.75f);
		Color lessCol = new Color(r, g, b, alpha*0.35f);

		if (remoteFadeinObj == null)
		{
			if (textRenderer != null)
			{
				textRenderer.material.color = baseCol;
				AlphaChildren(this.transform, baseCol, lessCol);
			}
		}
		else
		{
			if (remoteFadeinObj.renderer != null)
			{
				remoteFadeinObj.renderer.material.color = baseCol;
			}

			AlphaChildren(remoteFadeinObj.transform, baseCol, lessCol);
		}

		// Alpha changes after the colours are written, so each step shows on the next frame.
		if (inTrigger)
		{
			if (alpha < 1.0f)
			{
				alpha += fadeInRate * Time.deltaTime;
			}
			else
			{
				alpha = 1.0f;
			}
		}
		else
		{
			if (alpha > 0.0f)
			{
				alpha -= fadeOutRate * Time.deltaTime;
			}
			else
			{
				alpha = 0.0f;
			}
		}
	}

	void OnTriggerEnter(Collider other)
	{
		if (other.tag == playerTag)
			inTrigger = true;
	}

	void OnTriggerStay(Collider other)
	{
		if (other.tag == playerTag)
			inTrigger = true;
	}
	
	void OnTriggerExit(Collider other)
	{
		if (other.tag == playerTag)
			inTrigger = false;
	}

	void OnMouseEnter()
	{
		if (mouseMode)
			inTrigger = true;
	}

	void OnMouseExit()
	{
		if (mouseMode)
			inTrigger = false;
	}
}
