/*
 * Tracks an enemy's health as the fill amount of a UI Image and reacts to two kinds of trigger
 * contact. A player hand deals a quarter of the bar while the shared player character reports a
 * kick or punch, then a one-second coroutine reopens the hit window. A "Fidget" object is flung
 * away along one of five random force and spin patterns, starts a shrink or grow pass on this
 * enemy and, after 0.65 seconds, resets the time scale to 1. When the bar is empty the component
 * removes itself and calls EnemyShoot.Die.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ShooterHealth : MonoBehaviour
{
    public GameObject HealthBar;
    public GameObject Target;
    public GameObject EnemyHitSound;
    public GameObject ZombieDead;
    public GameObject AlienDead;
    public GameObject PlayerDead;

    /// <summary>
    /// Hit window flag: cleared on a melee hit and set again by EnemyhealthDownFun one second
    /// later, so a swing touching the trigger several times counts once.
    /// </summary>
    private bool enemyHealth;

    public List<GameObject> sounds;
    public bool enemyScaleUp;

    /// <summary>
    /// Set in Start, so with several enemies it points at whichever started last; EnemyHealth plays
    /// its sound from that instance's list.
    /// </summary>
    public static ShooterHealth ShooterHealth_instance;

    void Start()
    {
        ShooterHealth_instance = this;
        enemyScaleUp = true;
        enemyHealth = true;
    }

    void OnTriggerEnter(Collider col)
    {
        if (enemyHealth && col.gameObject.tag == "PlayerHand")
        {
            if (MyThirdPersonCharacter.MyThirdPersonCharacter_instance.LagonKick || MyThirdPersonCharacter.MyThirdPersonCharacter_instance.LagonLeftPunch || MyThirdPersonCharacter.MyThirdPersonCharacter_instance.LagonRightPunch)
            {
                enemyHealth = false;

                StartCoroutine(EnemyhealthDownFun());
                EnemyHealth();

                if (transform.tag == "Allien")
                {
                    EnemyHitSound.GetComponent<AudioSource>().Play();
                }
                else if (transform.tag == "Zombie")
                {
                    EnemyHitSound.GetComponent<AudioSource>().Play();
                }
                else if (transform.tag == "Enemy")
                {
                    // Integer Random.Range excludes the upper bound, so this picks index 0 to 3
                    // and sounds needs at least four entries.
                    sounds[UnityEngine.Random.Range(0, 4)].GetComponent<AudioSource>().Play();
                }
            }
        }

        if (col.gameObject.tag == "Fidget")
        {
            col.gameObject.GetComponent<BoxCollider>().enabled = false;

            StartCoroutine(ScaleEffect(transform));
            StartCoroutine(timescale());

            col.gameObject.GetComponent<Rigidbody>().isKinematic = true;
            col.gameObject.GetComponent<Rigidbody>().useGravity = true;
            col.gameObject.GetComponent<Rigidbody>().isKinematic = false;

            // Picks 0 to 4 inclusive, one of the five launch patterns below, each mixing forward
            // and sideways force with its own spin cap and torque.
            int j = UnityEngine.Random.Range(0, 5);
            if (j == 0)
            {
                col.gameObject.GetComponent<Rigidbody>().AddForce(transform.forward * 19 - transform.right * 30);
                col.gameObject.GetComponent<Rigidbody>().maxAngularVelocity = 50;
                col.gameObject.GetComponent<Rigidbody>().AddTorque(Vector3.up * 900);
            }
            if (j == 1)
            {
                col.gameObject.GetComponent<Rigidbody>().AddForce(transform.forward * 15 - transform.right * 30);
                col.gameObject.GetComponent<Rigidbody>().maxAngularVelocity = 40;
                col.gameObject.GetComponent<Rigidbody>().AddTorque(Vector3.up * 500);
            }
            if (j == 2)
            {
                col.gameObject.GetComponent<Rigidbody>().AddForce(transform.forward * 43);
                col.gameObject.GetComponent<Rigidbody>().maxAngularVelocity = 50;
                col.gameObject.GetComponent<Rigidbody>().AddTorque(Vector3.up * 400);
            }
            if (j == 3)
            {
                col.gameObject.GetComponent<Rigidbody>().AddForce(transform.forward * 40 + transform.right * 30);
                col.gameObject.GetComponent<Rigidbody>().maxAngularVelocity = 60;
                col.gameObject.GetComponent<Rigidbody>().AddTorque(Vector3.up * 300);
            }

            if (j == 4)
            {
                col.gameObject.GetComponent<Rigidbody>().AddForce(transform.forward * 33 + transform.right * 30);
                col.gameObject.GetComponent<Rigidbody>().maxAngularVelocity = 700;
                col.gameObject.GetComponent<Rigidbody>().AddTorque(Vector3.up * 200);
            }

            GameObject.Find("FidgetAttackSound").GetComponent<AudioSource>().Play();
            Destroy(col.gameObject, 0.5f);
        }

    }

    /// <summary>
    /// Runs one pass per call: while enemyScaleUp is true it shrinks every axis by 0.05 each 0.05
    /// seconds until x drops below 0.15, otherwise it grows by the same step until x exceeds 0.45;
    /// reaching the limit flips the flag and ends the chain, so the next call goes the other way.
    /// </summary>
    IEnumerator ScaleEffect(Transform enemy)
    {
        yield return new WaitForSeconds(0.05f);
        if (enemyScaleUp)
        {
            if (enemy.localScale.x >= 0.15f)
            {
                enemy.localScale -= new Vector3(1f, 1f, 1f) * 0.05f;
                StartCoroutine(ScaleEffect(enemy));
            }
            else
            {
                enemyScaleUp = false;
            }
        }
        else
        {
            if (enemy.localScale.x <= 0.45f)
            {
                enemy.localScale += new Vector3(1f, 1f, 1f) * 0.05f;
                StartCoroutine(ScaleEffect(enemy));
            }
            else
            {
                enemyScaleUp = true;
            }
        }
    }

    /// <summary>
    /// WaitForSeconds counts scaled time, so a lowered Time.timeScale lengthens this wait.
    /// </summary>
    IEnumerator timescale()
    {
        yield return new WaitForSeconds(0.65f);
        if (HealthBar.GetComponent<Image>().fillAmount <= 0)
        {

            // Destroy takes effect at the end of the frame, so the time scale reset below still
            // runs.
            Destroy(this);
        }
        Time.timeScale = 1;
    }

    IEnumerator EnemyhealthDownFun()
    {
        yield return new WaitForSeconds(1f);
        enemyHealth = true;
    }

    /// <summary>
    /// Each call removes 0.25 of the bar; from a full bar of 1 the fourth hit gives exactly 0,
    /// since 0.25 is exact in floating point.
    /// </summary>
    public void EnemyHealth()
    {
        ShooterHealth_instance.sounds[UnityEngine.Random.Range(0, 4)].GetComponent<AudioSource>().Play();

        if (Vector3.Distance(gameObject.transform.position, Target.transform.position) < 5)
        {
            // The particle effect plays only when the enemy is within 5 units of Target.
            transform.gameObject.GetComponentInChildren<ParticleSystem>().Play();
        }

        HealthBar.GetComponent<Image>().fillAmount -= 0.25f;
        if (HealthBar.GetComponent<Image>().fillAmount <= 0)
        {
            // GetComponentsInChildren includes this object's own colliders, so disabling them
            // stops further triggers on the dead enemy.
            BoxCollider[] b = transform.gameObject.GetComponentsInChildren<BoxCollider>();

            foreach (BoxCollider col in b)
            {
                col.enabled = false;
            }

            if (transform.tag == "Enemy")
            {
                PlayerDead.GetComponent<AudioSource>().Play();
            }
            Destroy(this);
            // Still runs after Destroy because component removal is deferred to the end of the
            // frame.
            GetComponent<EnemyShoot>().Die();
        }
    }

    /// <summary>
    /// Heavier variant taking 0.5 per call, so a full bar empties in two calls; a surviving enemy
    /// gets the FidgetHit animator trigger instead.
    /// </summary>
    public void EnemyHealthFidget()
    {

        if (Vector3.Distance(gameObject.transform.position, Target.transform.position) < 5)
        {
            transform.gameObject.GetComponentInChildren<ParticleSystem>().Play();
        }

        HealthBar.GetComponent<Image>().fillAmount -= 0.5f;
        if (HealthBar.GetComponent<Image>().fillAmount <= 0)
        {
            Destroy(this);
            // Looked up by name, so a scene object called EnemyHitSound must exist.
            GameObject.Find("EnemyHitSound").GetComponent<AudioSource>().Play();
            GetComponent<EnemyShoot>().Die();
        }
        else
        {
            //Enemy hit
            transform.GetComponent<Animator>().SetTrigger("FidgetHit");
        }
    }

}
