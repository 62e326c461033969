/*
 * Each frame, fades a splash sprite's alpha by a fixed step, moves it along its right axis, and
 * schedules its destruction.
 */
using UnityEngine;

public class DeadSplash : MonoBehaviour {

	public float speed;
	public float timeSplash = 1f;
	public float alphaTime = 0.05f;

	void Update () {
		Color tempColor = renderer.material.color;  //Motion blackout
		tempColor.a -= alphaTime;
		renderer.material.color = tempColor;
		transform.position += transform.right * speed * Time.deltaTime; //Motion forward

		Destroy(gameObject, timeSplash);
	}

}
