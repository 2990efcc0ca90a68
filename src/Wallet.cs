using UnityEngine;

public class Wallet : MonoBehaviour {
	public int money;
	public TextMesh displayTxt;
	public Transform winTree;
	public int winBalance = 350;
	
	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
		if (displayTxt != null)
		{displayTxt.text = money.ToString();}

		// Checked every frame, so the win tree keeps being activated once the target is reached.
		if (money >= winBalance && winTree != null)
		{  DORVILIAUtils.Activate(winTree);}

	}
}
