/*
 * Handles damage, a stamina bar and size changes for the player object. Enemy hand triggers, with
 * a 1.5 second cooldown, and bullet collisions both call PlayerHealth, which plays hit feedback,
 * lowers the health bar and, on the first drop to zero, kills the player and disables every tagged
 * enemy and shooter. StemnaLose drains the stamina bar once a second and starts ScaleEffect when
 * it is empty. ScaleEffect then changes the scale step by step, in the direction set by the shared
 * static PlayerScaleUp, and updates camera, speed and enemy settings. Start must run first,
 * because it sets the static instance and the flags.
 */
using UnityEngine;
using UnityEngine.UI;
using Anima2D;
using System.Collections.Generic;
using System.Collections;
using System.Linq;
using UnityEngine.SceneManagement;
using DG.Tweening;
using UnityEngine.AI;
using System;


public class HulkDamage : MonoBehaviour
{
    public GameObject HulkHealthBar;
    public GameObject StemnaBar;
    public GameObject StemnaBarCover;
    /// <summary>
    /// True until the death branch in PlayerHealth runs, so that branch runs only once.
    /// </summary>
    bool death;

    
    /// <summary>
    /// Picks the direction of the next ScaleEffect run: true shrinks the player and false grows it.
    /// ScaleEffect flips it when a run ends, and Start sets it to true.
    /// </summary>
    public static bool PlayerScaleUp;
	public static bool ScalingInProcess;
	/// <summary>
	/// Cooldown gate for EnemyHand triggers. It is cleared on a hit and set again by healthDownFun
	/// 1.5 seconds later.
	/// </summary>
	bool HealthDown;
	public static HulkDamage HulkDamage_instance;
   

    public GameObject CameraButton;

    public GameObject smallCam;
    public GameObject largecam;

    public List<GameObject> sounds;
    /// <summary>
    /// Lets the transform sound play once per scale run. Each run sets it to false when the sound
    /// plays and back to true when the run ends.
    /// </summary>
    public bool transformsound;
 
    //.............................................. Function .............................................//

    void Start ()
    {
        death = true;
        transformsound = true;
        HealthDown = true;
        HulkDamage_instance = this;
        PlayerScaleUp = true;
		ScalingInProcess = false;
	}

    void OnTriggerEnter(Collider col)
    {
        // Only one EnemyHand hit counts per 1.5 second window. Bullets further down have no such
        // gate.
        if (HealthDown && col.gameObject.tag == "EnemyHand")
        {
            HealthDown = false;
            PlayerHealth();
            StartCoroutine(healthDownFun());
        }
    }


    void OnCollisionEnter(Collision col)
    {
        if (col.gameObject.tag == "Bullet")
        {
            Debug.Log("Shooting:" + col.gameObject.tag);

            transform.gameObject.GetComponentInChildren<ParticleSystem>().Play();

            PlayerHealth();

        }
        
    }


	public IEnumerator StemnaLose()
	{
		
		// Each pass removes 0.05 and calls itself again after a second. A full bar of 1 takes
		// about 20 seconds to empty before the scaling starts.
		if (StemnaBar.GetComponent<Image> ().fillAmount <= 0) {



			StartCoroutine (ScaleEffect ());
        } else {
			StemnaBar.GetComponent<Image> ().fillAmount -= 0.05f;

			yield return new WaitForSeconds (1f);
			StartCoroutine (StemnaLose ());

		}


	}

	public IEnumerator StemnaBuild()
	{
		// Adds 0.1 per second until the bar reaches 1. Image clamps fillAmount to the 0 to 1
		// range, so the last step cannot overshoot.
		if (StemnaBar.GetComponent<Image> ().fillAmount < 1f) {
			StemnaBar.GetComponent<Image> ().fillAmount += 0.1f;
			yield return new WaitForSeconds (1f);
			StartCoroutine (StemnaBuild ());
		}


	}


	public IEnumerator ScaleEffect()
	{
		// Each step waits 0.05 seconds and then starts a new ScaleEffect. Each scale step is 0.05,
		// so going from 0.7 down past 0.2 takes about 11 steps.
		yield return new WaitForSeconds (0.05f);

		if (PlayerScaleUp) {
			ScalingInProcess = true;
		
			// Shrinking goes on while x is at least 0.2. The last step takes the scale just below
			// 0.2, for example 0.2 to 0.15.
			if (transform.localScale.x >=  0.2f) {
                if (transformsound)
                {
                    transformsound = false;
                    GameObject.Find("TransformSound").GetComponent<AudioSource>().Play();
                }
                largecam.GetComponent<SmoothFollow>().distance = 1f;
                largecam.GetComponent<SmoothFollow>().height = 0.3f;
                largecam.GetComponent<SmoothFollow>().rotationDamping = 2f;
                largecam.GetComponent<SmoothFollow>().heightDamping = 1.1f;
                transform.localScale -= new Vector3 (1, 1, 1) * 0.05f;
				StartCoroutine (ScaleEffect ());

               
            } else {
                transformsound = true;
                transform.GetComponent<MyThirdPersonCharacter>().m_MoveSpeedMultiplier = 1.8f;
                transform.GetComponent<MyThirdPersonCharacter>().m_AnimSpeedMultiplier = 1.8f;
				// Setting false here means the next ScaleEffect call grows the player.
				PlayerScaleUp = false;
				ScalingInProcess = false;
				foreach (EnemyDamage enemy in FindObjectsOfType<EnemyDamage>()) {
			
					if (enemy.gameObject.activeInHierarchy) {
						enemy.gameObject.GetComponent<NavMeshAgent> ().speed = 1f;
					}
				}
            }



		} else {
            // In scenes 4 and 8 the grow branch is skipped, so PlayerScaleUp stays false and the
            // player stays small.
            if (Scenemanager.currentScene != 4 && Scenemanager.currentScene != 8)
            {
                ScalingInProcess = true;

                // Grows while x is at most 0.7, which ends a step past 0.7, about 0.75.
                if (transform.localScale.x <=  0.7f)
                {
                    if (transformsound)
                    {
                        transformsound = false;
                        GameObject.Find("TransformSound").GetComponent<AudioSource>().Play();
                    }
                    largecam.GetComponent<SmoothFollow>().distance = 3f;
                    largecam.GetComponent<SmoothFollow>().height = 0.8f;
                    largecam.GetComponent<SmoothFollow>().rotationDamping = 2f;
                    largecam.GetComponent<SmoothFollow>().heightDamping = 0.8f;
                    MyThirdPersonCharacter.MyThirdPersonCharacter_instance.Camera_ = largecam.transform;
                    CameraButton.SetActive(false);

                    transform.localScale += new Vector3(1, 1, 1) * 0.05f;
                    StartCoroutine(ScaleEffect());

                }
                else
                {
                    transformsound = true;
                    transform.GetComponent<MyThirdPersonCharacter>().m_MoveSpeedMultiplier = 1.5f;
                    transform.GetComponent<MyThirdPersonCharacter>().m_AnimSpeedMultiplier = 1.5f;
                    // Setting true here means the next ScaleEffect call shrinks the player again.
                    PlayerScaleUp = true;
                    ScalingInProcess = false;
                    foreach (EnemyDamage enemy in FindObjectsOfType<EnemyDamage>())
                    {

                        if (enemy.gameObject.activeInHierarchy)
                        {
                            enemy.gameObject.GetComponent<NavMeshAgent>().speed = 3.5f;
                        }
                    }
                }
            }
		}


	}

    IEnumerator healthDownFun()
    {
        yield return new WaitForSeconds(1.5f);
        HealthDown = true;
    }

    IEnumerator StopHitme()
    {
        yield return new WaitForSeconds(0.5f);
        // Clears the hit animation flag that PlayerHealth set half a second earlier.
        MyThirdPersonCharacter.MyThirdPersonCharacter_instance.m_Animator.SetBool("Hitme",false);
    }


    //Handling the health bar //
    public void PlayerHealth()
    {

        MyThirdPersonCharacter.MyThirdPersonCharacter_instance.m_Animator.SetBool("Hitme", true);
        StartCoroutine(StopHitme());
     
                    // Random.Range with ints excludes the upper bound, so this picks index 0 to 3,
                    // and sounds needs at least four entries.
                    sounds[UnityEngine.Random.Range(0, 4)].GetComponent<AudioSource>().Play();
        transform.gameObject.GetComponentInChildren<ParticleSystem>().Play();
        


        if (Scenemanager.currentScene > 4)
        {
            // Each hit removes 0.05 of health, so a full bar lasts 20 hits.
            HulkHealthBar.GetComponent<Image>().fillAmount -= 0.05f;
        }
        else
        {
			HulkHealthBar.GetComponent<Image>().fillAmount -= 0.05f;
        }
        

        if (death && HulkHealthBar.GetComponent<Image>().fillAmount <= 0f)
        {
            transform.gameObject.GetComponentInChildren<BoxCollider>().enabled = false;
            GetComponent<MyThirdPersonCharacter>().die();

            death = false;




            // This loop relies on every object tagged Allien, Zombie or Enemy having an
            // EnemyController and an Animator.
            GameObject[] enemies = GameObject.FindGameObjectsWithTag("Allien");
            enemies = enemies.Concat(GameObject.FindGameObjectsWithTag("Zombie")).ToArray();
            enemies = enemies.Concat(GameObject.FindGameObjectsWithTag("Enemy")).ToArray();
            foreach (GameObject target in enemies)
            {
                target.GetComponent<EnemyController>().enabled = false;
                target.GetComponent<Animator>().SetBool("Fight", false);
            }
            //Shooters And Boss 
            GameObject[] shooter = GameObject.FindGameObjectsWithTag("Shooter");
            foreach (GameObject target in shooter)
            {
                target.GetComponent<EnemyShoot>().enabled = false;
                target.GetComponentInChildren<WeaponController>().enabled = false;
            }
        }
    }
}
