/*
 * Drives an enemy animal toward Target with a NavMeshAgent and picks its Animator state from the
 * distance to Target. Each frame Update first sets stopping distance, speed and attack range from
 * the scale flags of AnimalDamage and HulkDamage. It then chases inside an 8-unit radius, attacks
 * with a random punch or kick inside the attack range, and shuts the agent down once the health
 * bar image is empty. Die is the exit path: it plays the death animation, removes the object after
 * five seconds and reports the kill to GamePlay.
 */
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;

public class AnimalController : MonoBehaviour
{
    public GameObject Target;

    private float distance;

    public NavMeshAgent navAgent;
    public Animator anim;

    public GameObject HealthBar;
    bool ReachedOnce;


    Vector3 PrevPos;

    int attack;
    public bool hitenemy;
    /// <summary>
    /// Attack range. Update replaces this value every frame while an AnimalDamage component is
    /// attached, so the default only holds without one.
    /// </summary>
    public float distanceFromEnemy = 2.8f;


    void Start()
    {
    }

    void Update()
    {
        if (gameObject.GetComponent<AnimalDamage>())
        {



            // Either scale flag picks the wider range and the faster agent. With both flags false,
            // the animal closes in to half a unit at speed 2.5.
            if (HulkDamage.PlayerScaleUp || gameObject.GetComponent<AnimalDamage>().AnimalScaleUp)
            {
                gameObject.GetComponent<NavMeshAgent>().stoppingDistance = 1.5f;
                gameObject.GetComponent<NavMeshAgent>().speed = 4f;
                distanceFromEnemy = 1.8f;
            }
            else
            {
                gameObject.GetComponent<NavMeshAgent>().stoppingDistance = 0.4f;
                gameObject.GetComponent<NavMeshAgent>().speed = 2.5f;
                distanceFromEnemy = 0.5f;
            }

        }



        if (Vector3.Distance(gameObject.transform.position, Target.transform.position) > distanceFromEnemy && Vector3.Distance(gameObject.transform.position, Target.transform.position) < 8)
        {
            Vector3 targetPosition = new Vector3(Target.transform.position.x, transform.position.y, Target.transform.position.z);
            // && binds tighter than ||, so this chases when Target's x scale is at least 0.7, or
            // when it is smaller and this animal's x scale is under 1.5; a small Target facing a
            // large animal falls to the else branch.
            if (Target.transform.localScale.x >= 0.7f || Target.transform.localScale.x < 0.7f && transform.localScale.x < 1.5f)
            {





                transform.LookAt(targetPosition);
                anim.SetBool("Run", true);
                anim.SetBool("Fight", false);
                anim.SetBool("Kick", false);

                if (GetComponent<AnimalDamage>())
                {


                    // The agent is switched back on only while health remains, so chasing does not
                    // restart a dead animal's movement.
                    if (GetComponent<AnimalDamage>().HealthBar.GetComponent<Image>().fillAmount > 0.0f)
                    {
                        GetComponent<NavMeshAgent>().enabled = true;

                    }
                }




            }
            else
            {

                if (Target.transform.localScale.x < 0.7f)
                {
                    if (transform.localScale.x >= 1.4f)
                    {
                        GetComponent<NavMeshAgent>().enabled = false;

                    }
                }


            }

        }

        // A distance exactly equal to the range matches neither branch, so the animal neither
        // chases nor attacks, and the else below clears the attack flags.
        if (Vector3.Distance(gameObject.transform.position, Target.transform.position) < distanceFromEnemy)
        {





            Vector3 targetPosition = new Vector3(Target.transform.position.x, transform.position.y, Target.transform.position.z);
            transform.LookAt(targetPosition);

            // The integer overload excludes the upper bound, so attack is 0 (Fight) or 1 (Kick),
            // rolled again every frame while in range.
            attack = Random.Range(0, 2);

            if (anim)
            {
                anim.SetBool("Run", false);

            }

            if (attack == 0)
            {
                if (anim)
                {

                    anim.SetBool("Fight", true);
                    anim.SetBool("Kick", false);
                }
            }

            if (attack == 1)
            {
                if (anim)
                {

                    anim.SetBool("Kick", true);
                    anim.SetBool("Fight", false);
                }

            }



        }
        else
        {
            if (anim)
            {

                anim.SetBool("Fight", false);
                anim.SetBool("Kick", false);
            }
        }

        // This runs after the chase code, so in the same frame a dead animal's agent is disabled
        // before SetDestination below is reached.
        if (HealthBar.GetComponent<Image>().fillAmount <= 0.0f)
        {
            anim.SetBool("Run", false);
            anim.SetBool("Fight", false);



            GetComponent<NavMeshAgent>().enabled = false;



        }
        if (navAgent)
        {
            if (navAgent.enabled)
            {

                // The destination is refreshed every frame, so the agent follows a moving Target.
                navAgent.SetDestination(Target.transform.position);
                print("hello mrr");
            }


        }
    }//update


    public void Die()
    {
        if (anim)
        {
            print("Dead");
            anim.SetTrigger("Dead");
            anim.SetBool("Run", false);
            anim.SetBool("Fight", false);

        }
        // Destroy is delayed five seconds, leaving time for the Dead animation to play.
        GetComponent<NavMeshAgent>().enabled = false;
        Destroy(gameObject, 5);
        // The static counter is increased before EnemyCheck is called, so the check sees this
        // kill.
        GamePlay.enemycount = GamePlay.enemycount + 1;
        GameObject.FindWithTag("GamePlay").GetComponent<GamePlay>().EnemyCheck();



    }







}
