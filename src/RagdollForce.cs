using UnityEngine;

public class RagdollForce : MonoBehaviour {
	
	public Vector3 startingVelocity = Vector3.zero;
	// Use this for initialization
	void Start () {
		// Every child body gets the same starting velocity once; the zero default leaves them at
		// rest.
		Rigidbody[] rigidbodies = gameObject.GetComponentsInChildren<Rigidbody>();
		foreach(Rigidbody lb in rigidbodies)
		{
			lb.velocity = startingVelocity;
		}
	}
	
	// Update is called once per frame
	void Update () {
	}
}
