/*
 * Drives a bear enemy's chase and melee behaviour toward Target each frame. Update takes speed,
 * stopping distance and attack range from HulkDamage.PlayerScaleUp and BearDamage.bearScaleUp. It
 * then runs toward Target within 8 units, attacks when closer than distanceFromEnemy, halts once
 * HealthBar is empty, and steers navAgent. BearDamage calls Die when health runs out, and Die
 * reports the kill to GamePlay.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.AI;
public class BearController : MonoBehaviour
{

    public GameObject Target;
    public NavMeshAgent navAgent;
    public Animator anim;
    public GameObject HealthBar;
    public bool hitenemy;
    float distance;
    bool ReachedOnce;
    Vector3 PrevPos;
    public float distanceFromEnemy = 2.8f;
    int attack;



    // Use this for initialization
    void Start()
    {

 
    }

    // Update is called once per frame
    void Update()
    {


        // Tuning runs only while a BearDamage component is attached. With both flags false the
        // values are stopping 0.4, speed 1.5 and range 0.5. If either flag is true they are 1.5, 3
        // and 1.8.
        if (gameObject.GetComponent<BearDamage>())
        {
            if (!HulkDamage.PlayerScaleUp && !gameObject.GetComponent<BearDamage>().bearScaleUp)
            {
                gameObject.GetComponent<NavMeshAgent>().stoppingDistance = 0.4f;
                gameObject.GetComponent<NavMeshAgent>().speed = 1.5f;
                distanceFromEnemy = 0.5f;
            }
            else
            {
                gameObject.GetComponent<NavMeshAgent>().stoppingDistance = 1.5f;
                gameObject.GetComponent<NavMeshAgent>().speed = 3f;
                distanceFromEnemy = 1.8f;
            }
        }
        if (Vector3.Distance(gameObject.transform.position, Target.transform.position) > distanceFromEnemy)
            {
                if (Vector3.Distance(gameObject.transform.position, Target.transform.position) < 8)
                {
                    Vector3 focus = new Vector3(Target.transform.position.x, transform.position.y, Target.transform.position.z);


                    // The bear chases unless Target is small (x scale under 0.7) and the bear is
                    // large (1.5 or more). For example, Target 0.5 with bear 1.0 still chases, but
                    // with bear 1.55 the else branch runs.
                    if (Target.transform.localScale.x >= 0.7f || Target.transform.localScale.x < 0.7f && transform.localScale.x < 1.5f)
                    {
                        transform.LookAt(focus);

                        anim.SetBool("Run", true);
                        anim.SetBool("Fight", false);
                        anim.SetBool("Kick", false);
                        // The agent is turned back on only while health remains, so a dead bear
                        // does not resume pathing.
                        if (gameObject.GetComponent<BearDamage>() && gameObject.GetComponent<BearDamage>().HealthBar.GetComponent<Image>().fillAmount > 0)
                        {
                            GetComponent<NavMeshAgent>().enabled = true;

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
            }
        
        // In range, integer Random.Range(0, 2) gives 0 (Fight) or 1 (Kick) and is re-rolled every
        // frame. At exactly distanceFromEnemy, only the else branch runs and it clears both
        // attacks.
        if (Vector3.Distance(gameObject.transform.position, Target.transform.position) < distanceFromEnemy)
        {
            Vector3 focus = new Vector3(Target.transform.position.x, transform.position.y, Target.transform.position.z);
            transform.LookAt(focus);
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
        else if (anim)
        {
            anim.SetBool("Fight", false);
            anim.SetBool("Kick", false);
        }

        // An empty health bar overrides this frame's earlier animation choices and disables the
        // agent.
        if (HealthBar.GetComponent<Image>().fillAmount <= 0)
        {
            anim.SetBool("Run", false);
            anim.SetBool("Fight", false);
         
            GetComponent<NavMeshAgent>().enabled = false;
        }


        // The destination is skipped when the assigned agent is missing or disabled.
        if (navAgent && navAgent.enabled)
        {
            navAgent.SetDestination(Target.transform.position);
        }
    }

    /// <summary>
    /// The object is destroyed after 5 seconds, which leaves time for the Dead animation.
    /// </summary>
    public void Die()
    {
        if (anim)
        {
            anim.SetTrigger("Dead");
            anim.SetBool("Run", false);
            anim.SetBool("Fight", false);


        }

        GetComponent<NavMeshAgent>().enabled = false;
        Destroy(gameObject, 5);
        GamePlay.enemycount++;
        GameObject.FindWithTag("GamePlay").GetComponent<GamePlay>().EnemyCheck();
    }

}
