/*
 * Drives an enemy that faces the Player and, once within one unit of the tracked target, starts a
 * repeating fire loop: each shot plays animation state 2 and launches a bullet forward, and two
 * seconds later state 3 plays with a brief particle flash.
 */
using UnityEngine;
using System.Collections;

public class Controller : MonoBehaviour
{
    private int enemy_Min = 1;
    private Vector3 currentposition;
    private float distance;
    public float Slip =10f;
    public GameObject enemy;
    public float speed = 100f;
    public Vector3 moveDirection;
    [HideInInspector]
    public bool readytoFire;
    public bool shoot;
    public Rigidbody Bullet;
    public Transform target;
    public ParticleEmitter particle;
    public Transform SpawnBullet;
    public static Controller myInstance;
 

    public static Controller Instance
    {
        get
        {
            if (myInstance == null)
            {
                myInstance = FindObjectOfType(typeof(Controller)) as Controller;
            }
            return myInstance;
        }
    }

  


    IEnumerator WaitBeforeFire(int sec)
    {
        yield return new WaitForSeconds(sec);
        FireBullet();
        // Integer Random.Range excludes its upper bound, so the next shot comes 3, 4 or 5 seconds
        // later, and the loop has no end condition.
        StartCoroutine("WaitBeforeFire", Random.Range(3, 6));
    }

    IEnumerator WaitBeforeChangeState(int sec)
    {
        yield return new WaitForSeconds(sec);
        ChangeState();
    }

    void ChangeState()
    {
        enemy.GetComponent<Animator>().SetInteger("AnimIndex", 3);
        particle.emit = true;
        // The emitter is turned off after 0.1 seconds, which keeps the flash short.
        Invoke("emitFalse", 0.1f);

        Debug.Log("/////////index is 3////////");
    }
    void Awake()
    {
        enemy = gameObject;
    }


    // Use this for initialization
    void Start()
    {
        particle = particle.GetComponent<ParticleEmitter>();
        target = GameObject.FindGameObjectWithTag("Player").transform;
    }

    // Update is called once per frame
    void Update()
    {
        transform.LookAt(target);

        currentposition = transform.position;

        distance = Vector3.Distance(currentposition, MoveToWardsPlayer.Instance.Target.position);

        // The shoot flag makes this fire only once; after that the loop runs by itself whatever
        // the distance.
        if (distance <= enemy_Min && !shoot)
        {
            shoot = true;
            FireGun();
        }

    }

    public void FireGun()
    {
        // Random.Range(1, 2) on integers is always 1, so the first shot comes after one second.
        StartCoroutine("WaitBeforeFire", Random.Range(1, 2));
        Shoot.Instance.FireGun();
    }

    void emitFalse()
    {
        particle.emit = false;
    }

    public void FireBullet()
    {
        enemy.GetComponent<Animator>().SetInteger("AnimIndex", 2);
        Rigidbody obj = Instantiate(Bullet, SpawnBullet.transform.position, transform.rotation) as Rigidbody;
        // TransformDirection turns the local forward speed into world space, so the bullet flies
        // where the enemy faces.
        obj.velocity = transform.TransformDirection(new Vector3(0, 0, speed));
        StartCoroutine("WaitBeforeChangeState", 2);
    }
}
