/*
 * Makes an enemy approach and then shoot in a loop. Update measures the distance to the
 * MoveToWardsPlayer target, and once it is within enemy_Min, it disables that mover and starts
 * firing. Each shot sets Animator Index 2, waits 2 s, spawns a bullet moving along the enemy's
 * facing, flashes the particles for 0.1 s and sets Index 3 after 3 s. The fire coroutine
 * reschedules itself with a delay drawn from the level's fire-rate range.
 */
using System;
using System.Collections;
using UnityEngine;

public class enemyController : MonoBehaviour
{
	private Vector3 currentposition;

	private float distance;

	public GameObject enemy;

	public Vector3 moveDirection;

	[HideInInspector]
	public bool readytoFire;

	public bool shoot;

	public Shoot ShootScript;

	public bool isAgile;

	public float Slip = 10f;

	public string state;

	public int enemy_Min = 1;

	public float speed = 100f;

	public Rigidbody Bullet;

	public Transform SpawnerBullet;

	public ParticleEmitter particle;

	public static enemyController myInstance;

	private int min_FR;

	private int max_FR;

	public static enemyController Instance
	{
		get
		{
			if (myInstance == null)
			{
				myInstance = FindObjectOfType(typeof(enemyController)) as enemyController;
			}
			return myInstance;
		}
	}

	private void Awake()
	{
		enemy = base.gameObject;
	}

	private void Start()
	{
		particle = particle.GetComponent<ParticleEmitter>();
		enemy.GetComponent<Animator>().enabled = true;
		enemy.GetComponent<Animator>().SetInteger("Index", 1);
		// Fire-rate bounds for the current level, with level 1 reading entry 0.
		this.min_FR = GameData.Instance.Get_minimum_fireRate_Accordingtolevel(MenuUIManager.levelindex-1);
		this.max_FR = GameData.Instance.Get_Maximum_fireRate_AccordingtoLevel(MenuUIManager.levelindex-1);
	}

	private void Update()
	{
		currentposition = base.transform.position;
		distance = Vector3.Distance(currentposition, enemy.GetComponent<MoveToWardsPlayer>().Target.position);
		// The shoot flag makes this trigger once, so only one firing loop starts.
		if (distance <= enemy_Min && !shoot)
		{
			shoot = true;
			Debug.Log("FireGun");
			enemy.GetComponent<MoveToWardsPlayer>().enabled = false;
			this.GunFire();
		}
	}

	private void GunFire()
	{
		base.StartCoroutine("WaitBeforeFireGun", 1);
	}

	private IEnumerator WaitBeforeFireGun(int sec)
	{
		yield return new WaitForSeconds(sec);
		this.ShootBullet();
		// Integer Random.Range excludes max_FR, so bounds of 8 and 12 give 8 to 11, and after
		// minus 6 the next shot comes 2 to 5 s later.
		base.StartCoroutine("WaitBeforeFireGun", UnityEngine.Random.Range(this.min_FR, this.max_FR)-6);
	}

	private IEnumerator WaitBeforeChangeAnimState(int sec)
	{
		yield return new WaitForSeconds(sec);
		Rigidbody instantiatedBullet = UnityEngine.Object.Instantiate(this.Bullet, this.SpawnerBullet.transform.position, base.transform.rotation) as Rigidbody;
		instantiatedBullet.velocity = base.transform.TransformDirection(new Vector3(0f, 0f, this.speed));
		this.particle.emit = true;
		base.Invoke("falseEmit", 0.1f);
		base.Invoke("wait", 3f);
	}

	private void wait()
	{
		enemy.GetComponent<Animator>().SetInteger("Index", 3);
	}

	private void falseEmit()
	{
		particle.emit = false;
	}

	private void ShootBullet()
	{
		enemy.GetComponent<Animator>().SetInteger("Index", 2);
		base.StartCoroutine("WaitBeforeChangeAnimState", 2);
	}
}
