/*
 * Handles hits on the lion enemy. A player hand touching the lion during a kick or punch lowers a
 * UI health bar by a quarter. A "Fidget" object touching it is flung away in one of five random
 * directions, and a coroutine starts that either shrinks or grows the lion. A hand hit is ignored
 * until one second after the previous counted one, via the enemyHealth gate. When the bar's fill
 * reaches zero the component removes itself and calls LionController.Die.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
public class LionDamage : MonoBehaviour
{
    /// <summary>
    /// Reassigned in every Start, so with several lions it points to whichever started last.
    /// </summary>
    public static LionDamage LionDamage_instance;
    public GameObject HealthBar;
    public GameObject Target;
    public GameObject EnemyHitSound;
    public GameObject PlayerDead;
    /// <summary>
    /// Direction for ScaleEffect: true shrinks and false grows, flipped at each end of the range.
    /// </summary>
    public bool lionScaleUp;
    public List<GameObject> sounds;
    public List<GameObject> Playersounds;
    int ScaleCount;
    /// <summary>
    /// Static and shared by every instance: set on a fidget hit and cleared 0.65 s later by
    /// timescale.
    /// </summary>
    public static bool TargetAchieved;
    bool enemyHealth;
    void Start()
    {
        lionScaleUp = true;
        enemyHealth = true;
        LionDamage_instance = this;
        ScaleCount = 0;
    }
    void OnTriggerEnter(Collider col)
    {
        if (enemyHealth)
        {
            if (col.gameObject.tag == "PlayerHand")
            {
                // Contact alone does nothing; the player character must be in one of its three
                // attack states.
                if (MyThirdPersonCharacter.MyThirdPersonCharacter_instance.LagonKick || MyThirdPersonCharacter.MyThirdPersonCharacter_instance.LagonLeftPunch || MyThirdPersonCharacter.MyThirdPersonCharacter_instance.LagonRightPunch)
                {
                    // Closed before damage so further hand contacts in the same attack are
                    // ignored; EnemyhealthDownFun reopens it after one second.
                    enemyHealth = false;
                    GameObject.Find("Lion hit").GetComponent<AudioSource>().Play();
                    StartCoroutine(EnemyhealthDownFun());
                    EnemyHealth();
                }
               
            }
            
        }

        if (col.gameObject.tag == "Fidget")
        {
            // Turned off so the same object cannot trigger again during the half second before it
            // is destroyed.
            col.gameObject.GetComponent<BoxCollider>().enabled = false;
            StartCoroutine(ScaleEffect(transform));
            StartCoroutine(timescale());
            TargetAchieved = true;
            col.gameObject.GetComponent<Rigidbody>().isKinematic = true;
            col.gameObject.GetComponent<Rigidbody>().useGravity = true;
            col.gameObject.GetComponent<Rigidbody>().isKinematic = false;
            // The integer overload excludes the maximum, so ran is 0 to 4 and exactly one branch
            // runs. Forces use the lion's axes; for example, branch 3 pushes 40 forward and 30 to
            // the right.
            int ran = Random.Range(0, 5);
            
                if (ran == 0)
                {
                    col.gameObject.GetComponent<Rigidbody>().AddForce(transform.forward * 19 - transform.right * 30);
                    col.gameObject.GetComponent<Rigidbody>().maxAngularVelocity = 50;
                    col.gameObject.GetComponent<Rigidbody>().AddTorque(Vector3.up* 900);
                }
                if (ran == 1)
                {

                    col.gameObject.GetComponent<Rigidbody>().AddForce(transform.forward * 15 - transform.right * 30);
                    col.gameObject.GetComponent<Rigidbody>().maxAngularVelocity = 40;
                    col.gameObject.GetComponent<Rigidbody>().AddTorque(Vector3.up * 500);
                }
                if (ran == 2)
                {

                    col.gameObject.GetComponent<Rigidbody>().AddForce(transform.forward * 43);
                    col.gameObject.GetComponent<Rigidbody>().maxAngularVelocity = 50;
                    col.gameObject.GetComponent<Rigidbody>().AddTorque(Vector3.up * 400);
                }
                if (ran == 3)
                { 
                    col.gameObject.GetComponent<Rigidbody>().AddForce(transform.forward * 40 + transform.right * 30);
                    col.gameObject.GetComponent<Rigidbody>().maxAngularVelocity = 60;
                    col.gameObject.GetComponent<Rigidbody>().AddTorque(Vector3.up * 300);
                }
                if (ran == 4)
                {
                    col.gameObject.GetComponent<Rigidbody>().AddForce(transform.forward * 33 + transform.right * 30);
                    col.gameObject.GetComponent<Rigidbody>().maxAngularVelocity = 700;
                    col.gameObject.GetComponent<Rigidbody>().AddTorque(Vector3.up * 200);
                }

            


            GameObject.Find("Lion hit").GetComponent<AudioSource>().Play();
            Destroy(col.gameObject, 0.5f);
           
        }
    }
    /// <summary>
    /// Steps the scale by 0.05 every 0.05 s by restarting itself. From scale 1.0 it shrinks through
    /// 0.95, 0.90 and so on to about 0.40, then flips lionScaleUp and stops without restarting. The
    /// next fidget hit therefore grows the lion back until it passes 1.5, so hits alternate between
    /// shrinking and growing.
    /// </summary>
    IEnumerator ScaleEffect(Transform enemy)
    {
        yield return new WaitForSeconds(0.05f);
        if (lionScaleUp)
        {
            if (enemy.localScale.x >= 0.42f)
            {
                enemy.localScale -= new Vector3(1, 1, 1) * 0.05f;
                StartCoroutine(ScaleEffect(enemy));
            }
            else
            {
                lionScaleUp = false;
                // The slower speed and shorter distance apply only while HulkDamage.PlayerScaleUp
                // is false. The grow end always restores 3.5 and 0.8.
                if (!HulkDamage.PlayerScaleUp)
                {
                    transform.GetComponent<UnityEngine.AI.NavMeshAgent>().speed = 1;
                    gameObject.GetComponent<LionController>().distanceFromEnemy = 0.3f;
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
                    lionScaleUp = true;
                gameObject.GetComponent<LionController>().distanceFromEnemy = 0.8f;
                transform.GetComponent<UnityEngine.AI.NavMeshAgent>().speed = 3.5f;
                
                }
        }

    }
    /// <summary>
    /// Destroy(this) removes only this component, and the removal is deferred, so timeScale and
    /// TargetAchieved are still reset.
    /// </summary>
    IEnumerator timescale()
    {
        yield return new WaitForSeconds(0.65f);
        if (HealthBar.GetComponent<Image>().fillAmount <= 0)
        {
            Destroy(this);
        }
        Time.timeScale = 1f;
        TargetAchieved = false;
    }
    IEnumerator EnemyhealthDownFun()
    {
        yield return new WaitForSeconds(1f);
        enemyHealth = true;
    }

    /// <summary>
    /// Removes 0.25 of fill per hit; fillAmount is clamped to 0..1, so four hits empty a full bar.
    /// The particle effect plays only within 5 units of Target.
    /// </summary>
    public void EnemyHealth()
    {
        if (Vector3.Distance(gameObject.transform.position, Target.transform.position) < 5)
        {
            transform.gameObject.GetComponentInChildren<ParticleSystem>().Play();
        }
        HealthBar.GetComponent<Image>().fillAmount -= 0.25f;
        if (HealthBar.GetComponent<Image>().fillAmount <= 0f)
        {
            // GetComponentsInChildren also returns colliders on this object itself. Disabling them
            // stops further triggers while Die runs.
            BoxCollider[] all = transform.gameObject.GetComponentsInChildren<BoxCollider>();
            foreach(BoxCollider b in all)
            {
                b.enabled = false;
            }
            // Destruction is deferred to the end of the frame, so the Die call below still runs.
            Destroy(this);
            GetComponent<LionController>().Die();
        }
        else
        { 
            gameObject.GetComponent<LionController>().anim.SetTrigger("Hit3");
        }

    }
    /// <summary>
    /// Clears the HitEnemy animator flag half a second after it starts.
    /// </summary>
    IEnumerator StopHitme()
    {
        yield return new WaitForSeconds(0.5f);
        gameObject.GetComponent<LionController>().anim.SetBool("HitEnemy", false);

    }
    /// <summary>
    /// Removes 0.4 of fill per call, so a full bar empties on the third (1.0, 0.6, 0.2, then
    /// clamped to 0). On death it also plays the "Lion dead" sound. Otherwise it triggers
    /// "FidgetHit" on this object's own Animator rather than LionController.anim.
    /// </summary>
    public void EnemyHealthFidget()
    {
        if (Vector3.Distance(gameObject.transform.position, Target.transform.position) < 5)
        {
            transform.gameObject.GetComponentInChildren<ParticleSystem>().Play();
        }

        HealthBar.GetComponent<Image>().fillAmount -= 0.4f;
        if (HealthBar.GetComponent<Image>().fillAmount <= 0f)
        {
            Destroy(this);
            GetComponent<LionController>().Die();
            GameObject.Find("Lion dead").GetComponent<AudioSource>().Play();
        }
        else
        {
            transform.GetComponent<Animator>().SetTrigger("FidgetHit");
        }

    }
}
