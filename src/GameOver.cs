/*
 * Eases an object toward the world origin each frame, faster with higher speed.
 */
using UnityEngine;

public class GameOver : MonoBehaviour {

	public float speed;

	void Update () {
		transform.position = Vector3.Lerp(transform.position, new Vector3(0,0,0), Time.deltaTime*speed);
	}
}
