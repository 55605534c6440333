/*
 * On collision, checks the other object's tag and has UiController reduce health by the amount for
 * that bullet type; other tags do nothing.
 */
using UnityEngine;

public class HealthManager : MonoBehaviour {

	// Use this for initialization
	void Start () 
	{
		
	}
	
	// Update is called once per frame
	void Update () {
	}


	void OnCollisionEnter(Collision col)
	{	
	
		if (col.gameObject.tag == "SimpleBullet") 
		{
			Debug.Log ("player is injured by simple bullet");
			UiController.Instance.HealthReduceBySimpleBullet ();
		}
		else if (col.gameObject.tag == "AverageBullet") 
		{
			Debug.Log ("player is injured by average bullet");
			UiController.Instance.HealthReduceByAvgBullet ();
		}
	}

	
}
