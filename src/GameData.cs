/*
 * Holds designer-set per-level tables (enemy counts by type, wave counts, rewards, cumulative
 * rewards and enemy fire-rate bounds), all indexed by zero-based level, and serves them through a
 * lazily found shared instance. Callers pass the menu's level index minus one, so level 1 reads
 * element 0. Every getter indexes its array directly, so an index past the array's length throws.
 */
using UnityEngine;

public class GameData : MonoBehaviour {
	public static GameData myInstance ;
	public int[]Enemy_patrol ;
	public int[]Enemy_parachute;
	public int[]Enemy_Vehicle ;
	public int[]Enemy_Tower;
	public int[]Waves;
	public int[]levelReward ;
	public int[] Cumulative_LR;

	public int[] enemy_Min_fireRate_Per_Level;
	public int[] enemy_Max_fireRate_Per_Level;

	private int levelindex ;

	/// <summary>
	/// Looks up the scene's GameData with FindObjectOfType on first use and caches it; nothing here
	/// assigns myInstance otherwise.
	/// </summary>
	public static GameData Instance {
		get {
			if (myInstance == null) {
				myInstance = FindObjectOfType (typeof(GameData)) as GameData;
			}
			return myInstance;
		}
	}
		void Start ()
		{	
			levelindex = MenuUIManager.levelindex-1;
			Debug.Log (levelindex);
			setEnemiesForLevel ();
	
		}

	void Update (){
	}

	void setEnemiesForLevel ()
	{
		Get_EnemyPatrolQuantity (levelindex);
		Get_EnemyParachuteQuantity (levelindex);
		Get_EnemyVehicleQuantity (levelindex);
		Get_EnemyTowerQuantity (levelindex);
	}


//****************************Enemy Patrol set function*******************************************

	public void Set_EnemyPatrol(int index , int quantity){
		// Setters overwrite the in-memory table entry only; nothing is written to PlayerPrefs, so
		// a change lasts only while this object lives.
		Enemy_patrol [index] = quantity;
	}

//****************************Enemy parachute set function*******************************************

	public void Set_EnemyParachute(int index , int quantity){
		Enemy_parachute [index] = quantity;
	}

//****************************Enemy Vehicle set function*******************************************

	public void Set_EnemyVehicle(int index , int quantity){
		Enemy_Vehicle [index] = quantity;
	}

//****************************Enemy tower set function*******************************************

	public void Set_EnemyTower(int index , int quantity){
		Enemy_Tower [index] = quantity;
	}


//****************************Enemy Patrol get function*******************************************

	public int Get_EnemyPatrolQuantity(int index){
		return Enemy_patrol[index]; 
	}

//****************************Enemy parachute get function*******************************************

	public int Get_EnemyParachuteQuantity(int index){
		return Enemy_parachute[index]; 
	}

//****************************Enemy vehicle get function*******************************************

	public int Get_EnemyVehicleQuantity(int index){
		return Enemy_Vehicle[index]; 
	}

//****************************Enemy tower get function*******************************************

	public int Get_EnemyTowerQuantity(int index){
		return Enemy_Tower[index]; 
	}

	/// <summary>
	/// Number of waves a level's enemies are split into; GameController divides by it.
	/// </summary>
	public int Get_EnemiesWave (int index){
		return Waves [index]; 
	}
	public int Get_levelReward (int index){
		return levelReward [index]; 
	}
		public int Get_CumulativeLR (int index){
		return Cumulative_LR [index]; 
	}
	/// <summary>
	/// Lower and upper fire-rate bounds per level; both arrays need an entry for each level.
	/// </summary>
	public int Get_minimum_fireRate_Accordingtolevel (int index){
		return enemy_Min_fireRate_Per_Level [index];
	}
	public int Get_Maximum_fireRate_AccordingtoLevel (int index){
		return enemy_Max_fireRate_Per_Level [index];
	}
}
