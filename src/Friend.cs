using UnityEngine;

public class Friend : MonoBehaviour {

	public Animator anim;
	public float speed; //speed
	
	void Update () {
		// You need to add transform.right because right is your axes X 
		transform.position += -transform.right * speed * Time.deltaTime; //motion forh with your speed
	}
	void OnTriggerEnter2D(Collider2D collider){ //if your collider
		if (collider.gameObject.tag == "splash") {			 //if it was splash
			// Hitting a friend costs a life and one point, so the score can go below zero.
			if (Controller.cur_health > 0) Controller.cur_health--; //minus health
			Controller.Score -= 1;                     //minus score
			Destroy(gameObject, 0.3f);
		}
		// A friend that reaches the line costs nothing.
		if (collider.gameObject.tag == "dead_line") {  //if you enemy is over the target
			Destroy(gameObject, 0.3f);
		}
	}
}
