/*
 * Runs a main-menu scene by turning UI panels on and off: the main screen, mission and gun
 * selection, the store hub with its four pack sub-pages, settings, and the quit and confirmation
 * popups. Update runs every frame and refreshes the page-indicator sprites for the level and
 * location scrollers. It also shows the XP, level, health and shield widgets only when the main
 * screen is not showing. OnGUI copies coin, XP, level and pack counts from PlayerPrefs into text
 * and fill images. Coin purchases read and write the "Coins" PlayerPrefs key: guns are keyed by
 * GunScreenScroller.Instance.ObjectIndex, and store packs by the Purchase_* flags set when a pack
 * page opens plus the *_ObjectIndex chosen on a confirmation button. The level buttons store a
 * static levelindex, and PlayGame then loads the gameplay scene asynchronously while a slider
 * shows progress.
 */
using UnityEngine;
using UnityEngine.UI;


/// <summary>
/// Public GameObject, Sprite, Animator and Slider fields are assigned in the Inspector. Most
/// handlers here are button callbacks that end by finding the object named ClickSound and playing
/// its AudioSource.
/// </summary>
public class MenuUIManager : MonoBehaviour {

#region globel variable declaration
	
	#region canvas panels GameObject	
    /// <summary>
    /// Navigation panels toggled with SetActive. StoreScreen is the store hub, and the Coins,
    /// Bullets, Sheild, Health and Missiles pack objects are the sub-pages reached from it.
    /// </summary>
    public GameObject StoreScreen;
    public GameObject MissionScreen;
    public GameObject LevelScreen;
     public GameObject MainScreen;
    public GameObject GunsScreen;
    public GameObject CoinsScreenPack;
    public GameObject BulletsScreenPack;
    public GameObject SheildScreenPack;
    public GameObject HealthScreenPack;
    public GameObject MissilesScreenPack;
    public GameObject ConfirmationPopup;
    public GameObject Quit_ConfirmationPopUp;
    public GameObject Store_Button;
    public GameObject MainScreens;
    public GameObject SettingArea;
    public GameObject XP_Bar;
    public GameObject Level_Bar;
    public GameObject level_index_text;

    /// <summary>
    /// NotEnoughCoins is hidden again by ok(). NotEnoughCoinForGun is shown by Yes() when the
    /// balance is below a gun's price and hidden by ok_Gun().
    /// </summary>
    public GameObject NotEnoughCoins;
    public GameObject NotEnoughCoinForGun;

    /// <summary>
    /// Page dots for the level scroller. setlevelindexSprite gives indexOn to the dot that matches
    /// levelScrollerIndex and indexOff to the other two.
    /// </summary>
    public GameObject levelindex1;
    public GameObject levelindex2;
    public GameObject levelindex3;

    /// <summary>
    /// Page dots for the location scroller. Location1–3 are the matching panels, and
    /// setLocationindexSprite keeps only the selected one active.
    /// </summary>
    public GameObject Locationindex1;
    public GameObject Locationindex2;
    public GameObject Locationindex3;

    public GameObject Location1;
    public GameObject Location2;
    public GameObject Location3;

    /// <summary>
    /// Text object whose contents Yes() replaces with a per-gun string just before showing
    /// NotEnoughCoinForGun.
    /// </summary>
    public GameObject Gun_Price;   

    /// <summary>
    /// _Xp and _LVL are hidden on the main screen and shown elsewhere by Update. _XpBar and _LVlBar
    /// take their fill from PlayerPrefs in OnGUI.
    /// </summary>
    public GameObject _Xp;
    public GameObject _LVL;
    public GameObject _XpBar;
    public GameObject _LVlBar;

    /// <summary>
    /// Two sprites swapped onto the scroller dots: indexOn for the current page and indexOff for
    /// the others.
    /// </summary>
    public Sprite indexOn;
    public Sprite indexOff;

    /// <summary>
    /// The settings button and popup animators. On_Setting and Close_Setting drive their "isRotate"
    /// and "isSlide" bools, and showLevelScreen disables both.
    /// </summary>
    public Animator Setting_Button;
    public Animator Setting_Popup;

    /// <summary>
    /// Receives async.progress every frame once PlayGame has started the scene load. Before that,
    /// async is null and the slider is left alone.
    /// </summary>
    public Slider loading;
    AsyncOperation async;

    /// <summary>
    /// One-based page of the level scroller, reset to 1 in Start. Only the values 1, 2 and 3 light
    /// a dot; any other value leaves all three dots off. It is public but hidden in the Inspector,
    /// so it can be changed from outside this class.
    /// </summary>
    [HideInInspector]
    public int levelScrollerIndex = 1;
    [HideInInspector]
    public int LocationScrollerIndex = 1;

    /// <summary>
    /// Text showing the PlayerPrefs "Coins" balance, rewritten on every OnGUI call.
    /// </summary>
    public GameObject CoinsAmount; 
    #endregion

    #region private variable decleration

    /// <summary>
    /// True while the main screen is showing. Update reads it every frame to hide or show the HUD
    /// widgets. showStoreScreen and showLevelScreen set it false, levelBack sets it true, and
    /// BackStore restores it from isfrommainscreen.
    /// </summary>
    bool _isMainScreen = true;

    /// <summary>
    /// Panel hidden by SetScreen at start and shown by PlayGame while the gameplay scene loads.
    /// </summary>
    public GameObject LoadingScreen;

    /// <summary>
    /// Coin prices for guns, keyed by GunScreenScroller ObjectIndex 2 through 9. Index 1 has no
    /// price, and Yes() has no branch for it.
    /// </summary>
    int priceforGun2 = 5000;
    int priceforGun3 = 10000;
    int priceforGun4 = 15000;
    int priceforGun5 = 20000;
    int priceforGun6 = 25000;
    int priceforGun7 = 50000;
    int priceforGun8 = 75000;
    int priceforGun9 = 100000;

    /// <summary>
    /// Level chosen by the Level1–Level15 buttons. Because the field is static, its value belongs
    /// to the type rather than this instance and is still there after LoadLevelAsync replaces the
    /// scene.
    /// </summary>
    public static int levelindex = 1;

    /// <summary>
    /// Records whether the store was opened from the main-screen flow (true) or after
    /// showLevelScreen (false). BackStore uses it to decide whether SettingArea comes back.
    /// SetScreen and levelBack set it true; showLevelScreen sets it false.
    /// </summary>
    bool isfrommainscreen = true;

    /// <summary>
    /// Status string passed to each WeponData setter when a gun is bought with coins.
    /// </summary>
    string Unlock = "Unlock";

    /// <summary>
    /// Texts showing the HealthPacks and SheildPacks counts. OnGUI prefixes each count with a colon
    /// and spaces.
    /// </summary>
    public GameObject Health_Amount;
    public GameObject Shield_Amount;

    /// <summary>
    /// Widgets hidden on the main screen and shown elsewhere, in step with _Xp and _LVL in Update.
    /// </summary>
    public GameObject _health;
    public GameObject _shield;

    /// <summary>
    /// Coin costs of packs 1–4, shared by all four pack kinds. What a pack gives depends on the
    /// kind: for example, pack 4 costs 15000 and gives 20 health packs, 30 shield packs, 50
    /// missiles or 1000 bullets.
    /// </summary>
    int AmountForPack1 = 3000;
    int AmountForPack2 = 5000;
    int AmountForPack3 = 10000;
    int AmountForPack4 = 15000;
    #endregion

    #region singleton variable declaration
    /// <summary>
    /// Cached instance for the Instance property. It is public and static, so it can also be
    /// assigned directly.
    /// </summary>
    public static MenuUIManager myInstance;
    /// <summary>
    /// Lazy lookup: the first access searches the loaded scene with FindObjectOfType and caches the
    /// result. It stays null, and is searched for again on the next access, if no MenuUIManager
    /// exists.
    /// </summary>
    public static MenuUIManager Instance {
        get {
            if(myInstance == null){
                myInstance = FindObjectOfType(typeof(MenuUIManager)) as MenuUIManager;
            }
            return myInstance;
        }
    }	
    #endregion

    #region MY changing
    /// <summary>
    /// Store-side shortage popup. A failing Purchase* method shows it, and okStore hides it.
    /// </summary>
    public GameObject NotEnoughCoinsPopupStore;
    /// <summary>
    /// Yes/No popup for store packs. The StoreConfirmationPopUp* methods show it, and StoreItem_Yes
    /// or StoreItem_No closes it.
    /// </summary>
    public GameObject StoreItem_Confiramtion_PopUp;
    /// <summary>
    /// Purchase_X marks which pack page is open: Show*Screen sets it and Back*Screen clears it. isX
    /// marks which page okStore should reopen after a shortage; a failing purchase sets it, and
    /// okStore clears all four.
    /// </summary>
    bool isHealth,Purchase_Health;
    bool isSheild,Purchase_Sheild;
    bool isMissiles,Purchase_Missiles;
    bool isBullets,Purchase_Bullets;
    /// <summary>
    /// Pack number 1–4 chosen on each page's confirmation button. A value of 0 means none chosen,
    /// and the Purchase* methods then change nothing. Each Back*Screen resets its own index to 0.
    /// </summary>
    int Health_ObjectIndex=0,Bullets_ObjectIndex=0,Shield_ObjectIndex=0,Misiles_ObjectIndex=0;
    #endregion 

#endregion

#region main method defination

	/// <summary>
	/// Both scroller pages are reset before SetScreen. MainMenuSound and ClickSound must exist and
	/// be active, because GameObject.Find only returns active objects and a null result would throw
	/// on GetComponent.
	/// </summary>
	void Start () {
        levelScrollerIndex = 1;
        LocationScrollerIndex = 1;
        SetScreen();

        GameObject.Find("MainMenuSound").GetComponent<AudioSource>().Play();
		GameObject.Find("ClickSound").GetComponent<AudioSource>().Play();
	}

    /// <summary>
    /// Hides the loading screen, the quit popup and the store confirmation popup, so the menu
    /// starts with no overlay. It also marks the flow as coming from the main screen.
    /// </summary>
    void SetScreen() {
        LoadingScreen.SetActive(false);

        Quit_ConfirmationPopUp.SetActive(false);

        StoreItem_Confiramtion_PopUp.SetActive(false);
        isfrommainscreen = true;
    }
	
	/// <summary>
	/// Per-frame refresh: page dots and location panels first, then load progress, the pause keys,
	/// and HUD visibility.
	/// </summary>
	void Update () {

        setlevelindexSprite();
        setLocationindexSprite();

        // async stays null until PlayGame assigns it. After that, its progress is logged and
        // copied into the slider on every frame.
        if (async != null)
        {
            Debug.Log(async.progress);
            loading.value = async.progress;
        }

        // GetKeyDown is true only on the frame a key goes down. P sets timeScale to 0 and R sets
        // it back to 1. If both keys go down on the same frame, the else-if lets P win.
        if (Input.GetKeyDown(KeyCode.P))
        {
            Time.timeScale = 0;
        }
        else if (Input.GetKeyDown(KeyCode.R))
        {
            Time.timeScale = 1;
        }
        // The HUD follows _isMainScreen every frame, so the screen methods only need to flip the
        // flag. For example, showStoreScreen sets it false and the widgets appear on the next
        // Update.
        if (_isMainScreen)
        {
            _Xp.SetActive(false);
            _LVL.SetActive(false);
            _health.SetActive(false);
            _shield.SetActive(false);
        }
        else {
            _Xp.SetActive(true);
            _LVL.SetActive(true);
            _health.SetActive(true);
            _shield.SetActive(true);
        }
	}


    /// <summary>
    /// Three independent checks, so at most one dot is on. For example, with levelScrollerIndex 2,
    /// dot 2 gets indexOn and dots 1 and 3 get indexOff. The method runs every frame, so a change
    /// to the index shows on the next frame.
    /// </summary>
    void setlevelindexSprite() {


        if (levelScrollerIndex == 1)
        {
            levelindex1.GetComponent<Image>().sprite = indexOn;
        }
        else {
            levelindex1.GetComponent<Image>().sprite = indexOff;
        }

        if (levelScrollerIndex == 2)
        {
            levelindex2.GetComponent<Image>().sprite = indexOn;
        }
        else
        {
            levelindex2.GetComponent<Image>().sprite = indexOff;
        }

        if (levelScrollerIndex == 3)
        {
            levelindex3.GetComponent<Image>().sprite = indexOn;
        }
        else
        {
            levelindex3.GetComponent<Image>().sprite = indexOff;
        }
    }

    /// <summary>
    /// Works like setlevelindexSprite, and also activates only the location panel that matches
    /// LocationScrollerIndex. With index 3, Location3 is active and Location1 and Location2 are
    /// inactive. With a value outside 1–3, all three panels are hidden.
    /// </summary>
    void setLocationindexSprite()
    {


        if (LocationScrollerIndex == 1)
        {
            Locationindex1.GetComponent<Image>().sprite = indexOn;
            Location1.SetActive(true);
        }
        else
        {
            Locationindex1.GetComponent<Image>().sprite = indexOff;
            Location1.SetActive(false);
        }

        if (LocationScrollerIndex == 2)
        {
            Locationindex2.GetComponent<Image>().sprite = indexOn;
            Location2.SetActive(true);
        }
        else
        {
            Locationindex2.GetComponent<Image>().sprite = indexOff;
            Location2.SetActive(false);
        }

        if (LocationScrollerIndex == 3)
        {
            Locationindex3.GetComponent<Image>().sprite = indexOn;
            Location3.SetActive(true);
        }
        else
        {
            Locationindex3.GetComponent<Image>().sprite = indexOff;
            Location3.SetActive(false);
        }
    }

	#endregion	

	#region Game Link
    /// <summary>
    /// Opens a fixed external page with Application.OpenURL, then plays the click sound. Game2Link
    /// and Game3Link follow the same pattern.
    /// </summary>
    public void Game1Link() {        
		Application.OpenURL ("https://play.google.com/store/apps/details?id=com.example.game1");
		GameObject.Find("ClickSound").GetComponent<AudioSource>().Play();
    }

    public void Game2Link() {        
		Application.OpenURL ("https://play.google.com/store/apps/details?id=com.example.game2");
		GameObject.Find("ClickSound").GetComponent<AudioSource>().Play();
    }

    public void Game3Link() {
        Application.OpenURL ("https://play.google.com/store/apps/details?id=com.example.game3");
		GameObject.Find("ClickSound").GetComponent<AudioSource>().Play();
    }
    #endregion

    #region playBtnClick Events
    /// <summary>
    /// Level1 through Level15 each store their own number in the static levelindex, log it, and
    /// open the guns screen. The value is read again when PlayGame logs it.
    /// </summary>
    public void Level1()
    {
        levelindex = 1;
        Debug.Log(levelindex);
        ShowGunScreen();
    }
    public void Level2()
    {
        levelindex = 2;
        Debug.Log(levelindex);
        ShowGunScreen();
    }
    public void Level3()
    {
        levelindex = 3;
        Debug.Log(levelindex);
        ShowGunScreen();
    }
    public void Level4()
    {
        levelindex = 4;
        Debug.Log(levelindex);
        ShowGunScreen();
    }

    public void Level5()
    {
        levelindex = 5;
        Debug.Log(levelindex);
        ShowGunScreen();
    }
    public void Level6()
    {
        levelindex = 6;
        Debug.Log(levelindex);
        ShowGunScreen();
    }
    public void Level7()
    {
        levelindex = 7;
        Debug.Log(levelindex);
        ShowGunScreen();
    }
    public void Level8()
    {
        levelindex = 8;
        Debug.Log(levelindex);
        ShowGunScreen();
    }
    public void Level9()
    {
        levelindex = 9;
        Debug.Log(levelindex);
        ShowGunScreen();
    }

    public void Level10()
    {
        levelindex = 10;
        Debug.Log(levelindex);
        ShowGunScreen();
    }
    public void Level11()
    {
        levelindex = 11;
        Debug.Log(levelindex);
        ShowGunScreen();
    }
    public void Level12()
    {
        levelindex = 12;
        Debug.Log(levelindex);
        ShowGunScreen();
    }
    public void Level13()
    {
        levelindex = 13;
        Debug.Log(levelindex);
        ShowGunScreen();
    }
    public void Level14()
    {
        levelindex = 14;
        Debug.Log(levelindex);
        ShowGunScreen();
    }

    public void Level15()
    {
        levelindex = 15;
        Debug.Log(levelindex);
        ShowGunScreen();
    }

    /// <summary>
    /// Shows an interstitial ad through the GoogleMobileAdsImplement singleton; nothing else
    /// happens here.
    /// </summary>
    public void WatchVideo() {
        GoogleMobileAdsImplement.Instance.ShowInterstitial();
    }
    /// <summary>
    /// Records the screen with Analytics, shows the loading panel, and requests an interstitial
    /// before starting the load.
    /// </summary>
    public void PlayGame()
    {
        Analytics.Instance.LogScreen("GamePlay_Scene");
        Debug.Log(levelindex);
        LoadingScreen.SetActive(true);
        GoogleMobileAdsImplement.Instance.ShowInterstitial();

         // Starts loading the scene named "SniperWarfare" in the background. Once async is stored
         // here, Update begins copying its progress into the loading slider.
         async = Application.LoadLevelAsync("SniperWarfare");

		GameObject.Find("ClickSound").GetComponent<AudioSource>().Play();
    }
    #endregion

    #region Canvas Panels Open Close UI Methods
    /// <summary>
    /// Hides SettingArea, MainScreens and the store button and shows the store hub. Setting
    /// _isMainScreen to false makes Update reveal the HUD. isfrommainscreen is left unchanged, so
    /// BackStore restores whichever flow was active last.
    /// </summary>
    public void showStoreScreen()
    {
        Analytics.Instance.LogScreen("Store_Screen");
        GoogleMobileAdsImplement.Instance.ShowInterstitial();
         _isMainScreen = false;
        SettingArea.SetActive(false);
        StoreScreen.SetActive (true);    
        Store_Button.SetActive(false);
        MainScreens.SetActive(false);
         GameObject.Find("ClickSound").GetComponent<AudioSource>().Play();
	}

    /// <summary>
    /// Swaps LevelScreen out for MissionScreen. BackMission does the reverse.
    /// </summary>
    public void showMissionScreen()
    {
        MissionScreen.SetActive(true);    
        LevelScreen.SetActive(false);
		GameObject.Find("ClickSound").GetComponent<AudioSource>().Play();
    }

    /// <summary>
    /// Hides MainScreen and shows MissionScreen. It hides SettingArea and disables both settings
    /// animators so they stop, and clears isfrommainscreen so a later BackStore keeps SettingArea
    /// hidden.
    /// </summary>
    public void showLevelScreen(){		
        Analytics.Instance.LogScreen("Play_Game");
       
        MainScreen.SetActive(false);
          _isMainScreen = false;
          MissionScreen.SetActive(true);

          SettingArea.SetActive(false);
          Setting_Button.enabled = false;
          Setting_Popup.enabled = false;
        isfrommainscreen = false;
         GameObject.Find("ClickSound").GetComponent<AudioSource>().Play();
	}
	
    /// <summary>
    /// Undoes showLevelScreen's panel and flag changes. The settings animators stay disabled until
    /// On_Setting enables them again.
    /// </summary>
    public void levelBack(){
        SettingArea.SetActive(true);
         _isMainScreen = true;
        MissionScreen.SetActive(false);
        MainScreen.SetActive(true);
        isfrommainscreen = true;
		GameObject.Find("ClickSound").GetComponent<AudioSource>().Play();
	}
	
	/// <summary>
	/// Leaving the store first disables the store scroller's components through
	/// setAnimatiorForStore. If the store was entered from the level flow (isfrommainscreen false),
	/// SettingArea stays hidden and _isMainScreen stays false, so the HUD remains visible.
	/// </summary>
	public void BackStore(){
        setAnimatiorForStore();
		Store_Button.SetActive(true);
        StoreScreen.SetActive(false);
        MainScreens.SetActive(true);
        
        if (isfrommainscreen)
        {
            SettingArea.SetActive(true);
            _isMainScreen = true;
        }
        else {
            SettingArea.SetActive(false);
            _isMainScreen = false;
        }
		GameObject.Find("ClickSound").GetComponent<AudioSource>().Play();
	}
	
	
	/// <summary>
	/// Closes MissionScreen and reopens LevelScreen.
	/// </summary>
	public void BackMission(){	
		MissionScreen.SetActive(false);
		LevelScreen.SetActive(true);		
		GameObject.Find("ClickSound").GetComponent<AudioSource>().Play();
	}

	
	#region GunsScreen 

    /// <summary>
    /// Shows GunsScreen over MissionScreen. Each Level* button calls it after setting levelindex.
    /// </summary>
    public void ShowGunScreen(){
		
 	
		GunsScreen.SetActive (true);	
		MissionScreen.SetActive(false);
		GameObject.Find("ClickSound").GetComponent<AudioSource>().Play();
	}
	
	/// <summary>
	/// Re-enables both Animators, which showLevelScreen may have disabled, then sets "isRotate" and
	/// "isSlide" to false. Close_Setting sets the same two bools to true; the animations they play
	/// are defined in the Animator controllers.
	/// </summary>
	public void On_Setting(){
        Setting_Button.enabled = true;
        Setting_Button.SetBool("isRotate", false);

        Setting_Popup.enabled = true;
        Setting_Popup.SetBool("isSlide", false);
        GameObject.Find("ClickSound").GetComponent<AudioSource>().Play();
    }

    public void Close_Setting()
    {
        Setting_Button.SetBool("isRotate", true);

        Setting_Popup.SetBool("isSlide", true);
        GameObject.Find("ClickSound").GetComponent<AudioSource>().Play();
    }

    /// <summary>
    /// Disables the Gun1–Gun9 components on GunScreenScroller.Instance through their enabled flag.
    /// It runs whenever the guns screen is left or shown again.
    /// </summary>
    void SetAnimator()
    {
        GunScreenScroller.Instance.Gun1.enabled = false;
        GunScreenScroller.Instance.Gun2.enabled = false;
        GunScreenScroller.Instance.Gun3.enabled = false;
        GunScreenScroller.Instance.Gun4.enabled = false;
        GunScreenScroller.Instance.Gun5.enabled = false;
        GunScreenScroller.Instance.Gun6.enabled = false;
        GunScreenScroller.Instance.Gun7.enabled = false;
        GunScreenScroller.Instance.Gun8.enabled = false;
        GunScreenScroller.Instance.Gun1.enabled = false;
        GunScreenScroller.Instance.Gun9.enabled = false;        
    }
    /// <summary>
    /// Disables Object1–Object5 on StoreScreenScroller.Instance. It runs when the store hub is
    /// closed, either toward a pack page or back to the menu.
    /// </summary>
    void setAnimatiorForStore() {
        StoreScreenScroller.Instance.Object1.enabled = false;
        StoreScreenScroller.Instance.Object2.enabled = false;
        StoreScreenScroller.Instance.Object3.enabled = false;
        StoreScreenScroller.Instance.Object4.enabled = false;
        StoreScreenScroller.Instance.Object5.enabled = false;
    }
    void setAnimatorCoinScreen() { 
        
    }

    void setAnimatorBulletScreen()
    {

    }
    void setAnimatorSheildScreen()
    {
       
    }
    void setAnimatorHealthScreen()
    {
        
    }
    void setAnimatorMissilesScreen()
    {
        
    }
	#region display Coin and XP
  
    /// <summary>
    /// Unity can call OnGUI more than once per frame, and each call reads PlayerPrefs again.
    /// Missing keys read as 0 or 0f, so a fresh install shows 0 coins, empty bars and zero pack
    /// counts.
    /// </summary>
    void OnGUI()
    {
        CoinsAmount.GetComponent<Text>().text = PlayerPrefs.GetInt("Coins").ToString();
        XP_Bar.GetComponent<Image>().fillAmount =PlayerPrefs.GetFloat("XP");
        Level_Bar.GetComponent<Image>().fillAmount = PlayerPrefs.GetFloat("Level_Bar");

        _XpBar.GetComponent<Image>().fillAmount = PlayerPrefs.GetFloat("XP");
        _LVlBar.GetComponent<Image>().fillAmount = PlayerPrefs.GetFloat("Level_Bar");
        level_index_text.GetComponent<Text>().text = PlayerPrefs.GetInt("Level_Index").ToString();

        // Only health and shield counts are shown here. Missiles and Bullets are written by the
        // store but not displayed by this method.
        Health_Amount.GetComponent<Text>().text =":   "+ PlayerPrefs.GetInt("HealthPacks").ToString();
        Shield_Amount.GetComponent<Text>().text = ":   " + PlayerPrefs.GetInt("SheildPacks").ToString();
    }
    #endregion
  

    /// <summary>
    /// Records the quit screen, opens the confirmation popup, hides SettingArea, and requests an
    /// interstitial.
    /// </summary>
    public void Quit()
    {
        Analytics.Instance.LogScreen("Quit_Game");
        Quit_ConfirmationPopUp.SetActive(true);
        SettingArea.SetActive(false);
        GameObject.Find("ClickSound").GetComponent<AudioSource>().Play();
        GoogleMobileAdsImplement.Instance.ShowInterstitial();
    }
    /// <summary>
    /// Application.Quit is ignored in the Unity Editor, so there the log and click sound run and
    /// the menu stays open.
    /// </summary>
    public void Quit_Yes()
    {   SettingArea.SetActive(true);   

		Application.Quit();
        Debug.Log("Quit");
		GameObject.Find("ClickSound").GetComponent<AudioSource>().Play();
    }

    /// <summary>
    /// Closes the quit popup and brings SettingArea back.
    /// </summary>
    public void Quit_No()
    {
        SettingArea.SetActive(true);
        Quit_ConfirmationPopUp.SetActive(false);
        
		GameObject.Find("ClickSound").GetComponent<AudioSource>().Play();
    }

	/// <summary>
	/// Disables the gun scroller components before hiding GunsScreen and returning to
	/// MissionScreen.
	/// </summary>
	public void BackGunScreen(){	
		SetAnimator();		
		GunsScreen.SetActive (false);
		MissionScreen.SetActive (true);
		
		GameObject.Find("ClickSound").GetComponent<AudioSource>().Play();
	}
	
	/// <summary>
	/// Hides the guns screen and opens ConfirmationPopup. Yes or No decides what happens next.
	/// </summary>
	public void PurchaseGun(){	
		SetAnimator();		
		GunsScreen.SetActive (false);
		ConfirmationPopup.SetActive (true);
		GameObject.Find("ClickSound").GetComponent<AudioSource>().Play();
	}
	/// <summary>
	/// Picks the gun from GunScreenScroller.Instance.ObjectIndex and compares Coins with that gun's
	/// price. For example, at index 4 with 20000 coins: 20000 ≥ 15000, so Set_MP44_Status receives
	/// "Unlock", Coins becomes 5000, and the guns screen returns. With 12000 coins, the shortage
	/// popup opens instead. For an index outside 2–9, no branch runs and only the click plays.
	/// </summary>
	public void Yes(){		
		Debug.Log ("yes");
		if(GunScreenScroller.Instance.ObjectIndex == 2){
			if(PlayerPrefs.GetInt("Coins") >= priceforGun2){
				WeponData.Instance.Set_Sniper_M24Semi_Status(Unlock);
				PlayerPrefs.SetInt("Coins", PlayerPrefs.GetInt("Coins")-priceforGun2);
				SetAnimator();		 
				ConfirmationPopup.SetActive (false);
				GunsScreen.SetActive (true);
				
			}
			else{
				// Gun_Price is filled with the branch's own string before NotEnoughCoinForGun
				// appears. BuyGun can then be reached from that popup.
				Gun_Price.GetComponent<Text>().text = "1 . 99 ?";
				ConfirmationPopup.SetActive (false);
				NotEnoughCoinForGun.SetActive(true);
			}
		}
		else if(GunScreenScroller.Instance.ObjectIndex == 3){
			if(PlayerPrefs.GetInt("Coins") >= priceforGun3){
				WeponData.Instance.Set_Lugar_Status(Unlock);
				PlayerPrefs.SetInt("Coins", PlayerPrefs.GetInt("Coins")-priceforGun3);
				SetAnimator();		 
				ConfirmationPopup.SetActive (false);
				GunsScreen.SetActive (true);
			}
			else{
				Gun_Price.GetComponent<Text>().text = "2 . 99 ?";
				ConfirmationPopup.SetActive (false);
                NotEnoughCoinForGun.SetActive(true);
			}
		}
		else if(GunScreenScroller.Instance.ObjectIndex == 4){
			if(PlayerPrefs.GetInt("Coins") >= priceforGun4){
				WeponData.Instance.Set_MP44_Status(Unlock);
				PlayerPrefs.SetInt("Coins", PlayerPrefs.GetInt("Coins")-priceforGun4);
				SetAnimator();		 
				ConfirmationPopup.SetActive (false);
				GunsScreen.SetActive (true);
			}
			else{
				Gun_Price.GetComponent<Text>().text = "3 . 99 ?";
				ConfirmationPopup.SetActive (false);
                NotEnoughCoinForGun.SetActive(true);
			}
		}
		else if(GunScreenScroller.Instance.ObjectIndex == 5){
			if(PlayerPrefs.GetInt("Coins") >= priceforGun5){
				WeponData.Instance.Set_Bren_Status(Unlock);
				PlayerPrefs.SetInt("Coins", PlayerPrefs.GetInt("Coins")-priceforGun5);
				SetAnimator();		 
				ConfirmationPopup.SetActive (false);
				GunsScreen.SetActive (true);
			}
			else{
				Gun_Price.GetComponent<Text>().text = "4 . 99 ?";
				ConfirmationPopup.SetActive (false);
                NotEnoughCoinForGun.SetActive(true);
			}
		}
		else if(GunScreenScroller.Instance.ObjectIndex == 6){
			if(PlayerPrefs.GetInt("Coins") >= priceforGun6){
				WeponData.Instance.Set_PPSH_Status(Unlock);
				PlayerPrefs.SetInt("Coins", PlayerPrefs.GetInt("Coins")-priceforGun6);
				SetAnimator();		 
				ConfirmationPopup.SetActive (false);
				GunsScreen.SetActive (true);
			}
			else{
				Gun_Price.GetComponent<Text>().text = "5 . 99 ?";
				ConfirmationPopup.SetActive (false);
                NotEnoughCoinForGun.SetActive(true);
			}
		}
		else if(GunScreenScroller.Instance.ObjectIndex == 7){
			if(PlayerPrefs.GetInt("Coins") >= priceforGun7){
				WeponData.Instance.Set_SMG_Status(Unlock);
				PlayerPrefs.SetInt("Coins", PlayerPrefs.GetInt("Coins")-priceforGun7);
				SetAnimator();		 
				ConfirmationPopup.SetActive (false);
				GunsScreen.SetActive (true);
			}
			else{
				Gun_Price.GetComponent<Text>().text = "6 . 99 ?";
				ConfirmationPopup.SetActive (false);
                NotEnoughCoinForGun.SetActive(true);
			}
		}
		else if(GunScreenScroller.Instance.ObjectIndex == 8){
			if(PlayerPrefs.GetInt("Coins") >= priceforGun8){
				WeponData.Instance.Set_Sniper_Rifle_Status(Unlock);
				PlayerPrefs.SetInt("Coins", PlayerPrefs.GetInt("Coins")-priceforGun8);
				SetAnimator();		 
				ConfirmationPopup.SetActive (false);
				GunsScreen.SetActive (true);
			}
			else{
				Gun_Price.GetComponent<Text>().text = "7 . 99 ?";
				ConfirmationPopup.SetActive (false);
                NotEnoughCoinForGun.SetActive(true);
			}
		}
		else if(GunScreenScroller.Instance.ObjectIndex == 9){
			if(PlayerPrefs.GetInt("Coins") >= priceforGun9){
				WeponData.Instance.Set_PenzerSchrek_Status(Unlock);
				PlayerPrefs.SetInt("Coins", PlayerPrefs.GetInt("Coins")-priceforGun9);
				SetAnimator();		 
				ConfirmationPopup.SetActive (false);
				GunsScreen.SetActive (true);
			}
			else{
				Gun_Price.GetComponent<Text>().text = "9 . 99 ?";
				ConfirmationPopup.SetActive (false);
                NotEnoughCoinForGun.SetActive(true);
			}
		}
		GameObject.Find("ClickSound").GetComponent<AudioSource>().Play();
	}
	
	/// <summary>
	/// Closes the generic NotEnoughCoins popup and returns to the guns screen.
	/// </summary>
	public void ok(){
		NotEnoughCoins.SetActive (false);	
		SetAnimator();			
		GunsScreen.SetActive (true);
		
		GameObject.Find("ClickSound").GetComponent<AudioSource>().Play();
	}

    /// <summary>
    /// Closes the gun shortage popup and returns to the guns screen. BuyGun calls it first.
    /// </summary>
    public void ok_Gun()
    {
        NotEnoughCoinForGun.SetActive(false);
        SetAnimator();
        GunsScreen.SetActive(true);
        GameObject.Find("ClickSound").GetComponent<AudioSource>().Play();
    }
    /// <summary>
    /// Routes to Purchasing.Instance.BuyGunN, where N is ObjectIndex minus 1. For example, index 2
    /// calls BuyGun1 and index 9 calls BuyGun8. ok_Gun already plays the click, so this path plays
    /// it twice.
    /// </summary>
    public void BuyGun() {
        ok_Gun(); 
		if(GunScreenScroller.Instance.ObjectIndex == 2){
			Purchasing.Instance.BuyGun1();
		}
		else if(GunScreenScroller.Instance.ObjectIndex == 3){
			Purchasing.Instance.BuyGun2();
		}
		else if(GunScreenScroller.Instance.ObjectIndex == 4){
			Purchasing.Instance.BuyGun3();
		}
		else if(GunScreenScroller.Instance.ObjectIndex == 5){
			Purchasing.Instance.BuyGun4();
		}
		else if(GunScreenScroller.Instance.ObjectIndex == 6){
			Purchasing.Instance.BuyGun5();
		}
		else if(GunScreenScroller.Instance.ObjectIndex == 7){
			Purchasing.Instance.BuyGun6();
		}
		else if(GunScreenScroller.Instance.ObjectIndex == 8){
			Purchasing.Instance.BuyGun7();
		}
		else if(GunScreenScroller.Instance.ObjectIndex == 9){
			Purchasing.Instance.BuyGun8();
		} 
		GameObject.Find("ClickSound").GetComponent<AudioSource>().Play();
	}
	
	/// <summary>
	/// Cancels the gun purchase, closes the popup and reopens the guns screen. Coins are not
	/// touched.
	/// </summary>
	public void No(){	
		ConfirmationPopup.SetActive (false);
		GunsScreen.SetActive (true);
       
		GameObject.Find("ClickSound").GetComponent<AudioSource>().Play();
	}

    #endregion

    #region StoreScreen
    /// <summary>
    /// Opens the coins pack page from the store hub. It sets no Purchase_* flag, so the store
    /// confirmation flow does not treat it as a pack page.
    /// </summary>
    public void ShowCOinScreen(){	
		
		setAnimatiorForStore();
		StoreScreen.SetActive(false);
		CoinsScreenPack.SetActive (true);
		GameObject.Find("ClickSound").GetComponent<AudioSource>().Play();
	}
	
	public void BackCOinScreen(){
		setAnimatorCoinScreen();
		StoreScreen.SetActive (true);
		CoinsScreenPack.SetActive (false);
		GameObject.Find("ClickSound").GetComponent<AudioSource>().Play();
	}
	
	/// <summary>
	/// Opening a pack page sets its Purchase_* flag. SetSubStoreScreen, SetSubStoreScreen_B and
	/// StoreItem_Yes then know which page is active.
	/// </summary>
	public void ShowBulletsScreen(){
		
		setAnimatiorForStore();
		
		StoreScreen.SetActive (false);
		BulletsScreenPack.SetActive (true);
        // The flag stays true until BackBulletsScreen clears it. When several flags are true, the
        // checks later in this class test Bullets first.
        Purchase_Bullets = true;
	}

    /// <summary>
    /// Returns to the store hub and resets the bullets flag and pack index, so a stale choice is
    /// not bought on the next visit.
    /// </summary>
    public void BackBulletsScreen()
    {
		setAnimatorBulletScreen();
		StoreScreen.SetActive (true);
		BulletsScreenPack.SetActive (false);
        Bullets_ObjectIndex = 0;
        Purchase_Bullets = false;
		GameObject.Find("ClickSound").GetComponent<AudioSource>().Play();
	}
	
	/// <summary>
	/// Opens the missiles pack page and sets Purchase_Missiles.
	/// </summary>
	public void ShowMissilesScreen(){
		
		setAnimatiorForStore();
		
		StoreScreen.SetActive (false);
		MissilesScreenPack.SetActive (true);
           Purchase_Missiles = true; 
           GameObject.Find("ClickSound").GetComponent<AudioSource>().Play();
	}
	
	/// <summary>
	/// Returns to the hub and clears the missiles index and flag.
	/// </summary>
	public void BackMissilesScreen(){
		setAnimatorMissilesScreen();
		StoreScreen.SetActive (true);
		MissilesScreenPack.SetActive (false);
            Misiles_ObjectIndex = 0;           
           Purchase_Missiles = false;
		GameObject.Find("ClickSound").GetComponent<AudioSource>().Play();
	}
	
	/// <summary>
	/// Opens the health pack page and sets Purchase_Health.
	/// </summary>
	public void ShowHealthScreen(){
		
		setAnimatiorForStore();	
		
		StoreScreen.SetActive (false);
		HealthScreenPack.SetActive (true);
            Purchase_Health = true;
            GameObject.Find("ClickSound").GetComponent<AudioSource>().Play();
	}
	
	/// <summary>
	/// Returns to the hub and clears the health flag and index.
	/// </summary>
	public void BackHealthScreen(){
		setAnimatorHealthScreen();
		StoreScreen.SetActive (true);
		HealthScreenPack.SetActive (false);
            Purchase_Health = false;
            Health_ObjectIndex = 0;
		GameObject.Find("ClickSound").GetComponent<AudioSource>().Play();
	}

    /// <summary>
    /// Opens the shield pack page and sets Purchase_Sheild.
    /// </summary>
    public void ShowSheildScreen()
    {
		
		setAnimatiorForStore();
		StoreScreen.SetActive (false);	
		SheildScreenPack.SetActive (true);
           Purchase_Sheild = true;
		GameObject.Find("ClickSound").GetComponent<AudioSource>().Play();
	}
	
	/// <summary>
	/// Returns to the hub and clears the shield index and flag.
	/// </summary>
	public void BackSheildScreen(){		
		setAnimatorSheildScreen();
		StoreScreen.SetActive (true);
		SheildScreenPack.SetActive (false);
		Shield_ObjectIndex = 0;
            Purchase_Sheild = false;
		GameObject.Find("ClickSound").GetComponent<AudioSource>().Play();
	}

    /// <summary>
    /// Hides the open pack page while the confirmation popup shows. Only the first true flag, in
    /// the order Bullets, Health, Sheild, Missiles, is acted on. SetSubStoreScreen_B reopens the
    /// same page.
    /// </summary>
    private void SetSubStoreScreen()
    {
        if (Purchase_Bullets)
        {
            BulletsScreenPack.SetActive(false);
        }
        else if (Purchase_Health)
        {
            HealthScreenPack.SetActive(false);
        }
        else if (Purchase_Sheild)
        {
            SheildScreenPack.SetActive(false);
        }
        else if (Purchase_Missiles)
        {
            MissilesScreenPack.SetActive(false);
        }
        GameObject.Find("ClickSound").GetComponent<AudioSource>().Play();        
	}
    /// <summary>
    /// Mirror of SetSubStoreScreen, with the same flag order. Each confirmation outcome calls it to
    /// bring back the page that was hidden.
    /// </summary>
    private void SetSubStoreScreen_B()
    {
        if (Purchase_Bullets)
        {
            BulletsScreenPack.SetActive(true);
        } else if (Purchase_Health)
        {
            HealthScreenPack.SetActive(true);
        } else if (Purchase_Sheild)
        {
            SheildScreenPack.SetActive(true);
        }
        else if (Purchase_Missiles)
        {
            MissilesScreenPack.SetActive(true);
        }
        GameObject.Find("ClickSound").GetComponent<AudioSource>().Play();
	}
    #region Store Item confirmation Pop up
    //for purchasing
    public void StoreConfirmationPopUp() {

        // Same as the numbered variants, but it records no pack number, so a later Yes buys
        // nothing unless an index was already set.
        SetSubStoreScreen();
        StoreItem_Confiramtion_PopUp.SetActive(true);
		GameObject.Find("ClickSound").GetComponent<AudioSource>().Play();
    }
	
	
    /// <summary>
    /// Records pack 4 for health. StoreItem_Yes uses it only when Purchase_Health is the first true
    /// flag. The other Health, Bullets, Shield and Missiles variants differ only in the index they
    /// store.
    /// </summary>
    public void StoreConfirmationPopUpWithHealth4()
    {
        SetSubStoreScreen();
        StoreItem_Confiramtion_PopUp.SetActive(true);
        Health_ObjectIndex = 4;
		GameObject.Find("ClickSound").GetComponent<AudioSource>().Play();
    }
    public void StoreConfirmationPopUpWithHealth1()
    {
        SetSubStoreScreen();
        StoreItem_Confiramtion_PopUp.SetActive(true);
        Health_ObjectIndex=1;
		GameObject.Find("ClickSound").GetComponent<AudioSource>().Play();
    }
    public void StoreConfirmationPopUpWithHealth2()
    {
        SetSubStoreScreen();
        StoreItem_Confiramtion_PopUp.SetActive(true);
        Health_ObjectIndex=2;
		GameObject.Find("ClickSound").GetComponent<AudioSource>().Play();
    }
    public void StoreConfirmationPopUpWithHealth3()
    {
        SetSubStoreScreen();
        StoreItem_Confiramtion_PopUp.SetActive(true);
        Health_ObjectIndex=3;
			GameObject.Find("ClickSound").GetComponent<AudioSource>().Play();
		}
	
	/// <summary>
	/// Bullets variant of the confirmation: hides the page, shows the popup and stores pack 4.
	/// </summary>
	public void StoreConfirmationPopUpWithBullets4()
	{
			SetSubStoreScreen();
			StoreItem_Confiramtion_PopUp.SetActive(true);
			Bullets_ObjectIndex = 4;
			GameObject.Find("ClickSound").GetComponent<AudioSource>().Play();
		}
		public void StoreConfirmationPopUpWithBullets1()
		{
			SetSubStoreScreen();
			StoreItem_Confiramtion_PopUp.SetActive(true);
			Bullets_ObjectIndex=1;
			GameObject.Find("ClickSound").GetComponent<AudioSource>().Play();
		}
		public void StoreConfirmationPopUpWithBullets2()
		{
			SetSubStoreScreen();
			StoreItem_Confiramtion_PopUp.SetActive(true);
			Bullets_ObjectIndex=2;
			GameObject.Find("ClickSound").GetComponent<AudioSource>().Play();
		}
		public void StoreConfirmationPopUpWithBullets3()
		{
			SetSubStoreScreen();
			StoreItem_Confiramtion_PopUp.SetActive(true);
			Bullets_ObjectIndex=3;
			GameObject.Find("ClickSound").GetComponent<AudioSource>().Play();
		}


    /// <summary>
    /// Shield variant: stores pack 4 in Shield_ObjectIndex.
    /// </summary>
    public void StoreConfirmationPopUpWithShield4()
    {
        SetSubStoreScreen();
        StoreItem_Confiramtion_PopUp.SetActive(true);
        Shield_ObjectIndex = 4;
		GameObject.Find("ClickSound").GetComponent<AudioSource>().Play();
    }
    public void StoreConfirmationPopUpWithShield1()
    {
        SetSubStoreScreen();
        StoreItem_Confiramtion_PopUp.SetActive(true);
        Shield_ObjectIndex = 1;
		GameObject.Find("ClickSound").GetComponent<AudioSource>().Play();
    }
    public void StoreConfirmationPopUpWithShield2()
    {
        SetSubStoreScreen();
        StoreItem_Confiramtion_PopUp.SetActive(true);
        Shield_ObjectIndex = 2;
		GameObject.Find("ClickSound").GetComponent<AudioSource>().Play();
    }
    public void StoreConfirmationPopUpWithShield3()
    {
        SetSubStoreScreen();
        StoreItem_Confiramtion_PopUp.SetActive(true);
        Shield_ObjectIndex = 3;
			GameObject.Find("ClickSound").GetComponent<AudioSource>().Play();
		}
		
		/// <summary>
		/// Missiles variant: stores pack 4 in Misiles_ObjectIndex.
		/// </summary>
		public void StoreConfirmationPopUpWithMissiles4()
		{
			SetSubStoreScreen();
			StoreItem_Confiramtion_PopUp.SetActive(true);
			Misiles_ObjectIndex =4;
			GameObject.Find("ClickSound").GetComponent<AudioSource>().Play();
		}
		public void StoreConfirmationPopUpWithMissiles1()
		{
			SetSubStoreScreen();
			StoreItem_Confiramtion_PopUp.SetActive(true);
			Misiles_ObjectIndex=1;
			GameObject.Find("ClickSound").GetComponent<AudioSource>().Play();
		}
		public void StoreConfirmationPopUpWithMissiles2()
		{
			SetSubStoreScreen();
			StoreItem_Confiramtion_PopUp.SetActive(true);
			Misiles_ObjectIndex=2;
			GameObject.Find("ClickSound").GetComponent<AudioSource>().Play();
		}
		public void StoreConfirmationPopUpWithMissiles3()
		{
			SetSubStoreScreen();
			StoreItem_Confiramtion_PopUp.SetActive(true);
			Misiles_ObjectIndex=3;
			GameObject.Find("ClickSound").GetComponent<AudioSource>().Play();
		}
		
		//for not purchasing
		
		public void StoreItem_No(){
			// Declining closes the popup and restores the pack page. The chosen index is kept
			// until the page is left.
			StoreItem_Confiramtion_PopUp.SetActive(false);	
			SetSubStoreScreen_B();
			GameObject.Find("ClickSound").GetComponent<AudioSource>().Play();
		}
		
		public void StoreItem_Yes(){
			// The popup is closed and the page restored before buying. This way, a purchase that
			// fails can hide that page again and show NotEnoughCoinsPopupStore on top.
			StoreItem_Confiramtion_PopUp.SetActive(false);	
			SetSubStoreScreen_B();
			// Dispatches on the same flag order as SetSubStoreScreen, so the purchase matches the
			// page that was hidden.
			if(Purchase_Bullets)
			{
				PurchaseBullets();
			}
			else if(Purchase_Health){
				PurchaseHealth();
			}
			else if(Purchase_Sheild){
				PurchaseSheild();
			}
			else if(Purchase_Missiles){
				PurchaseMissiles();
			}
			GameObject.Find("ClickSound").GetComponent<AudioSource>().Play();
		}
    #endregion
	
	#region purchase Items

    /// <summary>
    /// Reads Health_ObjectIndex to choose the pack, and packs 1–4 add 5, 10, 15 or 20 health packs.
    /// For example, index 2 with 6000 coins: 6000 ≥ 5000, so HealthPacks rises by 10 and Coins
    /// drops to 1000. An index of 0 changes nothing.
    /// </summary>
    public void PurchaseHealth() {

        if (Health_ObjectIndex == 1)
        { 
         // The check is ≥, so exactly 3000 coins still buys pack 1 and leaves 0.
         if (PlayerPrefs.GetInt("Coins") >= AmountForPack1)
         {
             PlayerPrefs.SetInt("HealthPacks", PlayerPrefs.GetInt("HealthPacks")+5);
             PlayerPrefs.SetInt("Coins", PlayerPrefs.GetInt("Coins") - AmountForPack1);
            Debug.Log("health_purchasing_Pack1");
         }
         else
         {
             // On a shortage, the page is hidden and the store popup shown. isHealth records which
             // page okStore must reopen, and setBool clears the other markers.
             setAnimatorHealthScreen();
             HealthScreenPack.SetActive(false);
				NotEnoughCoinsPopupStore.SetActive(true);
				isHealth=true;
				Debug.Log("health_not_purchasing");
				setBool();
             
         }
        }
        else if (Health_ObjectIndex == 2)
        {
         if (PlayerPrefs.GetInt("Coins") >= AmountForPack2)
         {
             PlayerPrefs.SetInt("HealthPacks", PlayerPrefs.GetInt("HealthPacks") + 10);
             PlayerPrefs.SetInt("Coins", PlayerPrefs.GetInt("Coins") - AmountForPack2);
             Debug.Log("health_purchasing_Pack2");
         }
         else
         {
             setAnimatorHealthScreen();
             HealthScreenPack.SetActive(false);
				NotEnoughCoinsPopupStore.SetActive(true);
				isHealth=true;
				setBool();
         }
        }
        else if (Health_ObjectIndex == 3)
        {
         if (PlayerPrefs.GetInt("Coins") >= AmountForPack3)
         {
             PlayerPrefs.SetInt("HealthPacks", PlayerPrefs.GetInt("HealthPacks") + 15);
             PlayerPrefs.SetInt("Coins", PlayerPrefs.GetInt("Coins") - AmountForPack3);
             Debug.Log("health_purchasing_Pack3");
         }
         else
         {
             setAnimatorHealthScreen();
             HealthScreenPack.SetActive(false);
				NotEnoughCoinsPopupStore.SetActive(true);
				isHealth=true;
				setBool();
         }
        }
        else if (Health_ObjectIndex == 4)
        {
         if (PlayerPrefs.GetInt("Coins") >= AmountForPack4)
         {
             PlayerPrefs.SetInt("HealthPacks", PlayerPrefs.GetInt("HealthPacks") + 20);
             PlayerPrefs.SetInt("Coins", PlayerPrefs.GetInt("Coins") - AmountForPack4);
             Debug.Log("health_purchasing_Pack4");
         }
         else
         {
             setAnimatorHealthScreen();
             HealthScreenPack.SetActive(false);
				NotEnoughCoinsPopupStore.SetActive(true);
				isHealth=true;
				setBool();
         }
        }

			GameObject.Find("ClickSound").GetComponent<AudioSource>().Play();
    }
	
 

    /// <summary>
    /// Same flow as PurchaseHealth, writing to "SheildPacks": packs 1–4 add 10, 15, 20 or 30, at
    /// the shared AmountForPack costs.
    /// </summary>
    public void PurchaseSheild()
    {
        if (Shield_ObjectIndex == 1)
        {
         if (PlayerPrefs.GetInt("Coins") >= AmountForPack1)
         {
             PlayerPrefs.SetInt("SheildPacks", PlayerPrefs.GetInt("SheildPacks") + 10);
             PlayerPrefs.SetInt("Coins", PlayerPrefs.GetInt("Coins") - AmountForPack1);
             Debug.Log("sheild_purchasing_Pack1");
         }
         else
         {
             setAnimatorSheildScreen();
             SheildScreenPack.SetActive(false);
				NotEnoughCoinsPopupStore.SetActive(true);
				isSheild=true;
				setBool();
         }
        }
        else if (Shield_ObjectIndex == 2)
        {
         if (PlayerPrefs.GetInt("Coins") >= AmountForPack2)
         {
             PlayerPrefs.SetInt("SheildPacks", PlayerPrefs.GetInt("SheildPacks")+15);
             PlayerPrefs.SetInt("Coins", PlayerPrefs.GetInt("Coins") - AmountForPack2);
             Debug.Log("sheild_purchasing_Pack2");
         }
         else
         {
             setAnimatorSheildScreen();
             SheildScreenPack.SetActive(false);
				NotEnoughCoinsPopupStore.SetActive(true);
				isSheild=true;
				setBool();
			}
		}
		else if(Shield_ObjectIndex == 3){
		if (PlayerPrefs.GetInt("Coins") >= AmountForPack3)
         {
             PlayerPrefs.SetInt("SheildPacks", PlayerPrefs.GetInt("SheildPacks")+20);
             PlayerPrefs.SetInt("Coins", PlayerPrefs.GetInt("Coins") - AmountForPack3);
             Debug.Log("sheild_purchasing_Pack3");
         }
         else
         {
             setAnimatorSheildScreen();
             SheildScreenPack.SetActive(false);
				NotEnoughCoinsPopupStore.SetActive(true);
				isSheild=true;
				setBool();
			}
		}
		else if(Shield_ObjectIndex == 4){
		if (PlayerPrefs.GetInt("Coins") >= AmountForPack4)
         {
             PlayerPrefs.SetInt("SheildPacks", PlayerPrefs.GetInt("SheildPacks")+30);
             PlayerPrefs.SetInt("Coins", PlayerPrefs.GetInt("Coins") - AmountForPack4);
             Debug.Log("sheild_purchasing_Pack4");
         }
         else
         {
             setAnimatorSheildScreen();
             SheildScreenPack.SetActive(false);
				NotEnoughCoinsPopupStore.SetActive(true);
				isSheild=true;
				setBool();
			}
		}
		GameObject.Find("ClickSound").GetComponent<AudioSource>().Play();
	}

    /// <summary>
    /// Same flow, writing to "Missiles": packs 1–4 add 5, 10, 20 or 50.
    /// </summary>
    public void PurchaseMissiles()
    {
        if (Misiles_ObjectIndex == 1)
        {
           if (PlayerPrefs.GetInt("Coins") >= AmountForPack1)
         {
             PlayerPrefs.SetInt("Missiles", PlayerPrefs.GetInt("Missiles") + 5);
             PlayerPrefs.SetInt("Coins", PlayerPrefs.GetInt("Coins") - AmountForPack1);
             Debug.Log("missiles_purchasing_Pack1");
         }
         else
         {
             setAnimatorMissilesScreen();
             MissilesScreenPack.SetActive(false);
				NotEnoughCoinsPopupStore.SetActive(true);
				isMissiles=true;
				setBool();
         }
        }
        else if (Misiles_ObjectIndex == 2)
        {
         if (PlayerPrefs.GetInt("Coins") >= AmountForPack2)
         {
             PlayerPrefs.SetInt("Missiles", PlayerPrefs.GetInt("Missiles") + 10);
             PlayerPrefs.SetInt("Coins", PlayerPrefs.GetInt("Coins") - AmountForPack2);
             Debug.Log("missiles_purchasing_Pack2");
         }
         else
         {
             setAnimatorMissilesScreen();
             MissilesScreenPack.SetActive(false);
				NotEnoughCoinsPopupStore.SetActive(true);
				isMissiles=true;
				setBool();
         }
        }
        else if (Misiles_ObjectIndex == 3)
        {
         if (PlayerPrefs.GetInt("Coins") >= AmountForPack3)
         {
             PlayerPrefs.SetInt("Missiles", PlayerPrefs.GetInt("Missiles") + 20);
             PlayerPrefs.SetInt("Coins", PlayerPrefs.GetInt("Coins") - AmountForPack3);
             Debug.Log("missiles_purchasing_Pack3");
         }
         else
         {
             setAnimatorMissilesScreen();
             MissilesScreenPack.SetActive(false);
				NotEnoughCoinsPopupStore.SetActive(true);
				isMissiles=true;
				setBool();
         }
        }
        else if (Misiles_ObjectIndex == 4)
        {
         if (PlayerPrefs.GetInt("Coins") >= AmountForPack4)
         {
             PlayerPrefs.SetInt("Missiles", PlayerPrefs.GetInt("Missiles") + 50);
             PlayerPrefs.SetInt("Coins", PlayerPrefs.GetInt("Coins") - AmountForPack4);
             Debug.Log("missiles_purchasing_Pack4");
         }
         else
         {
             setAnimatorMissilesScreen();
             MissilesScreenPack.SetActive(false);
				NotEnoughCoinsPopupStore.SetActive(true);
				isMissiles=true;
				setBool();
			}
		}
		GameObject.Find("ClickSound").GetComponent<AudioSource>().Play();
	}
	
	/// <summary>
	/// Keeps only one shortage marker set, testing in the order Health, Sheild, Missiles, Bullets.
	/// For example, if isSheild was just set and isHealth is false, the second branch clears
	/// health, bullets and missiles.
	/// </summary>
	private void setBool(){
		if(isHealth){
			isSheild=false;
			isBullets=false;
			isMissiles=false;
		}
			else if(isSheild){
				isHealth=false;
				isBullets=false;
				isMissiles=false;
			}
			else if(isMissiles){
				isSheild=false;
				isBullets=false;
				isHealth=false;
			}
			else if(isBullets){
				isSheild=false;
				isHealth=false;
				isMissiles=false;
			}
			
	}
	
    /// <summary>
    /// Same flow, writing to "Bullets": packs 1–4 add 100, 300, 600 or 1000. For example, index 3
    /// with 10000 coins passes the ≥ check, adds 600 bullets and leaves 0 coins.
    /// </summary>
    public void PurchaseBullets()
    {
		Debug.Log("bullets_purchasing");
        if (Bullets_ObjectIndex == 1)
        {
         if (PlayerPrefs.GetInt("Coins") >= AmountForPack1)
         {
             PlayerPrefs.SetInt("Bullets", PlayerPrefs.GetInt("Bullets") + 100);
             PlayerPrefs.SetInt("Coins", PlayerPrefs.GetInt("Coins") - AmountForPack1);
             Debug.Log("bullets_purchasing_pack1");
         }
         else
         {
             setAnimatorBulletScreen();
             BulletsScreenPack.SetActive(false);
				NotEnoughCoinsPopupStore.SetActive(true);
				isBullets=true;
				setBool();
         }
        }
        else if (Bullets_ObjectIndex == 2)
        {
         if (PlayerPrefs.GetInt("Coins") >= AmountForPack2)
         {
             PlayerPrefs.SetInt("Bullets", PlayerPrefs.GetInt("Bullets") + 300);
             PlayerPrefs.SetInt("Coins", PlayerPrefs.GetInt("Coins") - AmountForPack2);
             Debug.Log("bullets_purchasing_pack2");
         }
         else
         {
             setAnimatorBulletScreen();
             BulletsScreenPack.SetActive(false);
				NotEnoughCoinsPopupStore.SetActive(true);
				isBullets=true;
				setBool();
         }
        }
        else if (Bullets_ObjectIndex == 3)
        {
         if (PlayerPrefs.GetInt("Coins") >= AmountForPack3)
         {
             PlayerPrefs.SetInt("Bullets", PlayerPrefs.GetInt("Bullets") + 600);
             PlayerPrefs.SetInt("Coins", PlayerPrefs.GetInt("Coins") - AmountForPack3);
             Debug.Log("bullets_purchasing_pack3");
         }
         else
         {
             setAnimatorBulletScreen();
             BulletsScreenPack.SetActive(false);
				NotEnoughCoinsPopupStore.SetActive(true);
				isBullets=true;
				setBool();
         }
        }
        else if (Bullets_ObjectIndex == 4)
        {
         if (PlayerPrefs.GetInt("Coins") >= AmountForPack4)
         {
             PlayerPrefs.SetInt("Bullets", PlayerPrefs.GetInt("Bullets") + 1000);
             PlayerPrefs.SetInt("Coins", PlayerPrefs.GetInt("Coins") - AmountForPack4);
             Debug.Log("bullets_purchasing_pack4");
         }
         else
         {
             setAnimatorBulletScreen();
             BulletsScreenPack.SetActive(false);
				NotEnoughCoinsPopupStore.SetActive(true);
				isBullets=true;
				setBool();
			}
		}
		
		GameObject.Find("ClickSound").GetComponent<AudioSource>().Play();
	}

    /// <summary>
    /// Closes the shortage popup and reopens the page marked by the first true isX flag.
    /// </summary>
    public void okStore()
    {
	
        NotEnoughCoinsPopupStore.SetActive(false);
		
        if (isHealth)
        {
            HealthScreenPack.SetActive(true);
        }
        else if (isSheild)
        {
            SheildScreenPack.SetActive(true);
        }
        else if (isBullets)
        {
            BulletsScreenPack.SetActive(true);
        }
        else if (isMissiles)
        {
            MissilesScreenPack.SetActive(true);
        }
        // All four markers are cleared, so the next shortage starts from a clean state.
        isHealth = isSheild = isBullets = isMissiles = false;
		
		GameObject.Find("ClickSound").GetComponent<AudioSource>().Play();
	}
	#endregion
    #endregion
    #endregion
}
