using UnityEngine;

public class Look : MonoBehaviour {

    private Transform target ;

	// Use this for initialization
	void Start () {
        // The target is looked up only once, so an object tagged Player must exist at Start.
        target = GameObject.FindGameObjectWithTag("Player").transform;
	}
	
	// Update is called once per frame
	void Update () {
        transform.LookAt(target.position);
	}
}
