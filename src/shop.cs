using UnityEngine;

public class shop : MonoBehaviour {

	private bool normal = true;                                     //must make it one time
	private Vector3 tovar_pos = new Vector3(-6.3f,2.5f,0f);         //screen for the weapms. They are left
	private Vector3 text_pos = new Vector3 (-5.3f, 2.8f, 0f);       //screen for the prices. They are right from the weapons
	private Vector3 buy_pos = new Vector3 (4.25f, 2.8f, 0f);        //screen for the buttons. They are in the right
	public Transform[] weapons;                                     //different kind of weapons's class
	public Transform text_pr;                                       //class prices
	public GameObject[] text;                                       //to take the exact prices
	public GameObject[] buy;                                        //to take the exact buttons
	public int[] count;                                             //how many it is cost

	/// <summary>
	/// OnGUI can run several times per frame; the normal flag makes the build happen only once.
	/// </summary>
	void OnGUI(){
		if (normal) {                                                                                            //one time
				// The loop runs one step past the last index. That extra step only clears normal,
				// so the list is never built again.
				for (int i = 0; i <= weapons.Length; i++) {                                                      //all the weapons
						if (i >= weapons.Length) {                                                               //for the one time
							normal = false;                                                                      //for the one time
						} 
						else {                                                                                   //if the weapon's class is less than you count
							// Each row is placed 1 unit lower, starting from the initial y minus
							// 1.
							tovar_pos = new Vector3 (tovar_pos.x, tovar_pos.y - 1f, tovar_pos.z);                //to get down weapons
							text_pos = new Vector3 (text_pos.x, text_pos.y - 1f, text_pos.z);                    //to get down prices
							buy_pos = new Vector3 (buy_pos.x, buy_pos.y - 1f, buy_pos.z);                        //to get down buttons
							Instantiate (weapons [i], tovar_pos, Quaternion.identity);                           //instantiate the weapon's class
							// The text, buy and count arrays must be at least as long as weapons,
							// or the indexing throws.
							text[i] = ((Transform)Instantiate (text_pr, text_pos, Quaternion.identity)).gameObject;   //instantiate the prices class
							text[i].GetComponent<TextMesh>().text = "Price: " + count[i] + " shadows.";          //display the cost
							// Buy labels use the same price-text prefab as the prices, but at the
							// right-hand column.
							buy[i] = ((Transform)Instantiate (text_pr, buy_pos, Quaternion.identity)).gameObject;     //instantiate the buttons class
							buy[i].GetComponent<TextMesh>().text = "Buy";                                        //display button
					}
				}
		}
	}
}
