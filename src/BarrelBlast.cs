using UnityEngine;

public class BarrelBlast : MonoBehaviour
{


    // Use this for initialization
    void Start ()
    {
        Debug.Log("bullet fire");
    }
	
    // Update is called once per frame
    void Update ()
    {
	
    }

    void OnCollisionEnter(Collision col)
    {
        // A barrel hit is only logged and has no other effect here.
        if(col.gameObject.tag == "Barrel")
        {
            Debug.Log("bullet hit barrel");
        }
    }
}
