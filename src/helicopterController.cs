/*
 * Moves the helicopter toward a target by at most one unit per frame. Pressing T picks a new local
 * z from 20 to 24, and once the helicopter's z equals it, one missile spawns at SpawnerMissile.
 */
using System;
using UnityEngine;

public class helicopterController : MonoBehaviour
{
	private Transform player;

	private Vector3 target;

	public GameObject missile;

	public Transform SpawnerMissile;

	// No z is picked until T, and NaN equals no position, so nothing fires before then.
	private float Pos = float.NaN;

	private bool isfired;

	private float speed = 1f;

	private void Start()
	{
		this.player = GameObject.FindGameObjectWithTag("Player").transform;
		this.target = new Vector3(base.transform.localPosition.x, base.transform.localPosition.y, base.transform.localPosition.z);
	}

	private void Update()
	{
		base.transform.localPosition = Vector3.MoveTowards(base.transform.localPosition, this.target, this.speed);
		if (Input.GetKeyDown(KeyCode.T))
		{
			this.Pos = UnityEngine.Random.Range(20, 25);
			UnityEngine.Debug.Log(this.Pos);
			this.target = new Vector3(base.transform.localPosition.x, base.transform.localPosition.y, this.Pos);
		}
		// isfired limits this to one missile, so later T presses move the helicopter but fire
		// nothing more.
		if (base.transform.localPosition.z == this.Pos && !this.isfired)
		{
			UnityEngine.Debug.Log("helicopter ready to fire");
			this.isfired = true;
			if (this.isfired)
			{
				UnityEngine.Object.Instantiate(this.missile, this.SpawnerMissile.transform.position, Quaternion.identity);
			}
		}
	}
}
