using UnityEngine;

public class Enemy : MonoBehaviour {

	public Animator anim;
	public float speed; //speed

	void Update () {
		// You need to add transform.right because right is your axes X 
		transform.position += -transform.right * speed * Time.deltaTime; //motion forh with your speed
	}
	/// <summary>
	/// Both tags are checked separately, so one collider could trigger both branches.
	/// </summary>
	void OnTriggerEnter2D(Collider2D collider){ //if your collider
		if (anim.GetBool("dead")) return;              //a killed enemy counts no more
		if (collider.gameObject.tag == "splash") {     //if it was splash
			// Score's setter re-encodes the value with the key.
			Controller.Score += 5;                     //add in the score 5
			anim.SetBool("dead", true);                //animation
			Destroy(gameObject, 0.3f);
		}
		if (collider.gameObject.tag == "dead_line") {  //if you enemy is over the target
			// Lives stop at zero when several enemies cross the line. Controller handles only
			// values 0 to 3.
			if (Controller.cur_health > 0) Controller.cur_health--; //minus health
			Destroy(gameObject, 1f);
		}
	}
}
