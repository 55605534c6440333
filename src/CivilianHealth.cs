/*
 * Reports bullet hits on a civilian to the UI controller, choosing the health reduction by the
 * colliding object's tag; any other tag is ignored.
 */
using UnityEngine;

public class CivilianHealth : MonoBehaviour
{

    // Use this for initialization
    void Start ()
    {
	
    }
	
    // Update is called once per frame
    void Update ()
    {
	
    }

    void OnCollisionEnter(Collision col)
    {
        if(col.gameObject.tag == "SimpleBullet")
        {
            Debug.Log("Civilian is injured by simple bullet");
            UiController.Instance.CivilianHealthReduceBySimpleBullet();
        }

        else if (col.gameObject.tag == "AverageBullet")
        {
            Debug.Log("Civilian is injured by average bullet");

            UiController.Instance.CivilianHealthReduceByAvgBullet();
        }
    }
}
