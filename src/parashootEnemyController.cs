/*
 * Lowers a parachuting enemy toward height 52 at 5 units per second, with its animator and gun off
 * during the fall. On reaching that height it hides the parachute, shows the gun and enables its
 * navigation, enemy, mover and controller components with Animator Index 1. It then disables
 * itself so this runs only once.
 */
using System;
using UnityEngine;

public class parashootEnemyController : MonoBehaviour
{
	private GameObject parashootEnemy;

	public GameObject pharachute;

	public GameObject gun;

	private float speed = 5f;

	private float PosY = 52f;

	private Vector3 Target;

	private bool isgrounded;

	private void Start()
	{
		this.parashootEnemy = base.gameObject;
		this.gun.SetActive(false);
		this.parashootEnemy.GetComponent<Animator>().enabled = false;
		base.transform.position = new Vector3(base.transform.position.x, base.transform.position.y, base.transform.position.z);
		this.Target = new Vector3(base.transform.position.x, this.PosY, base.transform.position.z);
	}

	private void Update()
	{
		base.transform.position = Vector3.MoveTowards(base.transform.position, this.Target, this.speed * Time.deltaTime);
		// enabledComponents acts in the same frame that isgrounded is set.
		if (base.transform.position.y <= this.PosY && !this.isgrounded)
		{
			this.isgrounded = true;
			this.pharachute.SetActive(false);
			this.gun.SetActive(true);
		}
		this.enabledComponents();
	}

	private void enabledComponents()
	{
		if (this.isgrounded)
		{
			this.isgrounded = false;
			this.parashootEnemy.GetComponent<NavMeshAgent>().enabled = true;
			this.parashootEnemy.GetComponent<Enemy>().enabled = true;
			this.parashootEnemy.GetComponent<MoveToWardsPlayer>().enabled = true;
			this.parashootEnemy.GetComponent<enemyController>().enabled = true;
			this.parashootEnemy.GetComponent<Animator>().enabled = true;
			this.parashootEnemy.GetComponent<Animator>().SetInteger("Index", 1);
			base.enabled = false;
		}
	}
}
