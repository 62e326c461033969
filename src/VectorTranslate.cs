using UnityEngine;

public class VectorTranslate : MonoBehaviour {

	public Vector3 newPos; //new position
	public Vector3 oldPos; //old position means unnecessary
	public float speed;

	void Update(){
		// This is an ease toward newPos: the step shrinks as the distance shrinks, so the target
		// is approached without overshoot.
		transform.position = Vector3.Lerp(transform.position, newPos, Time.deltaTime*speed); //motion
	}
}
