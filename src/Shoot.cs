/*
 * Makes its object face the Player every frame and, once FireGun is called, fires Bullet
 * rigidbodies along its forward axis in a repeating loop. Each shot sets the enemy Animator's
 * AnimIndex to 2, and two seconds later it is set to 3 with a 0.1 s particle burst.
 */
using UnityEngine;
using System.Collections;

public class Shoot : MonoBehaviour {

	public Rigidbody Bullet;
	public float speed = 100f;
	public Transform target;
	 public ParticleEmitter particle;

    public static Shoot myInstance;
 
	public static Shoot Instance {
		get {
			if (myInstance == null) {
				myInstance =FindObjectOfType(typeof(Shoot)) as Shoot;
			}
			return myInstance;
		}
	}
	
    IEnumerator WaitBeforeFire(int sec) {     
		yield return new WaitForSeconds(sec);	
		FireBullet();
		// Restarts itself by name with 3, 4 or 5 seconds, because integer Range excludes its max,
		// so firing never stops on its own. FireGun's Range(1,2) likewise always gives 1.
		StartCoroutine("WaitBeforeFire",Random.Range(3,6)); 
	}

	IEnumerator WaitBeforeChangeState(int sec) {     
		yield return new WaitForSeconds(sec);	
		ChangeState();
	}

	void ChangeState(){
		Controller.Instance.enemy.GetComponent<Animator>().SetInteger("AnimIndex", 3);
		 	particle.emit = true;
			Invoke ("emitFalse", 0.1f);
			Debug.Log ("/////////index is 3////////");
	}

	// Use this for initialization
	void Start () {
	particle = particle.GetComponent<ParticleEmitter>();
				target = GameObject.FindGameObjectWithTag("Player").transform;	
	}
	
	// Update is called once per frame
	void Update () {
	transform.LookAt (target);
	}

	public void FireGun(){
		StartCoroutine("WaitBeforeFire",Random.Range(1,2)); 
	}

	void emitFalse(){
		particle.emit = false;	
	}

	public void FireBullet(){
		Controller.Instance.enemy.GetComponent<Animator>().SetInteger("AnimIndex", 2);
		 Debug.Log("Enemy Fired");
		 Rigidbody instantiatedProjectile = Instantiate (Bullet, transform.position, transform.rotation)
			as Rigidbody;
		instantiatedProjectile.velocity = transform.TransformDirection (new Vector3(0,0,speed));
		StartCoroutine("WaitBeforeChangeState",2); 
		}
}
