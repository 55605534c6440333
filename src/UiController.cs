/*
 * Drives the in-game HUD and the end-of-level flow. Start reads the level's enemy count and time
 * from GameController and chooses which panels show. Update refills ammo, advances XP, polls the
 * keyboard, and watches health and the finish flag each frame, while OnGUI copies score, health,
 * ammo and coins into the text objects. Player and civilian health are private counters that the
 * public damage methods lower, while coins, ammo, XP and the game-over counter persist in
 * PlayerPrefs. Level finish and game over both run after an Invoke delay, add Coins_On_Enemy_Kill
 * to Coins, and reset it to zero.
 */
using UnityEngine;
using UnityEngine.UI;

public class UiController : MonoBehaviour
{
	public GameObject PlayerHealthBar;

	public GameObject CivilianHealthBar;

	/// <summary>
	/// Local units that each civilian hit moves the civilian bar left; Start copies this into
	/// OffsetForSmple and OffsetForAvg.
	/// </summary>
	private float OffsetForHealthbar = 10.5f;

	private float OffsetForSmple;

	private float OffsetForAvg;

	/// <summary>
	/// Health points removed per hit, from both the player value and the civilian value.
	/// </summary>
	public int OffsetHealthReduce = 5;

	/// <summary>
	/// Cache behind Instance; it is filled by a scene search on first access while it is still
	/// null.
	/// </summary>
	public static UiController myInstance;

	public GameObject time;

	private float timeRemaining;

	public GameObject scoreText;

	public GameObject Enemytext;

	public GameObject LevelFinishedScreen;

	public GameObject GameOverScreen;

	public GameObject BloodEffect;

	private bool ishit;
	public GameObject Player;
	public GameObject civilianHealthText;
	public GameObject PlayerhealthText;

	/// <summary>
	/// Player health in percent, shown by OnGUI; at 0 or below, Update schedules game over once.
	/// </summary>
	private int PlayerhealthValue = 100;

	private int CivilianHealthValue = 100;

	public GameObject CvlHlthObj;
	public GameObject PlyrHlthObj;

	public GameObject HealthTittle;

	public GameObject clipText;

	public GameObject totalAmotext;

	public GameObject InGameUi;

	public GameObject PauseScreen;



	public int cliplimit;

	public GameObject TotalEnemies;

	public GameObject CoinsText;

	public GameObject HealthButton;

	public GameObject pause_button;

	public
	GameObject AS_camera;

	public GameObject RadarCam;

	public GameObject RateUsPop;

	public GameObject LevelFinishedCoinsText;

	public GameObject LevelFinishedEnemiesText;

	public GameObject game_over_coinsText;

	private int CoinsOnLevelFinished=100;

	/// <summary>
	/// Stays true until only one enemy is left; after that, XpAndLevel has turned AS_camera on, and
	/// pause and resume hide and restore it.
	/// </summary>
	private bool _is_LastEnemy=true;

	public GameObject Health_Popup;

	public GameObject splash;



	/// <summary>
	/// Returns the cached controller and searches the scene only while the cache is null, so it
	/// yields null when no UiController exists.
	/// </summary>
	public static UiController Instance {
		get {
			if (myInstance == null) {

				myInstance = FindObjectOfType (typeof(UiController)) as UiController;

			}
			return myInstance;
		}
	}

	/// <summary>
	/// Enemy count for the current level, read once in Start.
	/// </summary>
	private int enemiesAmount;

	void Start ()
	{
		
		splash.SetActive (false);
		// levelindex counts from 1 while the table is zero-based, so level 1 reads entry 0.
		enemiesAmount = GameController.Instance.get_EnemyValue (MenuUIManager.levelindex - 1);
		RadarCam.SetActive (true);
		RateUsPop.SetActive (false);

		OffsetForSmple = OffsetForHealthbar;
		OffsetForAvg = OffsetForSmple;
		Debug.Log ("FillValue : " + PlayerHealthBar.GetComponent<Image> ().fillAmount);
		Debug.Log ("simpleoff:" + OffsetForSmple);
		Debug.Log ("avgoff:" + OffsetForAvg);
		Debug.Log ("OffSetHR : " + OffsetHealthReduce);

		InGameUi.SetActive(true);
		timeRemaining = GameController.Instance.time;
		Debug.Log (timeRemaining);
		LevelFinishedScreen.SetActive (false);
		GameOverScreen.SetActive (false);
		Health_Popup.SetActive (false);

		// Kill coins for this level start at zero and are added to Coins at level finish or game
		// over.
		PlayerPrefs.SetInt ("Coins_On_Enemy_Kill", 0);


		Player = GameObject.FindGameObjectWithTag ("Player");


		// Levels 6 to 10 show the civilian health panel instead of the player's; levelindex 5 and
		// 11 both take the else branch.
		if (MenuUIManager.levelindex > 5 && MenuUIManager.levelindex < 11)
		{
			CvlHlthObj.SetActive(true);
			PlyrHlthObj.SetActive(false);
		}
		else
		{
			CvlHlthObj.SetActive(false);
			PlyrHlthObj.SetActive(true);

		}

	}

	/// <summary>
	/// Invoked 0.8 s after a hit so that Update hides the blood overlay again.
	/// </summary>
	void BloodEffectOff ()
	{
		
		ishit = false;
	}

	public void Replay ()
	{
		splash.SetActive (true);
		Application.LoadLevel ("SniperWarfare");
		Analytics.Instance.LogScreen ("Level_Replay");
		GoogleMobileAdsImplement.Instance.ShowInterstitial ();
		GameObject.Find ("ClickSound").GetComponent<AudioSource> ().Play ();
	}

	public void FS_Next ()
	{
		Analytics.Instance.LogScreen ("Next_Level_Play");
		LevelFinishedScreen.SetActive (false);
		splash.SetActive (true);
		// Reloads the current scene. levelindex is static, so the increment below survives the
		// reload; after the last level of GameData's table, that level is played again.
		Application.LoadLevel (Application.loadedLevel);
		InGameUi.SetActive(false);
		if (MenuUIManager.levelindex < GameData.Instance.Waves.Length)
			MenuUIManager.levelindex++;
		Analytics.Instance.LogScreen ("Level_Playing =" + MenuUIManager.levelindex);
		GoogleMobileAdsImplement.Instance.ShowInterstitial ();
		GameObject.Find ("ClickSound").GetComponent<AudioSource> ().Play ();
	}

	/// <summary>
	/// XP of 1 or more resets to 0 and adds 0.1 to Level_Bar, and a bar of 1 or more resets and
	/// raises Level_Index by one.
	/// </summary>
	void  XpAndLevel()
	{
		if (PlayerPrefs.GetFloat("XP")>=1) {
			PlayerPrefs.SetFloat("XP",0f);
			PlayerPrefs.SetFloat("Level_Bar",PlayerPrefs.GetFloat("Level_Bar")+0.1f);
		}
		if (PlayerPrefs.GetFloat("Level_Bar")>=1f) {
			PlayerPrefs.SetFloat("Level_Bar",0f);
			PlayerPrefs.SetInt("Level_Index",PlayerPrefs.GetInt("Level_Index")+1);
		}

		// Fires when exactly one enemy remains, for example 8 enemies with Enemycounter at 7; the
		// flag keeps it to a single activation.
		if (enemiesAmount-ScoreManager.Instance.Enemycounter ==1 && _is_LastEnemy) {
			AS_camera.SetActive (true);
			_is_LastEnemy = false;
		}
	}

	/// <summary>
	/// Keeps GameOverCalled from being scheduled again on later frames while health stays at or
	/// below 0.
	/// </summary>
	private bool _isGameOver;

	private bool as_Cam;

	void Update ()
	{
		updateAmoValue ();
		XpAndLevel ();	
		if (Input.GetKeyDown (KeyCode.A)) {
			Airstrike();
		}

		// The heal button shows only at 50 health or less while at least one health pack is
		// stored.
		if (PlayerhealthValue <= 50 && PlayerPrefs.GetInt ("HealthPacks") >0) {
			HealthButton.SetActive (true);
		} else {
			HealthButton.SetActive (false);
		}

	

		if (Input.GetKeyDown (KeyCode.H) ) {
			Debug.Log ("HHHHHHHHHHHHHHHHHHHHHHHHHHHHHHHH");
			if (PlayerhealthValue <= 50) {
				sethealthFull ();
			} else {


			}
		}

		if (Input.GetKeyDown (KeyCode.N)) {
			healthCancel ();
		}

		if (Input.GetKeyDown (KeyCode.Y) ) {
			getHealth ();
		}

		if (Input.GetKeyDown (KeyCode.P) ) {
			On_Pause ();
		}

		if (Input.GetKeyDown (KeyCode.R)) {
			On_Resume ();
		}


		// Counts down in scaled time, so the countdown stops while timeScale is 0.
		timeRemaining -= Time.deltaTime;

		// Clearing the flag right after scheduling stops level_Finished from being queued again
		// next frame; it then runs 3 s later in scaled time.
		if (GameController.Instance.LevelFinished) {
			
			Invoke ("level_Finished", 3f);
			GameController.Instance.LevelFinished = false;

		}

		if (PlayerhealthValue <= 0 && !_isGameOver) {
			
			_isGameOver = true;
			Invoke ("GameOverCalled", 2f);
			Debug.Log("GAME_OVER");
		}

		// The overlay stays on while ishit is set, until BloodEffectOff clears the flag.
		if (ishit) {
			BloodEffect.SetActive (true);
			Invoke ("BloodEffectOff", 0.8f);
		} else {
			BloodEffect.SetActive (false);

		}


	}

	/// <summary>
	/// Shows the kill coins on the game over panel, banks them into Coins, zeroes the level tally
	/// and shows an interstitial ad, then lets _GamOver choose the panel.
	/// </summary>
	public void GameOverCalled ()
	{
		RadarCam.SetActive(false);
		int num = Random.Range (0, 2);
		int coins_earned_onenemy_kill = PlayerPrefs.GetInt ("Coins_On_Enemy_Kill");
		game_over_coinsText.GetComponent<Text> ().text = coins_earned_onenemy_kill.ToString ();
		PlayerPrefs.SetInt ("Coins", PlayerPrefs.GetInt ("Coins") + coins_earned_onenemy_kill);
		PlayerPrefs.SetInt ("Coins_On_Enemy_Kill", 0);

		if (num == 1) {
			GoogleMobileAdsImplement.Instance.ShowInterstitial ();
		} else {

			GoogleMobileAdsImplement.Instance.ShowInterstitial ();
		
		}
		_GamOver ();
	}

	/// <summary>
	/// Counts game overs in PlayerPrefs; until the player has rated, any game over at a count of 2
	/// or more shows the rate popup instead of the game over panel.
	/// </summary>
	void _GamOver ()
	{
		PlayerPrefs.SetInt ("GameOverCounter", PlayerPrefs.GetInt ("GameOverCounter") + 1);
		if (PlayerPrefs.GetInt ("isRated") == 0) {
			if (PlayerPrefs.GetInt ("GameOverCounter") >= 2) {
				RateUsPop.SetActive (true);
				InGameUi.SetActive (false);
				Player.SetActive (false);
				AS_camera.SetActive(false);

			} else {
				InGameUi.SetActive (false);
				GameOverScreen.SetActive (true);
				Player.SetActive (false);
				AS_camera.SetActive(false);
			}
		} else {
			InGameUi.SetActive (false);
			GameOverScreen.SetActive (true);
			Player.SetActive (false);
			AS_camera.SetActive(false);
		}
		Analytics.Instance.LogScreen ("Game_Over");
	}

	/// <summary>
	/// Resetting the counter means two more game overs pass before the popup returns.
	/// </summary>
	public void On_Cancel_RateUs()
	{
		PlayerPrefs.SetInt ("GameOverCounter", 0);
		GameOverScreen.SetActive (true);
		RateUsPop.SetActive (false);
	}

	public void On_RateUs ()
	{   
		Analytics.Instance.LogScreen ("Rate_Us");
		// Once this is set, _GamOver always takes the plain game over branch.
		PlayerPrefs.SetInt ("isRated", 1);
		Application.OpenURL ("https://play.google.com/store/apps/details?id=com.example.snipergame");
		GameOverScreen.SetActive (true);
		RateUsPop.SetActive (false);
		Analytics.Instance.LogScreen ("Rate Us Done");
		GameObject.Find ("ClickSound").GetComponent<AudioSource> ().Play ();
	
	}

	/// <summary>
	/// Adds the level reward from GameData (zero-based index) to the kill coins, so 40 kill coins
	/// and a reward of 100 show and bank 140, then swaps to the finish panel.
	/// </summary>
	void  level_Finished ()
	{
		Debug.Log("GAME_FINISHED");
		Analytics.Instance.LogScreen ("Level_Finished =" + MenuUIManager.levelindex);
		AS_camera.SetActive (false);
		int final_coins_value = PlayerPrefs.GetInt ("Coins_On_Enemy_Kill") + GameData.Instance.Get_levelReward (MenuUIManager.levelindex - 1);
		LevelFinishedCoinsText.GetComponent<Text> ().text = final_coins_value.ToString ();
		PlayerPrefs.SetInt ("Coins", PlayerPrefs.GetInt ("Coins") + final_coins_value);
		PlayerPrefs.SetInt ("Coins_On_Enemy_Kill", 0);

		LevelFinishedEnemiesText.GetComponent<Text> ().text = (enemiesAmount).ToString ();
		InGameUi.SetActive (false);
		LevelFinishedScreen.SetActive (true);
		Player.SetActive (false);
		RadarCam.SetActive (false);

	}

	public void HealthReduceBySimpleBullet()
	{
		// Each hit removes OffsetHealthReduce from the value and the same share of 100 from the fill.
		// With the default of 5, twenty hits take both to empty.
		PlayerHealthBar.GetComponent<Image> ().fillAmount -= OffsetHealthReduce / 100f; 

		PlayerhealthValue = PlayerhealthValue - OffsetHealthReduce;
		ishit = true;
	}

	public void On_MainMenu ()
	{
		// Restores normal time, since pause leaves timeScale at 0.
		Time.timeScale = 1;
		splash.SetActive (true);
		GoogleMobileAdsImplement.Instance.ShowInterstitial ();
		Application.LoadLevel ("MainMenu");
	}

	public void On_Pause ()
	{
		// AS_camera is hidden and restored only after the last-enemy stage has begun, so pausing
		// cannot turn it on early.
		if (!_is_LastEnemy) {
			AS_camera.SetActive (false);
		}
		Analytics.Instance.LogScreen ("Game_Paused");
		RadarCam.SetActive (false);
		// A timeScale of 0 also freezes the timeRemaining countdown and the pending Invoke timers.
		Time.timeScale = 0;
		PauseScreen.SetActive (true);
		InGameUi.SetActive (false);
		pause_button.SetActive (false);
		int num = Random.Range (0, 2);

		if (num == 1) {
			GoogleMobileAdsImplement.Instance.ShowInterstitial ();
		} else {

			GoogleMobileAdsImplement.Instance.ShowInterstitial ();

		}
	}

	public void On_Resume ()
	{
		if (!_is_LastEnemy) {
			AS_camera.SetActive (true);
		}
		Analytics.Instance.LogScreen ("Game_Resumed");
		Time.timeScale = 1;
		RadarCam.SetActive(true);
		PauseScreen.SetActive (false);
		InGameUi.SetActive (true);
		pause_button.SetActive (true);
	}

	/// <summary>
	/// Works like the simple-bullet version and lowers health by the same OffsetHealthReduce.
	/// </summary>
	public void HealthReduceByAvgBullet()
	{
		PlayerHealthBar.GetComponent<Image> ().fillAmount -= OffsetHealthReduce / 100f; 

		PlayerhealthValue = PlayerhealthValue - OffsetHealthReduce;
		print(PlayerhealthValue);
		ishit = true;
	}

	/// <summary>
	/// Spends one stored health pack to restore 100 health and a full bar; it does nothing when no
	/// packs remain.
	/// </summary>
	public void sethealthFull ()
	{
		if (PlayerPrefs.GetInt ("HealthPacks") > 0) {

			PlayerPrefs.SetInt ("HealthPacks", PlayerPrefs.GetInt ("HealthPacks") - 1);

			PlayerhealthValue = 100;
			PlayerHealthBar.GetComponent<Image> ().fillAmount = 1f;
		}
	
	}

	void healthPause ()
	{
		Time.timeScale = 0;
	}

	public void healthCancel ()
	{
		Health_Popup.SetActive (false);
		Time.timeScale = 1;
	}

	/// <summary>
	/// Resets timeScale before loading the menu scene, so a paused state does not carry over.
	/// </summary>
	public void getHealth ()
	{
		Time.timeScale = 1;
		Application.LoadLevel ("MainMenu");
	}

	/// <summary>
	/// When the clip is empty and reserve remains, the clip is refilled with up to cliplimit from the
	/// reserve. For example, reserve 30 and cliplimit 10 give clip 10 and reserve 20; reserve 5 gives
	/// clip 5 and reserve 0.
	/// </summary>
	void updateAmoValue ()
	{
		int reserve = PlayerPrefs.GetInt ("TotalAmo");
		if (reserve > 0)
		{
			if (PlayerPrefs.GetInt ("ClipAmount") == 0)

			{
				int refill = Mathf.Min (cliplimit, reserve);
				PlayerPrefs.SetInt ("ClipAmount", refill);
				PlayerPrefs.SetInt ("TotalAmo", PlayerPrefs.GetInt ("TotalAmo") - refill);
			}
		}
	}
	/// <summary>
	/// Moves the civilian bar left by OffsetForSmple and lowers the civilian value by
	/// OffsetHealthReduce, which with the defaults is 10.5 units and 5 points per hit.
	/// </summary>
	public void CivilianHealthReduceBySimpleBullet()
	{
		CivilianHealthBar.transform.localPosition = new Vector3 (CivilianHealthBar.transform.localPosition.x - 
			OffsetForSmple, CivilianHealthBar.transform.localPosition.y, CivilianHealthBar.transform.localPosition.z);

		CivilianHealthValue = CivilianHealthValue - OffsetHealthReduce;
		print(CivilianHealthValue);
	}

	public void CivilianHealthReduceByAvgBullet()
	{
		CivilianHealthBar.transform.localPosition = new Vector3 (CivilianHealthBar.transform.localPosition.x - 
			OffsetForAvg, CivilianHealthBar.transform.localPosition.y, CivilianHealthBar.transform.localPosition.z);

		CivilianHealthValue = CivilianHealthValue - OffsetHealthReduce;
		print(CivilianHealthValue);
	}

	void OnGUI()
	{
		// OnGUI can run several times per frame, so these texts are rewritten at least once per
		// frame from ScoreManager, the health counters and PlayerPrefs.
		scoreText.GetComponent<Text>().text = ScoreManager.Instance.Score.ToString();
		Enemytext.GetComponent<Text>().text = ScoreManager.Instance.Enemycounter.ToString();
		PlayerhealthText.GetComponent<Text>().text = PlayerhealthValue.ToString() +"%";
		civilianHealthText.GetComponent<Text>().text = CivilianHealthValue.ToString() +"%";

		totalAmotext.GetComponent<Text>().text = PlayerPrefs.GetInt("TotalAmo").ToString();
		clipText.GetComponent<Text>().text = PlayerPrefs.GetInt("ClipAmount").ToString();

		CoinsText.GetComponent<Text>().text = PlayerPrefs.GetInt("Coins").ToString();

		TotalEnemies.GetComponent<Text> ().text = (enemiesAmount).ToString ();
		
	}

	/// <summary>
	/// Bound to the A key in Update, and it only logs.
	/// </summary>
	public void Airstrike()
	{
		Debug.Log("AirStrike");
	}
}
