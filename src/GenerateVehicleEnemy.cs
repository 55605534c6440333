/*
 * Spawns vehicle enemies one at a time at random points, replacing each once it is destroyed,
 * until the level's vehicle quantity has been spawned.
 */
using UnityEngine;

public class GenerateVehicleEnemy : MonoBehaviour {
	public GameObject EnemyVehicle;
	public GameObject enemy;
	public Transform[] InstantiatePoint;
	private int EnemiesLimit;
	private int counter = 1; 
	private bool isenemyrequired = true;




	void Start ()
	{
		EnemiesLimit = GameData.Instance.Get_EnemyVehicleQuantity (MenuUIManager.levelindex - 1);
		Debug.Log (EnemiesLimit);
		GenerateEnemy ();

	}

	// Update is called once per frame
	void Update ()
	{	
		if (isenemyrequired) {
			if (enemy == null) {
				GenerateEnemy ();
				Debug.Log ("enemy is generated");
			}
		}
	}

	public void GenerateEnemy ()
	{
		
		// With counter starting at 1, a limit of 0 skips spawning entirely and the first call
		// turns spawning off.
		if (counter < EnemiesLimit + 1) {
			counter = counter + 1;
			int index = Random.Range (0, InstantiatePoint.Length);

			enemy = Instantiate (EnemyVehicle, InstantiatePoint[index].position, Quaternion.identity) as GameObject;
			Debug.Log (" /////////////////generate enemy//////////////");
		} else {

			isenemyrequired = false;
		}
	}
}
