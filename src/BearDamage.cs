/*
 * Applies damage and size effects to the bear when trigger colliders touch it. A PlayerHand hit
 * counts only while one of the player's attack flags is set, costs 0.25 health, then blocks
 * further hand hits for one second. A Fidget hit flings the Fidget away with one of five random
 * forces and destroys it after half a second. It also starts ScaleEffect, which shrinks or grows
 * the bear, and timescale, which resets Time.timeScale and TargetAchieved after 0.65 seconds.
 * bearScaleUp is shared with BearController, which reads it to pick speed and range.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.AI;


public class BearDamage : MonoBehaviour
{
    /// <summary>
    /// Start assigns this, so with several bears it holds whichever started last.
    /// </summary>
    public static BearDamage BearDamage_instance;
    public GameObject HealthBar;
    public GameObject Target;

    public GameObject EnemyHitSound;
    public GameObject PlayerDead;

    public bool bearScaleUp;
    public List<GameObject> sounds;
    public List<GameObject> Playersounds;

    int ScaleCount;
    public static bool TargetAchieved;

    /// <summary>
    /// Acts as a hit cooldown: it is false from a counted hand hit until EnemyhealthDownFun sets it
    /// true one second later.
    /// </summary>
    bool enemyHealth;
    // Use this for initialization
    void Start()
    {
        bearScaleUp = true;
        enemyHealth = true;
        BearDamage_instance = this;

        ScaleCount = 0;
    }

    void OnTriggerEnter(Collider col)
    {
        if (enemyHealth)
        {
            if (col.gameObject.tag == "PlayerHand")
            {
                if ((MyThirdPersonCharacter.MyThirdPersonCharacter_instance.LagonKick || MyThirdPersonCharacter.MyThirdPersonCharacter_instance.LagonLeftPunch || MyThirdPersonCharacter.MyThirdPersonCharacter_instance.LagonRightPunch))
                {
                    enemyHealth = false;
                    GameObject.Find("Bear hit").GetComponent<AudioSource>().Play();
                    StartCoroutine(EnemyhealthDownFun());
                    EnemyHealth();
                }
            }
        }
        if (col.gameObject.tag == "Fidget")
        {
            col.gameObject.GetComponent<BoxCollider>().enabled = false;
            // Each Fidget hit starts a new ScaleEffect chain, whose direction depends on
            // bearScaleUp.
            StartCoroutine(ScaleEffect(transform));
            StartCoroutine(timescale());
            TargetAchieved = true;

            // The body ends up non-kinematic with gravity on, so the force and torque below act on
            // it.
            col.gameObject.GetComponent<Rigidbody>().isKinematic = true;
            col.gameObject.GetComponent<Rigidbody>().useGravity = true;

            col.gameObject.GetComponent<Rigidbody>().isKinematic = false;
            // Integer Random.Range(0, 5) picks one of cases 0 to 4. Forces use the bear's local
            // forward and right axes, so they throw the Fidget relative to the bear's facing.
            int rand = Random.Range(0, 5);

            if (rand == 0)
            {
                col.gameObject.GetComponent<Rigidbody>().AddForce((transform.forward * 19) - (transform.right * 30));
                col.gameObject.GetComponent<Rigidbody>().maxAngularVelocity = 50;
                col.gameObject.GetComponent<Rigidbody>().AddTorque(Vector3.up * 900);
            }
            if (rand == 1)
            {
                col.gameObject.GetComponent<Rigidbody>().AddForce((transform.forward * 15) - (transform.right * 30));
                col.gameObject.GetComponent<Rigidbody>().maxAngularVelocity = 40;
                col.gameObject.GetComponent<Rigidbody>().AddTorque(Vector3.up * 500);
            }
            if (rand == 2)
            {
                col.gameObject.GetComponent<Rigidbody>().AddForce((transform.forward * 43));
                col.gameObject.GetComponent<Rigidbody>().maxAngularVelocity = 50;
                col.gameObject.GetComponent<Rigidbody>().AddTorque(Vector3.up * 400);
            }
            if (rand == 3)
            {
                col.gameObject.GetComponent<Rigidbody>().AddForce((transform.forward * 40) + (transform.right * 30));
                col.gameObject.GetComponent<Rigidbody>().maxAngularVelocity = 60;
                col.gameObject.GetComponent<Rigidbody>().AddTorque(Vector3.up * 300);
            }
            if (rand == 4)
            {
                col.gameObject.GetComponent<Rigidbody>().AddForce((transform.forward * 33) + (transform.right * 30));
                col.gameObject.GetComponent<Rigidbody>().maxAngularVelocity = 700;
                col.gameObject.GetComponent<Rigidbody>().AddTorque(Vector3.up * 200);
            }

            GameObject.Find("Bear hit").GetComponent<AudioSource>().Play();


            Destroy(col.gameObject, 0.5f);

        }
    }

    /// <summary>
    /// Changes the scale by 0.05 per axis every 0.05 seconds, restarting itself until a bound is
    /// hit, and then flips bearScaleUp. Starting from 1.0, about twelve steps reach 0.40, below
    /// 0.42, which ends the shrink. Growing continues until x exceeds 1.5. BearController.Update
    /// rewrites the speed and range set here each frame while this component exists.
    /// </summary>
    IEnumerator ScaleEffect(Transform enemy)
    {

        yield return new WaitForSeconds(.05f);
        if (bearScaleUp)
        {
            if (enemy.localScale.x >= .42f)
            {
                enemy.localScale -= new Vector3(1, 1, 1) * 0.05f;
                StartCoroutine(ScaleEffect(enemy));
            }
            else
            {
                bearScaleUp = false;
                if (!HulkDamage.PlayerScaleUp)
                {
                    transform.GetComponent<NavMeshAgent>().speed = 1;
                    gameObject.GetComponent<BearController>().distanceFromEnemy = 0.3f;
                }

            }

        }
        else
        {
            if (enemy.localScale.x <= 1.5f)
            {

                enemy.localScale += new Vector3(1, 1, 1) * 0.05f;
                StartCoroutine(ScaleEffect(enemy));
            }
            else
            {
                bearScaleUp = true;
                gameObject.GetComponent<BearController>().distanceFromEnemy = 0.8f;
                transform.GetComponent<NavMeshAgent>().speed = 3.5f;
            }
        }
    }
    IEnumerator timescale()
    {

        // Destroy(this) takes effect at the end of the frame, so the reset lines below still run
        // in this step.
        yield return new WaitForSeconds(.65f);
        if (HealthBar.GetComponent<Image>().fillAmount <= 0)
        {
            Destroy(this);
        }
       
        Time.timeScale = 1;

        TargetAchieved = false;
    }

    IEnumerator EnemyhealthDownFun()
    {
        yield return new WaitForSeconds(1f);
        enemyHealth = true;
    }
    /// <summary>
    /// Shows particles only when Target is within 5 units. Each call removes 0.25, so a full bar
    /// empties on the fourth hit: 1, 0.75, 0.5, 0.25, 0.
    /// </summary>
    public void EnemyHealth()
    {
        if (Vector3.Distance(gameObject.transform.position, Target.transform.position) < 5)
        {
            transform.gameObject.GetComponentInChildren<ParticleSystem>().Play();
        }

        HealthBar.GetComponent<Image>().fillAmount -= 0.25f;
        if (HealthBar.GetComponent<Image>().fillAmount <= 0)
        {
            // Child box colliders are disabled so a dying bear takes no further trigger hits.
            BoxCollider[] children = transform.gameObject.GetComponentsInChildren<BoxCollider>();
            foreach (BoxCollider child in children)
                child.enabled = false;

            Destroy(this);
            GetComponent<BearController>().Die();




        }
        else
        {
            gameObject.GetComponent<BearController>().anim.SetTrigger("Hit3");
        }


    }

    /// <summary>
    /// Clears the HitEnemy animator flag half a second after it starts.
    /// </summary>
    IEnumerator StopHitme()
    {
        yield return new WaitForSeconds(.5f);
        gameObject.GetComponent<BearController>().anim.SetBool("HitEnemy", false);

    }

    /// <summary>
    /// Each call removes 0.4, so a full bar empties on the third call: 1, 0.6, 0.2, then 0.
    /// </summary>
    public void EnemyHealthFidget()
    {
        if (Vector3.Distance(gameObject.transform.position, Target.transform.position) < 5)
        {
            transform.gameObject.GetComponentInChildren<ParticleSystem>().Play();
        }
        HealthBar.GetComponent<Image>().fillAmount -= 0.4f;
        if (HealthBar.GetComponent<Image>().fillAmount <= 0)
        {
            GameObject.Find("Bear dead").GetComponent<AudioSource>().Play();

            Destroy(this);
            GetComponent<BearController>().Die();




        }
        else
        {
            transform.GetComponent<Animator>().SetTrigger("FidgetHit");
        }

    }




}
