using UnityEngine;

public class SelfDestruct : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	void OnCollisionEnter (Collision col)
	{
	// Collisions with anything not tagged Player leave this object in place.
	if (col.gameObject.tag == "Player") {
					Debug.Log ("Its Hit Player");
					Destroy (gameObject);
			} 
	
	}
}
