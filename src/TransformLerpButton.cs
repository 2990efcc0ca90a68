/*
 * On mouse release, moves subject toward destination for timer seconds; pressing again stops it.
 */
using UnityEngine;

public class TransformLerpButton : MonoBehaviour {

	public Transform subject;
	public Transform destination;
	public float speed = 5;
	public float timer = 1.5f;
	bool moving = false;
	float clock;

	void Start () {
		clock = 0;
		moving = false;
	}

	void Update () {
		if (moving && subject != null && destination != null && clock > 0) {
			Debug.Log(name + " movingmovingmoving " + speed);
			// Each frame covers speed×deltaTime of the remaining gap, so the motion eases out; at
			// speed 5 and 60 fps that is about 8% per frame.
			subject.position = Vector3.Lerp(subject.position, destination.position, speed * Time.deltaTime);
			clock -= Time.deltaTime;
		}

		if (clock <= 0) {
			moving = false;
			clock = 0;
		}
	}

	void OnMouseDown () {
		clock = 0;
		moving = false;
	}

	void OnMouseUp () {
		moving = true;
		clock = timer;
	}
}
