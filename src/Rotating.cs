using UnityEngine;

public class Rotating : MonoBehaviour {
    public float offset;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update ()
    {
        // Turns offset degrees about Z every frame, so the speed depends on frame rate.
        transform.Rotate(0, 0, offset);	
	}
}
