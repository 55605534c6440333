using UnityEngine;

public class AgileEnemy : MonoBehaviour {

    // Use this for initialization
    void Start ()
    {

    }
	
    // Update is called once per frame
    void Update ()
    {

        // Any true isAgile is turned back to false on the next Update.
        if(enemyController.Instance.isAgile)
        {
            enemyController.Instance.isAgile = false;
        }
     
	}

    void move()
    {
        Debug.Log("Move");
    }

}
