using UnityEngine;

public class rotate : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {
	
    }
	
    // Update is called once per frame
    void Update()
    {
        // Turns two degrees per frame, which is 120 degrees a second at 60 fps.
        transform.Rotate(0, 0, 2);	
    }
}
