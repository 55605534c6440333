/*
 * Seeds the saved game state on first launch and wraps PlayerPrefs access for nine guns, each
 * stored as a status string under a key from GunIndex0 to GunIndex8. Start checks the FirstTime
 * key, which reads 0 until set, marks it, then writes the default gun states and starting
 * inventory. The getters and setters map each gun name to its fixed key, so other code reads gun
 * status through these keys rather than through fields.
 */
using UnityEngine;

public class WeponData : MonoBehaviour {


	public static WeponData myInstance ;
	/// <summary>
	/// Finds and caches the scene's WeponData on first access.
	/// </summary>
	public static WeponData Instance {
		get {
			if (myInstance == null) {
				myInstance = FindObjectOfType (typeof(WeponData)) as WeponData;
			}
			return myInstance;
		}
	}
	// Use this for initialization
	void Start () {

		// Setting FirstTime before seeding means later launches skip set_Guns_Status and keep the
		// player's progress.
		if(PlayerPrefs.GetInt("FirstTime")==0)
		{
			PlayerPrefs.SetInt("FirstTime",1);
			set_Guns_Status ();
		}
		Debug.Log ("HealthPack : "+PlayerPrefs.GetInt ("HealthPacks"));
		Debug.Log ("SheildPacks : "+PlayerPrefs.GetInt ("SheildPacks"));
		Debug.Log ("Bullets : "+PlayerPrefs.GetInt ("Bullets"));
		Debug.Log ("Missiles : "+PlayerPrefs.GetInt ("Missiles"));



	}
	

	/// <summary>
	/// Only the M24 starts unlocked; the other eight guns are written as Lock.
	/// </summary>
	void set_Guns_Status(){
		
		string Lock = "Lock";
		string Unlock = "Unlock";

		Set_Sniper_M24_Status (Unlock);
		Set_Sniper_M24Semi_Status (Lock);
		Set_Lugar_Status (Lock);
		Set_MP44_Status (Lock);
		Set_Bren_Status (Lock);
		Set_PPSH_Status (Lock);
		Set_SMG_Status (Lock);
		Set_Sniper_Rifle_Status (Lock);
		Set_PenzerSchrek_Status (Lock);


//Reset Values
		PlayerPrefs.SetInt ("Level_Index", 1 );

		// Starting inventory: two health and two shield packs, 500 total ammo, a clip of 10 and
		// 1000 coins; these overwrite any existing values.
		PlayerPrefs.SetInt ("HealthPacks" , 2);
		PlayerPrefs.SetInt ("SheildPacks" , 2);
		PlayerPrefs.SetInt ("TotalAmo" , 500);
		PlayerPrefs.SetInt ("ClipAmount" , 10);
		PlayerPrefs.SetInt ("Coins" , 1000);


		PlayerPrefs.GetInt ("HealthPacks");
		PlayerPrefs.GetInt ("SheildPacks");
		PlayerPrefs.GetInt ("Bullets");
		PlayerPrefs.GetInt ("Missiles");


	}
	// Update is called once per frame
	void Update () {
		
	}

	//************************************************************Set function**************************************************


	public void Set_Sniper_M24_Status(string Status){
		// The key number is the gun's slot; changing a key here without the matching getter leaves
		// that gun reading a status nobody writes.
		PlayerPrefs.SetString ("GunIndex0", Status);
	}

	public void Set_Sniper_M24Semi_Status(string Status){
		PlayerPrefs.SetString ("GunIndex1", Status);
	}
	public void Set_Lugar_Status(string Status){
		PlayerPrefs.SetString ("GunIndex2", Status);
	}

	public void Set_MP44_Status(string Status){
		PlayerPrefs.SetString ("GunIndex3", Status);
	}
	public void Set_Bren_Status(string Status){
		PlayerPrefs.SetString ("GunIndex4", Status);
	}


	public void Set_PPSH_Status(string Status){
		PlayerPrefs.SetString ("GunIndex5", Status);
	}

	public void Set_SMG_Status(string Status){
		PlayerPrefs.SetString ("GunIndex6", Status);
	}

	public void Set_Sniper_Rifle_Status(string Status){
		PlayerPrefs.SetString ("GunIndex7", Status);
	}

	public void Set_PenzerSchrek_Status(string Status){
		PlayerPrefs.SetString ("GunIndex8", Status);
	}


	//**********************************************get function************************************


	public string Get_SniperM24_Status(){
		return PlayerPrefs.GetString ("GunIndex0");
	}

	public string Get_Sniper_M24Semi_Status(){
		return PlayerPrefs.GetString ("GunIndex1");
	}
	public string Get_Lugar_Status(){
		return PlayerPrefs.GetString ("GunIndex2");
	}

	public string Get_MP44_Status(){
		return PlayerPrefs.GetString ("GunIndex3");
	}
	public string Get_Bren_Status(){
		return PlayerPrefs.GetString ("GunIndex4");
	}


	public string Get_PPSH_Status(){
		return PlayerPrefs.GetString ("GunIndex5");
	}

	public string Get_SMG_Status(){
		return PlayerPrefs.GetString ("GunIndex6");
	}

	public string Get_SniperRifle_Status(){
		return PlayerPrefs.GetString ("GunIndex7");
	}

	public string Get_PenzerSchrek_Status(){
		return PlayerPrefs.GetString ("GunIndex8");
	}

}
