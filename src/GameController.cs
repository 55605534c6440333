/*
 * Runs one level. Awake shows the mission briefing with time paused, spawns the player at a random
 * start point, picks a wind direction and reads the level's enemy totals from GameData. Tapping
 * play resumes time and spawns the first wave of tower, vehicle, patrol and parachute enemies.
 * Each frame, Update compares ScoreManager's counts with these totals to spawn the next wave. Once
 * every enemy is counted, it marks the level finished and saves unlock and completion state to
 * PlayerPrefs. Per-type counters carry across waves, so no type exceeds its level quantity.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameController : MonoBehaviour {
	public Transform [] possiblePlayerPosition;
	[HideInInspector]
	public int asigned_Position;
	public GameObject Player;
	public GameObject playerObj;

	public GameObject Civilian;
	public GameObject SpawnerObj;
	public GameObject InstructionScreen;
	public GameObject PatrolText;
	public GameObject towerText;
	public GameObject parachuteText;
	public GameObject vehicletext ;
	public GameObject InGameUi;
	public GameObject MissionReward_text;
	public GameObject CumulativeText;
	public GameObject MissionindexText;
	/// <summary>
	/// Total enemies of all four types for the level, compared each frame with ScoreManager's
	/// counter to detect the end.
	/// </summary>
	public int EnemyValue ;
	public bool LevelFinished;
	public int time;
	private int MissIndex;
	private int array_index;
	private int wave_amount;
	private int enemiesperWave;

	public GameObject EnemyTower;
	public GameObject EnemyPatrol;
	public GameObject EnemyParachute;
	public GameObject EnemyVehicle;
	public GameObject enemiesWaveCount;

	public Transform [] AvailablePositionsForTower;
	public Transform [] AvailablePositionsForPatrol;
	public Transform [] AvailablePositionsForParachute;
	public Transform [] AvailablePositionsForVehicle;

	private int towerEnemyLimit;
	private int CounterForTowerEnemy;
	private int towerEnemy_perWave;

	private int patrolEnemyLimit;
	private int CounterForpatrolEnemy;
	private int patrolEnemy_perWave;

	private int parachuteEnemyLimit;
	private int CounterForparachuteEnemy;
	private int parachuteEnemy_perWave;

	private int vehicleEnemyLimit;
	private int CounterForvehicleEnemy;
	private int vehicleEnemy_perWave;

	private string Miss="Mission";
	private string Un = "Unlocked";
	private string Com ="Completed";

	private int windDirection;

	[HideInInspector]
	public GameObject motionBlurCamera;

	/// <summary>
	/// Set when the player taps play; being static, it keeps its value across scene loads until
	/// something resets it.
	/// </summary>
	[HideInInspector]
	public static bool isIntructionplay;

	/// <summary>
	/// Occupancy flags for target points: 1 means taken this wave, 0 free; clearAssignedPosition
	/// resets both arrays before each later wave.
	/// </summary>
	public int[]assignedPosition;

	public int[]assignedPos_Tower;

	private int RandomPostionPoint;

	private int Destination_point;

	public GameObject [] _objects;

	private bool isfinished;



	// Singleton pattern
	public static GameController myInstance = null;
	public static GameController Instance {
		get {
			if (myInstance == null) {
				myInstance = FindObjectOfType (typeof(GameController)) as GameController;
			}
			return myInstance;
		}
	}


	/// <summary>
	/// array_index must be set first, since the briefing and every GameData lookup use it; menu
	/// level 1 maps to element 0.
	/// </summary>
	void Awake (){
		array_index = MenuUIManager.levelindex - 1;
		levelInstructionBeforeGamePlay ();
		instanitate_Player ();
		setWindDirection ();
		get_EnemyValue (array_index);
		get_wave_Amount (array_index);
		get_EnemiesPerWave (array_index);
	}
		int ran ,pos;
	int get_wave_Amount(int index ){
		return wave_amount = GameData.Instance.Get_EnemiesWave (index);
	}

	void instanitate_Player (){
		playerObj = Instantiate (Player) as GameObject;
		// Random.Range with ints excludes the upper bound, so every spawn point can be picked and
		// none past the end.
		asigned_Position = Random.Range (0, possiblePlayerPosition.Length);
		Debug.Log (asigned_Position);
		playerObj.transform.position = new Vector3 (possiblePlayerPosition [asigned_Position].transform.position.x,possiblePlayerPosition [asigned_Position].transform.position.y , possiblePlayerPosition [asigned_Position].transform.position.z);
		playerObj.transform.eulerAngles = new Vector3 (possiblePlayerPosition [asigned_Position].transform.eulerAngles.x, possiblePlayerPosition [asigned_Position].transform.eulerAngles.y , possiblePlayerPosition [asigned_Position].transform.eulerAngles.z);
	}

	void clearAssignedPosition(){
		for (int i = 0; i < assignedPosition.Length; i++) {
			assignedPosition [i] = 0;	
		}
		for (int i = 0; i < assignedPos_Tower.Length; i++) {
			assignedPos_Tower [i] = 0;	
		}
	}
	/// <summary>
	/// Picks random slots until it hits a free one, marks it taken and returns it; a recursive
	/// call's return value is dropped, but Destination_point was already set by the call that found
	/// the slot, so the result still holds.
	/// </summary>
	public int get_free_target_index (){
		RandomPostionPoint = Random.Range (0, assignedPosition.Length);
		if (assignedPosition [RandomPostionPoint] == 0) {
			assignedPosition [RandomPostionPoint] = 1;
			Destination_point = RandomPostionPoint;
		} else {
			get_free_target_index ();
		}		
		return Destination_point;
	}
	/// <summary>
	/// Same retry scheme for tower slots, leaving the result in pos rather than returning it.
	/// </summary>
	void get_free_Pos_for_tower(){
		ran = Random.Range (0, assignedPos_Tower.Length);
		if (assignedPos_Tower [ran] == 0) {
			assignedPos_Tower [ran] = 1;
			pos = ran;
		} else {
			get_free_Pos_for_tower ();
		}		
	}
	/// <summary>
	/// Also stores the sum in EnemyValue, e.g. 4 patrol, 2 tower, 1 parachute and 3 vehicle give
	/// 10.
	/// </summary>
	public int get_EnemyValue(int index )
	{
		return EnemyValue = GameData.Instance.Get_EnemyPatrolQuantity (index) + GameData.Instance.Get_EnemyTowerQuantity (index) + GameData.Instance.Get_EnemyParachuteQuantity(index) + GameData.Instance.Get_EnemyVehicleQuantity(index);
	}

	void beforeInstructionscreen(){
	}
	void aftrinstructionscreen(){
		generate_Wave ();
	}

	void generate_Wave (){
		Debug.Log ("Wave is generated");
		Generate_Tower_Enemy ();
		Generate_Vehicle_Enemy ();
		Generate_Patrol_Enemy ();
		Generate_Parachute_Enemy ();

	}

	void levelInstructionBeforeGamePlay()
	{
		beforeInstructionscreen ();
		InstructionScreen.SetActive (true);
		MissionindexText.GetComponent<Text> ().text = MenuUIManager.levelindex.ToString();
		Debug.Log ("/////////////////////////////Array index : "+array_index);
		PatrolText.GetComponent<Text> ().text = GameData.Instance.Get_EnemyPatrolQuantity (array_index).ToString ();
		towerText.GetComponent<Text> ().text = GameData.Instance.Get_EnemyTowerQuantity (array_index).ToString ();
		parachuteText.GetComponent<Text> ().text = GameData.Instance.Get_EnemyParachuteQuantity (array_index).ToString ();
		vehicletext.GetComponent<Text> ().text = GameData.Instance.Get_EnemyVehicleQuantity (array_index).ToString ();
		MissionReward_text.GetComponent<Text> ().text = GameData.Instance.Get_levelReward (array_index).ToString ();
		// Freezes scaled time while the briefing shows, until taptoPlay sets the time scale back
		// to 1.
		Time.timeScale = 0;
	}
		
		/// <summary>
		/// Public so UI can call it, and Update also calls it on T; it resumes time, hides the
		/// briefing, spawns the first wave and plays the sound on the object named ClickSound.
		/// </summary>
		public void taptoPlay ()
		{	
			Time.timeScale = 1;
			InstructionScreen.SetActive (false);
			aftrinstructionscreen ();
			isIntructionplay = true;
			GameObject.Find ("ClickSound").GetComponent<AudioSource> ().Play ();

		}
	int get_EnemiesPerWave (int index ){
		// Integer division, so 10 enemies over 3 waves gives 3 per wave and the remainder is
		// dropped.
		return enemiesperWave = get_EnemyValue (index) / get_wave_Amount (index);
	}
		void setWindDirection(){
		// Values run 0 to 9; 0 through 5 store Right2Left and 6 through 9 store Left2Right, so
		// right-to-left comes up six times in ten.
		windDirection = Random.Range (0, 10);
		if(windDirection <= 5){
			Debug.Log (windDirection);
				PlayerPrefs.SetString ("WindDirection","Right2Left");
			Debug.Log (PlayerPrefs.GetString ("WindDirection"));
		}
		else{
			Debug.Log (windDirection);
			PlayerPrefs.SetString ("WindDirection","Left2Right");
			Debug.Log (PlayerPrefs.GetString ("WindDirection"));
		}
	}

	void instanitateCivilian (){
	}

		void Start ()
		{
		Debug.Log (PlayerPrefs.GetString ("WindDirection"));
		motionBlurCamera = GameObject.FindGameObjectWithTag ("MainCamera");

	}
	 /// <summary>
	 /// Writes the next level's key as Unlocked; with levelindex 2 this sets Mission3, while
	 /// setCompeletedLevelStatus marks Mission2 Completed.
	 /// </summary>
	 void setLevelStatus(string U){
		MissIndex = MenuUIManager.levelindex + 1;
		PlayerPrefs.SetString ("" + Miss + "" + MissIndex + "", U);

	}

	void setCompeletedLevelStatus(string C){
		MissIndex = MenuUIManager.levelindex ;
		PlayerPrefs.SetString ("" + Miss + "" + MissIndex + "", C);
	}

		void Update ()
		{
		// Keyboard shortcuts: T starts play as the tap would, B sets saved TotalAmo to 100.
		if (Input.GetKeyDown (KeyCode.T)) {
			taptoPlay ();
		}

		if (Input.GetKeyDown (KeyCode.B)) {
			PlayerPrefs.SetInt ("TotalAmo", 100);
		}

		// isfinished makes this block run once, so the PlayerPrefs writes are not repeated every
		// frame after the count is reached.
		if (EnemyValue == ScoreManager.Instance.Enemycounter && ! isfinished) {
			isfinished = true;
			LevelFinished = true;
			setLevelStatus (Un);
			setCompeletedLevelStatus (Com);


		}
		// With 3 enemies per wave, the next wave spawns when ScoreManager's wave count reaches 2;
		// the count is reset and slot flags cleared first, so the new wave starts with free slots.
		if (ScoreManager.Instance.EnemyWaveCount == (get_EnemiesPerWave (array_index) - 1)) {
			ScoreManager.Instance.EnemyWaveCount = 0;
			clearAssignedPosition ();
			generate_Wave ();
			}

		}


		private int get_Enemy_tower_Limit (int index ){
		return towerEnemyLimit = GameData.Instance.Get_EnemyTowerQuantity (index);
	}

	int get_tower_Enemies_per_Wave (int index ){
		// Rounds up: 7 tower enemies over 3 waves gives (7+3-1)/3 = 3 per wave, so waves spawn 3,
		// 3 and 1 as the counter check ends the last early.
		return towerEnemy_perWave = (get_Enemy_tower_Limit (array_index) + get_wave_Amount (array_index) - 1) / get_wave_Amount (array_index);
	}
	void Generate_Tower_Enemy ()
	{	
		// Calling get_Enemy_tower_Limit here also refreshes towerEnemyLimit, which the loop
		// condition reads as a field.
		if (CounterForTowerEnemy < get_Enemy_tower_Limit (array_index)) {
			for (int i = 0; i < get_tower_Enemies_per_Wave (array_index) && CounterForTowerEnemy < towerEnemyLimit; i++) {
				CounterForTowerEnemy++;
				get_free_Pos_for_tower ();
				Debug.Log (" ran is :" + pos);
				// pos is the slot get_free_Pos_for_tower just marked, so no two towers in a wave
				// get the same slot index.
				Vector3 pose = AvailablePositionsForTower [pos].position;
				Debug.Log (pose);
				Instantiate(EnemyTower, pose, Quaternion.identity);
			}
		}
	}
	private int get_Enemy_patrol_Limit (int index ){
		return patrolEnemyLimit = GameData.Instance.Get_EnemyPatrolQuantity (index);
	}

	int get_patrol_Enemies_per_Wave (int index ){
		return patrolEnemy_perWave = (get_Enemy_patrol_Limit (array_index) + get_wave_Amount (array_index) - 1) / get_wave_Amount (array_index);
	}

	void Generate_Patrol_Enemy ()
	{	
		if (CounterForpatrolEnemy < get_Enemy_patrol_Limit (array_index)) {
			for (int i = 0; i < get_patrol_Enemies_per_Wave (array_index) && CounterForpatrolEnemy < patrolEnemyLimit; i++) {
				CounterForpatrolEnemy++;
				// Patrol, parachute and vehicle points are picked independently, so two enemies in
				// a wave can share a point, unlike tower slots.
				int ran = Random.Range (0, AvailablePositionsForPatrol.Length);
				Vector3 pos = AvailablePositionsForPatrol [ran].position;
				Instantiate (EnemyPatrol, pos, Quaternion.identity);
			}
		}
	}
	private int get_Enemy_parachute_Limit (int index ){
		return parachuteEnemyLimit = GameData.Instance.Get_EnemyParachuteQuantity (index);
	}

	int get_parachute_Enemies_per_Wave (int index ){
		return parachuteEnemy_perWave = (get_Enemy_parachute_Limit (array_index) + get_wave_Amount (array_index) - 1) / get_wave_Amount (array_index);
	}
	void Generate_Parachute_Enemy ()
	{	
		if (CounterForparachuteEnemy < get_Enemy_parachute_Limit (array_index)) {
			for (int i = 0; i < get_parachute_Enemies_per_Wave (array_index) && CounterForparachuteEnemy < parachuteEnemyLimit; i++) {
				CounterForparachuteEnemy++;
				int ran = Random.Range (0, AvailablePositionsForParachute.Length);
				Vector3 pos = AvailablePositionsForParachute [ran].position;
				Debug.Log (pos);
				Instantiate(EnemyParachute, pos, Quaternion.identity);
			}
		}
	}
	private int get_Enemy_vehicle_Limit (int index ){
		return vehicleEnemyLimit = GameData.Instance.Get_EnemyVehicleQuantity (index);
	}

	int get_vehicle_Enemies_per_Wave (int index ){
		return vehicleEnemy_perWave = (get_Enemy_vehicle_Limit (array_index) + get_wave_Amount (array_index) - 1) / get_wave_Amount (array_index);
	}
	void Generate_Vehicle_Enemy ()
	{
		if (CounterForvehicleEnemy < get_Enemy_vehicle_Limit (array_index)) {
			for (int i = 0; i < get_vehicle_Enemies_per_Wave (array_index) && CounterForvehicleEnemy < vehicleEnemyLimit; i++) {
				CounterForvehicleEnemy++;
				int ran = Random.Range (0, AvailablePositionsForVehicle.Length);
				Vector3 pos = AvailablePositionsForVehicle [ran].position;
				Debug.Log (pos);
				Instantiate(EnemyVehicle, pos, Quaternion.identity);
			}
		}
	}
}
