/*
 * Drives an enemy that chases a target on the nav mesh and plays run, punch or kick animations.
 * Each frame, Update first sets stopping distance, speed and attack range from the static
 * HulkDamage.PlayerScaleUp flag and the EnemyDamage scale-up flag. It then runs toward the target
 * when it is beyond attack range but within 8 units, and attacks when closer. A health bar fill of
 * zero halts the enemy, and Die plays the death animation and reports to GamePlay.
 */
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;


public class EnemyController : MonoBehaviour
{
    public GameObject Target;
    public NavMeshAgent navAgent;
    public Animator anim;

    /// <summary>
    /// Attack range, overwritten each frame whenever an EnemyDamage component is present.
    /// </summary>
    public float distanceFromEnemy = 0.8f;
    public GameObject HealthBar;
    public bool hitenemy;
    private float distance;
    private bool ReachedOnce;
    private Vector3 PrevPos;
    private int attack;
    private bool StopThisNonsense;

    // Use this for initialization
    void Start()
    {
    }
    void Update()
    {

        if (gameObject.GetComponent<EnemyDamage>())
        {
            // Normal size gives stop 0.5, speed 2.5 and range 0.5, while either scale-up gives
            // 1.5, 3.5 and 1.8. Scene 4 uses range 0.4 in both cases.
            if (HulkDamage.PlayerScaleUp == false && gameObject.GetComponent<EnemyDamage>().enemyScaleUp == false)
            {
                gameObject.GetComponent<NavMeshAgent>().stoppingDistance = 0.5f;
                gameObject.GetComponent<NavMeshAgent>().speed = 2.5f;
                distanceFromEnemy = 0.5f;
                if (Scenemanager.currentScene == 4)
                {
                    distanceFromEnemy = 0.4f;
                }
            }
            else
            {
                gameObject.GetComponent<NavMeshAgent>().stoppingDistance = 1.5f;
                gameObject.GetComponent<NavMeshAgent>().speed = 3.5f;
                distanceFromEnemy = 1.8f;
                if (Scenemanager.currentScene == 4)
                {
                    distanceFromEnemy = 0.4f;
                }
            }
        }
        // In scene 4 this chase branch is skipped, so the agent is never re-enabled here.
        if (Scenemanager.currentScene != 4)
        {
            if (Vector3.Distance(gameObject.transform.position, Target.transform.position) > distanceFromEnemy)
            {
                // With range 0.5, a target 5 units away starts the run, while one 10 units away
                // changes nothing.
                if (Vector3.Distance(gameObject.transform.position, Target.transform.position) < 8)
                {
                    // Keeps the enemy's own height so LookAt turns it only around the vertical
                    // axis.
                    Vector3 targetPosition = new Vector3(Target.transform.position.x, this.transform.position.y, Target.transform.position.z);
                    this.transform.LookAt(targetPosition);
                    anim.SetBool("Run", true);
                    anim.SetBool("Fight", false);
                    anim.SetBool("Kick", false);
                    if (gameObject.GetComponent<EnemyDamage>())
                    {
                        if (gameObject.GetComponent<EnemyDamage>().HealthBar.GetComponent<Image>().fillAmount > 0)
                        {
                            GetComponent<NavMeshAgent>().enabled = true;
                        }

                    }
                }
            }
        }
        if (Vector3.Distance(gameObject.transform.position, Target.transform.position) < distanceFromEnemy)
        {
            Vector3 targetPosition = new Vector3(Target.transform.position.x, this.transform.position.y, Target.transform.position.z);
            this.transform.LookAt(targetPosition);
            // The integer Range excludes its upper bound, so attack is 0 or 1, rerolled every
            // frame in range.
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
            // Also reached when the distance equals the range exactly, since neither comparison
            // above holds.
            if (anim)
            {
                anim.SetBool("Fight", false);
                anim.SetBool("Kick", false);
            }
        }
        // Runs after the chase branch, so an empty bar overrides any re-enabling done earlier this
        // frame.
        if (HealthBar.GetComponent<Image>().fillAmount <= 0)
        {
            anim.SetBool("Run", false);
            anim.SetBool("Fight", false);
            GetComponent<NavMeshAgent>().enabled = false;
        }
        if (navAgent)
        {
            if (navAgent.enabled)
            {
                navAgent.SetDestination(Target.transform.position);
            }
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
        Destroy(gameObject, 5f);
        // Incremented before EnemyCheck, so the check sees this enemy counted.
        GamePlay.enemycount++;
        GameObject.FindWithTag("GamePlay").GetComponent<GamePlay>().EnemyCheck();
    }
}
