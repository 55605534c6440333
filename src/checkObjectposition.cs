/*
 * Logs the object's world position once at start, and its Update does nothing.
 */
using UnityEngine;

public class checkObjectposition : MonoBehaviour
{
	private void Start()
	{
		Debug.Log(base.transform.position);
	}

	private void Update()
	{
	}
}
