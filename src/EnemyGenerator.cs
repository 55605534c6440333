/*
 * Spawns patrol enemies one at a time at random points, each only after the last one is destroyed,
 * up to the level's patrol quantity.
 */
using UnityEngine;

public class EnemyGenerator : MonoBehaviour {
	public GameObject EnemyPatrol;
	public GameObject enemy;
	public Transform[]	AvailablePoint;
	private int EnemiesLimit;
	private int counter = 1;
	private bool isenemyavailable = true;
	void Start ()
	{
		EnemiesLimit = GameData.Instance.Get_EnemyPatrolQuantity (MenuUIManager.levelindex - 1);
		GenerateEnemy ();

	}

	// Update is called once per frame
	void Update ()
		{
			if (isenemyavailable) {
				if (enemy == null) {
					GenerateEnemy ();
					Debug.Log ("enemy is generated");



				}
			}
		}

		public void GenerateEnemy ()
	{	
		// counter starts at 1, so a limit of 3 allows spawns at counter 1, 2 and 3; the next call
		// turns spawning off.
		if (counter < EnemiesLimit + 1) {
			counter = counter + 1;
			int index = Random.Range (0, AvailablePoint.Length);
			Vector3 pos = AvailablePoint [index].position;

			enemy = Instantiate (EnemyPatrol, pos, Quaternion.identity) as GameObject;
		} else {

			isenemyavailable = false;
		}
	}
}
