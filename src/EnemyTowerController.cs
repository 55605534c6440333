/*
 * Aims a tower at the Player every frame and fires on a random timer: each shot sets "Tower" to 1,
 * flashes the emitter for 0.1 seconds, launches a bullet forward, and resets "Tower" to 0 three
 * seconds later. Particle hits pass fixed damage to the DamageManager.
 */
using UnityEngine;
using System.Collections;

public class EnemyTowerController : MonoBehaviour
{
    public Transform targetForLookAt;

    private Animator _Enemy;
    public Rigidbody Bullet;
    public Transform spawnerBullet;
    public DamageManager damageManage;
    public ParticleEmitter particle;

    private int min_FR;
    private int max_FR;

    public float offset;
    public float speed = 100;

    // Use this for initialization
    void Start ()
    {
        particle = particle.GetComponent<ParticleEmitter>();
	
	    _Enemy = gameObject.GetComponent<Animator>();

        targetForLookAt = GameObject.FindGameObjectWithTag("Player").transform;

        // The first shot comes 3 to 7 seconds after start, since integer Random.Range excludes 8.
        StartCoroutine("Interval", Random.Range(3, 8));

        if (damageManage == null)
        {
            damageManage = gameObject.GetComponent<DamageManager>();
        }

        // The level index is shifted down by one, so level 1 reads entry 0 of the per-level
        // fire-rate data.
        min_FR = GameData.Instance.Get_minimum_fireRate_Accordingtolevel(MenuUIManager.levelindex-1);

        max_FR = GameData.Instance.Get_Maximum_fireRate_AccordingtoLevel(MenuUIManager.levelindex-1);
    }

    IEnumerator Interval(int sec)
    {
        yield return new WaitForSeconds(sec);

        fire();

        // Later shots repeat every 5 to 9 seconds with no end condition.
        StartCoroutine("Interval", Random.Range(5, 10));
    }

    IEnumerator Wait(int sec)
    {
        yield return new WaitForSeconds(sec);

        _Enemy.SetInteger("Tower", 0);
    }

    void EmitFalse()
    {
        particle.emit = false;
    } 

    void fire()
    {
        _Enemy.SetInteger("Tower", 1);

        particle.emit = true;
        Invoke("EmitFalse", 0.1f);

        Rigidbody obj = Instantiate(Bullet, spawnerBullet.transform.position, transform.rotation) as Rigidbody;
        obj.velocity = transform.TransformDirection(new Vector3(0, 0, speed));

        StartCoroutine("Wait", 3);
    }
	
    // Update is called once per frame
    void Update ()
    {
        transform.LookAt(targetForLookAt);
    }

    void OnParticleCollision(GameObject other)
    {
        // Every particle hit applies the same 100 damage, direction and force to part 0, whatever
        // the particle's source.
        int damageAmount = 100;
        Vector3 direction = new Vector3(-150,-60,900);
        float force = 20.65f;
        int partIndex = 0;

        damageManage.ApplyDamage(damageAmount, direction, force, partIndex);
    }


}
