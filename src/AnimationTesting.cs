/*
 * Turns this object toward the Player-tagged object every frame and lets keys Z, X, C, V and B set
 * its Animator's "index" parameter to 1 through 5.
 */
using UnityEngine;

public class AnimationTesting : MonoBehaviour
{
    [HideInInspector]
    public Animator enemyObj ;
    public Transform target;
    public static AnimationTesting myInstance;

    public static AnimationTesting Instance
    {
        get
        {
            // The scene is searched on first access and the result cached; if none is found it
            // stays null and the search repeats next time.
            if (myInstance == null)
            {
                myInstance = FindObjectOfType(typeof(AnimationTesting)) as AnimationTesting;
            }
            return myInstance;
        }
    }


    // Use this for initialization
    void Start()
    {
        target = GameObject. FindGameObjectWithTag("Player").transform;
        enemyObj = gameObject.GetComponent<Animator>();
    }
	
    // Update is called once per frame
    void Update()
    {
        transform.LookAt(target);
        // Only the first pressed key in Z, X, C, V, B order counts in a frame, so Z with B gives
        // 1.
        if (Input.GetKeyDown(KeyCode.Z))
        {
            enemyObj.SetInteger("index",1);
        }

        else if (Input.GetKeyDown(KeyCode.X))
        {
            enemyObj.SetInteger("index", 2);
        }

        else if (Input.GetKeyDown(KeyCode.C))
        {
            enemyObj.SetInteger("index", 3);
        }

        else if (Input.GetKeyDown(KeyCode.V))
        {
            enemyObj.SetInteger("index", 4);
        }

        else if (Input.GetKeyDown(KeyCode.B))
        {
            enemyObj.SetInteger("index", 5);
        }


    }
}
