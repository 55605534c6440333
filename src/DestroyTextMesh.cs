using UnityEngine;

public class DestroyTextMesh : MonoBehaviour
{

    // Use this for initialization
    void Start ()
    {
        // The whole object is destroyed three seconds after Start, not only its text.
        Destroy(gameObject, 3);
    }
	
    // Update is called once per frame
    void Update ()
    {
	
    }
}
