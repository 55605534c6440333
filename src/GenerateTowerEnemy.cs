/*
 * Spawns tower enemies one at a time at random positions, scheduling each replacement a second
 * after the previous one is destroyed, up to the level's tower quantity.
 */
using UnityEngine;

public class GenerateTowerEnemy : MonoBehaviour {
	public GameObject EnemyTower;
	public GameObject enemy;
	public Transform[]	AvailablePositions;

	private int EnemiesLimit;
	private int counter = 1; 
	private bool isenemyrequired = true;



	void Start ()
	{
		EnemiesLimit = GameData.Instance.Get_EnemyTowerQuantity (MenuUIManager.levelindex - 1);
		GenerateEnemy ();

	}

	// Update is called once per frame
	void Update ()
	{	
		if (isenemyrequired) {
			// The IsInvoking check keeps Update from queuing another delayed call every frame
			// during the one-second wait.
			if (enemy == null && !IsInvoking ("GenerateEnemy")) {
				Invoke ("GenerateEnemy", 1f);
				Debug.Log ("enemy is generated");
			}
		}
	}

	public void GenerateEnemy ()
	{
		
		if (counter < EnemiesLimit + 1) {
			counter = counter + 1;
			int index = Random.Range (0,AvailablePositions.Length);
			Vector3 pos = AvailablePositions [index].position;

			Debug.Log (pos);
			enemy = Instantiate(EnemyTower, pos, Quaternion.identity) as GameObject;
			Debug.Log (" /////////////////generate enemy//////////////");
		} else {

			isenemyrequired = false;
		}
	} 
}
