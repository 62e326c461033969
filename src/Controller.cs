using UnityEngine;

/// <summary>
/// Holds round state in statics so Buttons, Enemy and Friend can change it without a reference; it
/// also drives the timer, lives display, attack input and saving.
/// </summary>
public class Controller : MonoBehaviour {

	public Animator anim;
	public float timer;
	public static int cur_health = 3;       //count of health
	public static float Timer = 120f;       //timer initialisation

	public Transform splash;
	public GameObject health1;              //GUI
	public GameObject health2;
	public GameObject health3;
	public static int _defScore;
	public static int _defHScore;
	public static int _defMoney;
	public static int _key;
	/// <summary>
	/// Values are stored XORed with _key. Because XOR with the same key undoes itself, the getter
	/// returns what was set, for example 5 ^ k ^ k = 5.
	/// </summary>
	public static int Score {               //safe the count of score. For scretching game
		get {
			return _defScore ^ _key;
		}
		set {
			_defScore = value ^ _key;
		}
	}
	public static int Money {
		get {
			return _defMoney ^ _key;
		}
		set {
			_defMoney = value ^ _key;
		}
	}
	public static int HScore {
		get {
			return _defHScore ^ _key;
		}
		set {
			_defHScore = value ^ _key;
		}
	}
	public GameObject Score_GUI;
	public GameObject HighScore_GUI;
	public GameObject Money_GUI;
	public GameObject AllMoney_GUI;
	public GameObject Timer_GUI;
	public GameObject Game;
	public GameObject GameOver;
	public GameObject oGameOver;
	public static bool gameOverShown;
	bool inGame;
	public static bool onestart;
	float S;
	string Ss;

	void Awake(){
		// The key must be set before the first assignment below. Changing _key later would corrupt
		// the stored values, since they were encoded with the old key.
		_key = Random.Range(int.MinValue, int.MaxValue);            //generate a key for Score, HScore and Money
		Score = 0;                                                  //set the score
		HScore = 0;                                                 //set the HScore
		Money = PlayerPrefs.GetInt("Player Money");                 //get the saved Money
		// Banner set up once when this object wakes.
		AdMobAndroid.init("ca-app-pub-XXXXXXXXXXXXXXXX/XXXXXXXXXX");//get in the admob
		AdMobAndroid.createBanner(AdMobAndroidAd.smartBanner, AdMobAdPlacement.TopCenter); //create banner

	}

	void Update () {
		if (Game.activeSelf) {
			inGame = true;      //if the game screen is active so we are in the game. PLAY!
		}
		else{
			inGame = false;     //none game
		}
		// The timer counts down only in a round.
		if (inGame) Timer -= Time.deltaTime;//motion timer backwards
		// Example: with Timer at 75.4, M is 1.26 and S is 15.4, so the text reads "1:15".
		float M = (Timer/60f);  //motion minutes
		if (M > 1f) {
			S = Timer-60;       //get seconds while minutes more than 1
		}
		if (M < 1f) {
			S = Timer;          //get seconds while there are no minutes
		}
		if (S < 10) {
			Ss = "0" + (int)S;  //add to the seconds  '0' in the first number
		}
		if (S > 10) {
			Ss = "" + (int)S;   //get seconds while it is more than 10
		}
		string _timer = (int)M + ":" + Ss; //get in the StirngTimer 1:0(more seconds)
		if (Timer < 0f) {       //if the time is over
			Timer = 0f;         //get the zero
			cur_health = 0;     //get the health of 0
			inGame = false;     //get out the game
			if (gameOverShown == false) {  //if the game over screen was not shown yet
				oGameOver.SetActive(true); //get active true for the game over screen
				gameOverShown = true; //get true for gameOverShown
			}
			// The game screen is hidden only once the game over panel has slid down to y 5 or
			// lower.
			if (GameOver.transform.position.y <= 5) {
				Game.SetActive(false);  //get game screen false
			}
		}

		Timer_GUI.GetComponent<GUIText>().text = "Время: " + _timer; //get the timer in the GUI

		Score_GUI.GetComponent<GUIText>().text = "Счет: " + Score;   //get the score

		// The best score is kept in PlayerPrefs under "Player Score", separate from the in-memory
		// HScore.
		if (Score > PlayerPrefs.GetInt("Player Score")) {            //if the score is more than the HScore
			PlayerPrefs.SetInt("Player Score", Score);               //set the score in the playerprefs
		}
		HighScore_GUI.GetComponent<GUIText>().text = "//Рекорд: " + PlayerPrefs.GetInt("Player Score"); //get the Score form playerprefs


		if (cur_health < 1 || Timer < 1f) {                          //if you are out the game
			if (onestart == true) {                                  //if it is the first time after the game
				// Integer division: a score of 23 gives 4 currency.
				Money += Score/5;                                    //get in the Money a fifth of the score
				PlayerPrefs.SetInt("Player Money", Money);           //set in the playerprefs the money
				// onestart is set again only by inStart, so currency is paid out once per round.
				onestart = false;                                    //set to false. if we are lose second time and get out to the menu we will not get more money
			}
		}
		AllMoney_GUI.GetComponent<GUIText>().text = "//Количество теней: " + PlayerPrefs.GetInt("Player Money"); //get the money in the player prefs

		// Values outside 0 to 3 leave the life icons as they are.
		switch (cur_health) {                                        //the color of the boolet
		case 0:                                                      //no bullets
			health1.SetActive(false);
			health2.SetActive(false);
			health3.SetActive(false);
			inGame = false;                                          //out the game
			if (gameOverShown == false) {
				Timer = 0f;                                          //get 0 timer
				oGameOver.SetActive(true);                           //get active the game over
				gameOverShown = true;
			}
			if (this.GameOver.transform.position.y <= 5) {
				Game.SetActive(false);                               //game false
			}
			break;
		case 1:                                                      //get 1 bullet
			health1.SetActive(true);
			health2.SetActive(false);
			health3.SetActive(false);                           
			break;
		case 2:                                                      //get 2 bullets
			health1.SetActive(true);
			health2.SetActive(true);
			health3.SetActive(false);
			break;
		case 3:                                                      //get 3 bullets
			health1.SetActive(true);
			health2.SetActive(true);
			health3.SetActive(true);
			break;
		}
		if (inGame) {
			// This attack timer drops by a fixed 0.1 per frame, not by the frame time, so its
			// timing depends on the frame rate.
			timer -= 0.1f;                                           //motion timer
			// A new attack is accepted only when the previous one has run down to 0.
			if (Input.GetMouseButtonDown (0)&&timer <= 0f) {         //if you clicked at first time
				timer = 2.8f;                                        //set timer to 2.8
			}
			// From 2.8 the 0.1 steps land once between 1.3 and 1.4 (at about 1.3000005), so a
			// tap spawns one splash.
			if (timer <= 1.4f&&timer >= 1.3f){                       //if the timer is between these numbers
				Instantiate(splash, new Vector3(-4.804208f,-1.29213f,0), Quaternion.identity); //creating splash
			}
			if (timer > 0f) {                                        //if the time is not 0
				anim.SetBool("attack", true);                      
			}
			else {
				anim.SetBool("attack", false);                       //not attack
			}
			if (timer < 0f) {
				timer = 0f;                                          //if timer is lower than 0 but not 0(for my animation)
			}
		}
	}
	/// <summary>
	/// Called by Buttons when a round starts; resets all per-round statics.
	/// </summary>
	public static void inStart(){                               //From the buttons
		cur_health = 3;                                         //set health
		Score = 0;                                              //set score
		Timer = 120;                                            //set timer
		gameOverShown = false;                                  //get false for gameOverShown
		onestart = true;                                        //get true for onestart to get money once 
	}
}
