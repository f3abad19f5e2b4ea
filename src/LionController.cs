/*
 * Drives one chasing enemy toward Target once per frame. Update sets the stopping distance, speed
 * and attack range from the player's and its own LionDamage scale flags, and runs toward the
 * target when it is farther than the attack range but under 8 units. Inside the range it looks at
 * the target and randomly picks a punch or a kick each frame. Die plays the death animation,
 * schedules destruction and reports to the GamePlay object.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.AI;
using DG.Tweening;

public class LionController : MonoBehaviour
{

    public GameObject Target;
    public NavMeshAgent navAgent;
    public Animator anim;
    bool ReachedOnce;
    Vector3 PrevPos;


    //.........................Variable...................//

    public float distanceFromEnemy = 2.8f;

    int attack;
    public GameObject HealthBar;
    public bool hitenemy;
    float distance;
    //.............................................. Function .............................................//

    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        if (gameObject.GetComponent<LionDamage>())
        {
            // Small settings apply only when the player has finished shrinking and the LionDamage
            // flag is also false. Otherwise the larger chase and attack distances are used.
            if (!HulkDamage.PlayerScaleUp && !gameObject.GetComponent<LionDamage>().lionScaleUp)
            {
                gameObject.GetComponent<NavMeshAgent>().stoppingDistance = .4f;
                gameObject.GetComponent<NavMeshAgent>().speed = 2f;
                distanceFromEnemy = 0.5f;
         
            }
            else
            {
                gameObject.GetComponent<NavMeshAgent>().stoppingDistance = 1.5f;
                gameObject.GetComponent<NavMeshAgent>().speed = 3.5f;
                distanceFromEnemy = 1.8f;
            }
        }
        // A target exactly at distanceFromEnemy matches neither this band nor the attack check
        // below, so the else branch just clears Fight and Kick.
        if (Vector3.Distance(gameObject.transform.position, Target.transform.position) > distanceFromEnemy && Vector3.Distance(gameObject.transform.position, Target.transform.position) < 8f)
        {
            Vector3 targetPosition = new Vector3 (Target.transform.position.x, transform.position.y, Target.transform.position.z);
            // The && binds tighter than the ||. The chase runs for a target of scale 0.7 or more,
            // or for a smaller target when this enemy is under 1.5. For example, a target at 0.15
            // and an enemy at 1.6 go to the else branch and the agent is disabled.
            if (Target.transform.localScale.x >= 0.7f || Target.transform.localScale.x < 0.7f && transform.localScale.x < 1.5f)
            {
                transform.LookAt(targetPosition);

                anim.SetBool("Run", true);
                anim.SetBool("Fight", false);
                anim.SetBool("Kick", false);
                if (gameObject.GetComponent<LionDamage>())
                {
                    if (gameObject.GetComponent<LionDamage>().HealthBar.GetComponent<Image>().fillAmount > 0)
                    {
                        GetComponent<NavMeshAgent>().enabled = true;
                    }
                        
                }
            }
            else if (Target.transform.localScale.x < 0.7f)
            {
                if (transform.localScale.x >= 1.4f)
                {
                    GetComponent<NavMeshAgent>().enabled = false;
                }
            }
        }
            if (Vector3.Distance(gameObject.transform.position, Target.transform.position) < distanceFromEnemy)
        {
            Vector3 targetPosition = new Vector3(Target.transform.position.x, transform.position.y, Target.transform.position.z);
            transform.LookAt(targetPosition);

            // Int Range excludes 2, so attack is 0 for Fight or 1 for Kick, chosen again each
            // frame.
            attack = Random.Range(0, 2);
            if (anim)
            {
                anim.SetBool("Run", false);
            }

            if (attack == 0 && anim)
            {
                anim.SetBool("Fight", true);
                anim.SetBool("Kick", false);
            }

            if (attack == 1 && anim)
            {
                anim.SetBool("Kick", true);
                anim.SetBool("Fight", false);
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



        // Once health is empty, the agent is disabled, and the SetDestination call below is
        // skipped if navAgent is this same component.
        if (HealthBar.GetComponent<Image>().fillAmount <= 0)
        {
            anim.SetBool("Run", false);
            anim.SetBool("Fight", false);
            this.GetComponent<NavMeshAgent>().enabled = false;
        }
            if (navAgent && navAgent.enabled) 
            { 
                navAgent.SetDestination(Target.transform.position);
                print("hello mrr"); 
            }

    }
    public void Die()
    {
        if (anim)
        {
            print("Dead");
            anim.SetTrigger("Dead");
            anim.SetBool("Run", false);
            anim.SetBool("Fight", false);

        }

        GetComponent<NavMeshAgent>().enabled = false;
        // The object is kept for 5 seconds, which leaves time for the death animation, and the
        // kill is counted at once.
        Destroy(gameObject, 5f);
        GamePlay.enemycount++;
        GameObject.FindWithTag("GamePlay").GetComponent<GamePlay>().EnemyCheck();
    }
}
