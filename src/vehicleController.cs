/*
 * Drives the vehicle with its NavMeshAgent to one randomly chosen target point and stops the wheel
 * rotation scripts once it is within one unit. After the Commando object is destroyed, the vehicle
 * destroys itself four seconds later.
 */
using System;
using UnityEngine;

public class vehicleController : MonoBehaviour
{
	public Rotating[] wheels;

	public Transform Target;

	private NavMeshAgent agent;

	public Transform Direction;

	public Transform[] target_Points;

	private int random_Point;

	private Vector3 startposition;

	private float distance;

	public GameObject Commando;

	private bool isStopped;

	private void Start()
	{
		this.random_Point = UnityEngine.Random.Range(0, this.target_Points.Length);
		this.Target = this.target_Points[this.random_Point].transform;
		this.Direction = GameObject.FindGameObjectWithTag("Player").transform;
		this.agent = base.GetComponent<NavMeshAgent>();
	}

	private void Update()
	{
		this.startposition = base.transform.position;
		// The destination is set again every frame, so a moving target point moves the goal.
		this.agent.SetDestination(this.Target.position);
		this.distance = Vector3.Distance(this.startposition, this.Target.position);
		if (this.distance <= 1f && !this.isStopped)
		{
			this.isStopped = true;
			for (int i = 0; i < this.wheels.Length; i++)
			{
				this.wheels[i].enabled = false;
			}
		}
		// Unity's bool conversion treats a destroyed Commando as missing.
		if (!this.Commando)
		{
			UnityEngine.Object.Destroy(base.gameObject, 4f);
		}
	}
}
