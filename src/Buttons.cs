using UnityEngine;

/// <summary>
/// Click on this object's 2D collider, then run a transition chosen by Button, spread over later
/// frames while clicked stays true.
/// </summary>
public class Buttons : MonoBehaviour {

	public enum btn{
		Start,      //get in the game from the main menu
		Shop,       //get in the shop from the main menu
		GameOver,   //get in the menu from the game
		BackToMenu, //get in the menu from the shop
	};				//the type of button

	public btn Button;							//choose a type
	public GameObject game;						//game menu
	public GameObject menu;						//main menu
	public GameObject shop;						//shop menu
	public GameObject game_over;				//game menu score
	public GameObject game_over2;				//game menu buttons
	public bool clicked;						//was the button clicked
	public Transform white;						//overlapping screen
	public Color WhiteC;						//color of the overlapping screen
	public float alphaTime = 0.1f;				//alpha step of the overlapping screen


	void Update () {
		if (Input.GetMouseButtonDown (0)) {      //click mouse
			Vector3 mp = Camera.main.ScreenToWorldPoint(Input.mousePosition);
			Vector2 mpos = new Vector2(mp.x, mp.y);
			// Only a click whose world point hits this object's own 2D collider counts; clicks on
			// other buttons are ignored here.
			if (collider2D == Physics2D.OverlapPoint(mpos)){
				clicked = true;     //get the true
				// The overlay takes WhiteC at the click, so the fade below starts from WhiteC's
				// alpha.
				white.renderer.material.color = WhiteC; //get the alpha color
			}
		}
		if (clicked) {        //if you clicked
			bool left = false;  //go to the left 
			switch (Button){    //different type of action in a different type of button
			
			case btn.Start: //main interface
				// Lerp eases toward 345 degrees, so z reaches the 345.001 threshold only after
				// several frames.
				menu.transform.eulerAngles = Vector3.Lerp(menu.transform.eulerAngles, new Vector3(0,0,345), Time.deltaTime*10); //rotate the menu
				// left is reset each frame, so this check is repeated every frame while clicked.
				if (menu.transform.eulerAngles.z <= 345.001f){      //if it was rotated to some count
					left = true;                                    //get true
				}
				if (left){                                          //if it was rotated
					menu.transform.position = Vector3.Lerp(menu.transform.position, new Vector3(-20,0,0), Time.deltaTime*3); //motion to the left
					// Once the menu passes x = -15, the overlay alpha drops by alphaTime each
					// frame; with alphaTime 0.1 and a starting alpha of 1, that takes about ten
					// frames.
					if (menu.transform.position.x <= -15){          //if the menu is already not on the camera
						Color tempColor = white.renderer.material.color;   //do overlapping screen
						tempColor.a -= alphaTime;                   //lower the alpha color
						Debug.Log("tukla");
						// This runs on every frame of the fade, so the round state is reset
						// repeatedly until the alpha reaches zero.
						Controller.inStart();                       //in start from the controller
						game.SetActive(true);                       //get active the game screen
						if (tempColor.a <= 0){                      //when game screen is focused
							// The menu is put back to its resting place before it is deactivated,
							// so the next time it is opened it does not show up rotated or off
							// screen.
							menu.transform.position = new Vector3(0,0,0);   //set the screen in start position
							menu.transform.eulerAngles = new Vector3(0,0,359.99f);
							clicked = false;                        //get clicked false
							menu.SetActive(false);                  //get not active
						}
						white.renderer.material.color = tempColor;
						
					}
				}
				break;
			case btn.GameOver:      //when you get to the menu when game over
				menu.SetActive(true);   //start menu
				game_over.SetActive(false);     //game screen
				// y = 10 puts the game over panel back above the view, where GameOver's Lerp
				// starts from.
				game_over2.transform.position = new Vector3(0,10,0); //game over screen
				clicked = false;
				break;
			
			case btn.Shop:          //get in the shop
				menu.transform.eulerAngles = Vector3.Lerp(menu.transform.eulerAngles, new Vector3(0,0,345), Time.deltaTime*10);//rotate the menu
				if (menu.transform.eulerAngles.z <= 345.001f){          //if the menu is not focused
					left = true;
				}
				if (left){                                              //if the rotate is over
					// Unlike Start, there is no slide or fade: the shop opens as soon as the
					// rotation reaches the threshold.
					menu.transform.position = new Vector3(0,0,0);       //get position of the menu
					menu.transform.eulerAngles = new Vector3(0,0,359.99f);
					clicked = false;
					menu.SetActive(false);                              //get active false
					shop.SetActive(true);                               //get active true for the shop menu
				}
				break;
			
			case btn.BackToMenu: //get back from the shop
				menu.SetActive(true); //get active true for the start menu
				game_over.SetActive(false); //get active false for the game over score menu from the game
				shop.SetActive(false); //get active false for the shop
				game_over2.transform.position = new Vector3(0,10,0); //get position outside camera for the game over screen
				clicked = false;
				break;
			}
		}
	}
}
