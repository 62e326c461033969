using UnityEngine;

public class EnemySpawner : MonoBehaviour {

	public Transform enemy; 					//enemy
	public Transform friend;					//friend
	public int rand;							//random
	/// <summary>
	/// Slots 0 to 2 hold the enemy and slots 3 and 4 the friend.
	/// </summary>
	Transform[] spwn = new Transform[5];        //array with main figures in it
	public float timer;
	public bool ok = true;
	public int ai;

	void Update () {
		// These slots are filled again on every frame, so changes to the fields made in the
		// Inspector take effect at once.
		spwn[0] = enemy;						//get to the array enemy
		spwn[1] = enemy;						//get to the array enemy
		spwn[2] = enemy;						//get to the array enemy
		spwn[3] = friend;						//get to the array friend
		spwn[4] = friend;						//get to the array friend
		
		if (ok) {                               //in start ok is true
			// The integer Range leaves out its maximum, so ai is 0 to 3 and three of the four
			// picks are an enemy.
			ai = Random.Range(0, 4);			//random index
			// The next spawn comes after a random delay of 0.2 to 2 seconds.
			timer = Random.Range(0.2f, 2f);
			ok = false;							//get false ok
		}
		if (ok == false) {                      //when OK is false
			timer -= Time.deltaTime;            //motion timer
			if (timer <= 0f){                   //if the timer is 0
				Instantiate(spwn[ai], transform.position, Quaternion.identity); //Creation
				ok = true;                      //get true ok
			}
		}
	}
}
