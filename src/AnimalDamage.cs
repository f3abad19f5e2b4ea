/*
 * Handles hits on an enemy animal: player punches and kicks drain its health bar, and Fidget
 * objects send it through a shrink-or-grow scaling cycle while being flung away. OnTriggerEnter is
 * the entry point. A hand hit passes a one-second cooldown flag and then calls EnemyHealth, while
 * a Fidget hit starts ScaleEffect and timescale. When the health bar image reaches zero, the
 * component destroys itself and hands over to AnimalController.Die on the same object.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.AI;

public class AnimalDamage : MonoBehaviour
{
    /// <summary>
    /// Static, so with several animals it holds whichever one ran Start last.
    /// </summary>
    public static AnimalDamage AnimalDamage_instance;
    public GameObject HealthBar;

    public GameObject Target;

    bool enemyHealth;

    public GameObject EnemyHitSound;
    public GameObject PlayerDead;
    public bool AnimalScaleUp;


    public List<GameObject> sounds;
    public List<GameObject> Playersounds;
    
    int ScaleCount;

    /// <summary>
    /// Shared by all animals: any Fidget hit sets it, and timescale clears it 0.65 s later.
    /// </summary>
    public static bool TargetAchieved;

	void Start ()
    {

        // Starting true makes the first Fidget hit shrink the animal, and makes AnimalController
        // use its wide range and speed 4.
        AnimalScaleUp = true;
        enemyHealth = true;
        AnimalDamage_instance = this;
        ScaleCount = 0;
	}//start
	
    void OnTriggerEnter(Collider col)
    {



        // enemyHealth acts as a cooldown. It is cleared on a counted hit and set back after one
        // second, so a hand that keeps overlapping the collider counts at most once per second.
        if (enemyHealth)
        {

            if (col.gameObject.tag == "PlayerHand")
            {

                // A hand deals damage only while one of the player's kick or punch flags is set.
                if (MyThirdPersonCharacter.MyThirdPersonCharacter_instance.LagonKick
                    || MyThirdPersonCharacter.MyThirdPersonCharacter_instance.LagonLeftPunch
                    || MyThirdPersonCharacter.MyThirdPersonCharacter_instance.LagonRightPunch)
                {
                    enemyHealth = false;
                    StartCoroutine(EnemyhealthDownFun());

                    GameObject.Find("Lion hit").GetComponent<AudioSource>().Play();
                    EnemyHealth();
                }
            }//playerhand tag

        }


        if (col.gameObject.tag == "Fidget")
        {
            // Disabling the Fidget's collider stops it from triggering again during the half
            // second before it is destroyed.
            col.gameObject.GetComponent<BoxCollider>().enabled=false;
            StartCoroutine(ScaleEffect(transform));
            StartCoroutine(timescale());
           

            TargetAchieved = true;
            col.gameObject.GetComponent<Rigidbody>().isKinematic = true;
            // The Rigidbody ends up non-kinematic with gravity on. Forces are ignored on kinematic
            // bodies, so the last of these three lines is what lets the impulse below move it.
            col.gameObject.GetComponent<Rigidbody>().useGravity = true;
            col.gameObject.GetComponent<Rigidbody>().isKinematic = false;

          
            // The integer overload excludes 5, so exactly one of the five launch presets below
            // runs.
            int RandomNumber=  UnityEngine.Random.Range(0, 5);

            


            // random across data is  0,1,2,3,4


            if (RandomNumber == 0)
            {
                col.gameObject.GetComponent<Rigidbody>().AddForce(transform.forward * 19 - transform.right * 30);
                col.gameObject.GetComponent<Rigidbody>().maxAngularVelocity = 50;
                col.gameObject.GetComponent<Rigidbody>().AddTorque(Vector3.up * 900);
            }
            if (RandomNumber == 1)
            {
                col.gameObject.GetComponent<Rigidbody>().AddForce(transform.forward * 15 - transform.right * 30);
                col.gameObject.GetComponent<Rigidbody>().maxAngularVelocity = 40;
                col.gameObject.GetComponent<Rigidbody>().AddTorque(Vector3.up * 500);
            }
            if (RandomNumber == 2)
            {
                col.gameObject.GetComponent<Rigidbody>().AddForce(transform.forward * 43);
                col.gameObject.GetComponent<Rigidbody>().maxAngularVelocity = 50;
                col.gameObject.GetComponent<Rigidbody>().AddTorque(Vector3.up * 400);
            }
            if (RandomNumber == 3)
            {
                col.gameObject.GetComponent<Rigidbody>().AddForce(transform.forward *40 + transform.right * 30);
                col.gameObject.GetComponent<Rigidbody>().maxAngularVelocity = 60;
                col.gameObject.GetComponent<Rigidbody>().AddTorque(Vector3.up * 300);
            }
            if (RandomNumber == 4)
            {
                col.gameObject.GetComponent<Rigidbody>().AddForce(transform.forward *33 + transform.right *30 );
                col.gameObject.GetComponent<Rigidbody>().maxAngularVelocity = 700;
                col.gameObject.GetComponent<Rigidbody>().AddTorque(Vector3.up * 200);
            }
          
			GameObject.Find ("Lion hit").GetComponent<AudioSource> ().Play ();
            Destroy(col.gameObject, 0.5f);
        }







    }//ontriggerenter



    /// <summary>
    /// Each step waits 0.05 s, changes the scale by 0.05, then starts itself again until a limit is
    /// crossed. While AnimalScaleUp is true it shrinks: from 1.0 it takes about 12 steps (roughly
    /// 0.6 s) to drop below 0.42, and then it flips the flag. Otherwise it grows until above 1.5
    /// and flips the flag back, so successive Fidget hits alternate between shrinking and growing.
    /// </summary>
    IEnumerator ScaleEffect(Transform enemy)
    {

        yield return new WaitForSeconds(0.05f);


        if (AnimalScaleUp)
        {

            if (enemy.localScale.x >= 0.42f)
            {
                enemy.localScale -= new Vector3(1, 1, 1) * 0.05f;

                StartCoroutine(ScaleEffect(enemy));
            }
            else
            {
                AnimalScaleUp = false;


                // The slower, close-range setting is applied only while the player is not scaled
                // up.
                if (!HulkDamage.PlayerScaleUp)
                {
                    transform.GetComponent<NavMeshAgent>().speed = 1;
                    gameObject.GetComponent<AnimalController>().distanceFromEnemy = 0.3f;
                }

            }

        }//if animalscaleup
        else
        {

            if (enemy.localScale.x <= 1.5f)
            {
                enemy.localScale += new Vector3(1, 1, 1) * 0.05f;

                StartCoroutine(ScaleEffect(enemy));
            }
            else
            {
                AnimalScaleUp = true;
                gameObject.GetComponent<AnimalController>().distanceFromEnemy = 0.8f;
                transform.GetComponent<NavMeshAgent>().speed = 3.5f;

            }
        }






    }//scaleffect


    /// <summary>
    /// WaitForSeconds runs on scaled time, so this wait stretches if Time.timeScale has been
    /// lowered. Afterwards Time.timeScale is set to 1 and the shared flag is cleared.
    /// </summary>
    IEnumerator timescale()
    {
        yield return new WaitForSeconds(0.65f);
        if (HealthBar.GetComponent<Image>().fillAmount <= 0.0f)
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


    }//enemyhealthdownfun



    public void EnemyHealth()
    {


			if (Vector3.Distance (gameObject.transform.position, Target.transform.position) < 5f) {

			transform.gameObject.GetComponentInChildren<ParticleSystem> ().Play ();
			}//particle play

        // Each hand hit removes a quarter, so from full the fourth hit reaches 0 and kills. Image
        // clamps fillAmount to the 0 to 1 range.
        HealthBar.GetComponent<Image>().fillAmount -= 0.25f;


        if (HealthBar.GetComponent<Image>().fillAmount <= 0.0f)
        {
            BoxCollider[] col = transform.gameObject.GetComponentsInChildren<BoxCollider>();
            foreach (BoxCollider child in col)
            {
                child.enabled = false;
            }


            // Destroy takes effect at the end of the frame, so Die on the next line still runs.
            // The disabled box colliders stop any further triggers.
            Destroy(this);
            GetComponent<AnimalController>().Die();





        }//if
        else
        {
            gameObject.GetComponent<AnimalController>().anim.SetTrigger("Hit3");
        }// else


    }//enemy health

    /// <summary>
    /// Clears the HitEnemy animator flag after half a second.
    /// </summary>
    IEnumerator StopHitme()
    {
        yield return new WaitForSeconds(0.5f);
        gameObject.GetComponent<AnimalController>().anim.SetBool("HitEnemy", false);
    }//stop hit




    public void EnemyHealthFidget()
    {
        if (Vector3.Distance(gameObject.transform.position, Target.transform.position) < 5f)
        {

            transform.gameObject.GetComponentInChildren<ParticleSystem>().Play();
        }//particle play
        // Fidget hits remove 0.4 each: 1.0 drops to 0.6, then to 0.2, and the third hit clamps to
        // 0.
        HealthBar.GetComponent<Image>().fillAmount -= 0.4f;


        if (HealthBar.GetComponent<Image>().fillAmount <= 0.0f)
        {
            Destroy(this);
            GetComponent<AnimalController>().Die();
			GameObject.Find ("Lion dead").GetComponent<AudioSource> ().Play ();



        }//if
        else
        {
			
			   // FidgetHit is set on the Animator of this object itself, whereas EnemyHealth uses
			   // AnimalController's anim.
			   transform.GetComponent<Animator> ().SetTrigger ("FidgetHit");
        }// else


    }//enemy health

}//class
