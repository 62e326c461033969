/*
 * Shows Controller's current score in this object's GUIText every frame.
 */
using UnityEngine;

public class Score : MonoBehaviour {

	void Update () {
		transform.gameObject.GetComponent<GUIText> ().text = "Счет: " + Controller.Score; //diaplay active score
	}
}
