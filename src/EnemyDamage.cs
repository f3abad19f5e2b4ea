/*
*		Script is used to give damage on collision - Placed enemy attackers entered in the collension area.
*/ 
using System.Collections;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;
using System.Collections.Generic;

/// <summary>
/// Handles hits on an enemy: punches or kicks from objects tagged PlayerHand drain a quarter of the
/// health bar, and objects tagged Fidget are flung away and start the shrink-and-grow effect.
/// </summary>
public class EnemyDamage : MonoBehaviour
{
	/// <summary>
	/// Every Start reassigns this static handle, so with several enemies it refers to whichever one
	/// started last.
	/// </summary>
	public static EnemyDamage EnemyDamage_instance;
	[Header("Enemy Health bar")]
	public GameObject HealthBar;
	[Header("Enemy target ")]
	public GameObject Target;
	[Header("Player Enemy hit sound")]
	public GameObject EnemyHitSound;
	[Header("Player Enemy hit sound")]
	public GameObject ZombieDead;
	public GameObject AlienDead;
	public GameObject PlayerDead;
	public GameObject EnemyCamera;
	[Header("Enemy Scale for Player direction")]
	public bool enemyScaleUp = true;
	[Header("Aural effects related to enemies")]
	public List<GameObject> sounds;
	public List<GameObject> Playersounds;
	[SerializeField] int ScaleCount;
	[Header("Check the target is achieved")]
	public static bool TargetAchieved = false;
	public List<AudioClip> Zombiesounds, Aliensounds;
	/// <summary>
	/// This is a hit cooldown, not a health value: it stays false for 1 s after a counted strike,
	/// so a hand that re-enters within that second deals no more damage.
	/// </summary>
	bool enemyHealth = true;
	void Start()
	{
		enemyScaleUp = true;
		enemyHealth = true;
		EnemyDamage_instance = this;

		ScaleCount = 0;
	}
	void OnTriggerEnter(Collider col)
	{
		if (enemyHealth && col.gameObject.tag == "PlayerHand")
		{
			// Contact alone does nothing; the player must be kicking or throwing a left or right
			// punch at that moment.
			if (MyThirdPersonCharacter.MyThirdPersonCharacter_instance.LagonKick || MyThirdPersonCharacter.MyThirdPersonCharacter_instance.LagonLeftPunch || MyThirdPersonCharacter.MyThirdPersonCharacter_instance.LagonRightPunch)
			{
				enemyHealth = false;
				StartCoroutine(EnemyhealthDownFun());
				EnemyHealth();
				if (transform.tag == "Allien")
				{
					// Integer Random.Range excludes its upper bound, so indexes 0 to 2 are drawn
					// and each clip list needs at least three entries; the sounds list below needs
					// four.
					EnemyHitSound.GetComponent<AudioSource>().clip = Aliensounds[Random.Range(0, 3)];
					EnemyHitSound.GetComponent<AudioSource>().Play();
				}
				else if (transform.tag == "Zombie")
				{
					EnemyHitSound.GetComponent<AudioSource>().clip = Zombiesounds[Random.Range(0, 3)];
					EnemyHitSound.GetComponent<AudioSource>().Play();
				}
				else if (transform.tag == "Enemy")
				{
					sounds[Random.Range(0, 4)].GetComponent<AudioSource>().Play();
				}
			}
		}

		if (col.gameObject.tag == "Fidget")
		{
			// Turning off the spinner's collider keeps it from triggering again during the half
			// second before it is destroyed.
			col.gameObject.GetComponent<BoxCollider>().enabled = false;
			StartCoroutine(ScaleEffect(transform));
			StartCoroutine(timescale());
			TargetAchieved = true;
			// The body ends up non-kinematic with gravity on, so the forces added below act on it.
			col.gameObject.GetComponent<Rigidbody>().isKinematic = true;
			col.gameObject.GetComponent<Rigidbody>().useGravity = true;
			col.gameObject.GetComponent<Rigidbody>().isKinematic = false;
			// Picks one of five launch patterns, 0 to 4. For example, 0 pushes 19 along the
			// enemy's forward and 30 toward its left, with spin capped at 50 rad/s.
			int RandomNumber = Random.Range(0, 5);
			if (RandomNumber == 0)
			{
				col.gameObject.GetComponent<Rigidbody>().AddForce(transform.forward * 19.0f - transform.right * 30.0f);
				col.gameObject.GetComponent<Rigidbody>().maxAngularVelocity = 50;
				col.gameObject.GetComponent<Rigidbody>().AddTorque(Vector3.up * 900.0f);
			}
			if (RandomNumber == 1)
			{
				col.gameObject.GetComponent<Rigidbody>().AddForce(transform.forward * 15.0f - transform.right * 30.0f);
				col.gameObject.GetComponent<Rigidbody>().maxAngularVelocity = 40;
				col.gameObject.GetComponent<Rigidbody>().AddTorque(Vector3.up * 500.0f);
			}

			if (RandomNumber == 2)
			{
				col.gameObject.GetComponent<Rigidbody>().AddForce(transform.forward * 43.0f);
				col.gameObject.GetComponent<Rigidbody>().maxAngularVelocity = 50;
				col.gameObject.GetComponent<Rigidbody>().AddTorque(Vector3.up * 400.0f);
			}
			if (RandomNumber == 3)
			{
				col.gameObject.GetComponent<Rigidbody>().AddForce(transform.forward * 40.0f + transform.right * 30.0f);
				col.gameObject.GetComponent<Rigidbody>().maxAngularVelocity = 60;
				col.gameObject.GetComponent<Rigidbody>().AddTorque(Vector3.up * 300.0f);
			}
			if (RandomNumber == 4)
			{
				col.gameObject.GetComponent<Rigidbody>().AddForce(transform.forward * 33.0f + transform.right * 30.0f);
				col.gameObject.GetComponent<Rigidbody>().maxAngularVelocity = 700;
				col.gameObject.GetComponent<Rigidbody>().AddTorque(Vector3.up * 200.0f);
			}
			GameObject.Find("FidgetAttackSound").GetComponent<AudioSource>().Play();
			Destroy(col.gameObject, 0.5f);
		}
	}
	
	/// <summary>
	/// Every 0.05 s shrinks by 0.05 per axis until x drops below 0.25; the next spinner hit grows it
	/// back until x passes 1. From scale 1 that is about 16 steps down and 17 up, 0.05 s each.
	/// </summary>
	IEnumerator ScaleEffect(Transform enemy)
	{
		yield return new WaitForSeconds(0.05f);
		if (enemyScaleUp)
		{
			if (enemy.localScale.x >= 0.25f)
			{
				enemy.localScale -= new Vector3(1, 1, 1) * 0.05f;
				StartCoroutine(ScaleEffect(enemy));
			}
			else
			{

				enemyScaleUp = false;

				// The slowdown to speed 1 and reach 0.3 applies only while
				// HulkDamage.PlayerScaleUp is false; growing back restores 0.8 and 3.5 either way.
				if (!HulkDamage.PlayerScaleUp)
				{
					GetComponent<NavMeshAgent>().speed = 1f;
					this.GetComponent<EnemyController>().distanceFromEnemy = 0.3f;
					

				}
			}
		}
		else if (enemy.localScale.x <= 1f)
		{
			enemy.localScale += new Vector3(1, 1, 1) * 0.05f;
			StartCoroutine(ScaleEffect(enemy));
		}
		else
		{
			enemyScaleUp = true;
			this.GetComponent<EnemyController>().distanceFromEnemy = 0.8f;
			GetComponent<NavMeshAgent>().speed = 3.5f;
		}
	}

	IEnumerator timescale()
	{
		yield return new WaitForSeconds(0.65f);
		// If the bar is already empty, only this component is removed. Destroy takes effect later,
		// so the time scale and shared flag below are still reset.
		if (HealthBar.GetComponent<Image>().fillAmount <= 0f)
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

	public void EnemyHealth()
	{
		// The child particle effect plays only when the enemy is within 5 units of Target.
		if (Vector3.Distance(gameObject.transform.position, Target.transform.position) < 5f)
		{
			transform.gameObject.GetComponentInChildren<ParticleSystem>().Play();
		}
		// A full bar empties after four counted hits: 1, 0.75, 0.5, 0.25, 0.
		HealthBar.GetComponent<Image>().fillAmount -= 0.25f;
		if (HealthBar.GetComponent<Image>().fillAmount <= 0f)
		{
			// Disabling every child box collider stops the dead enemy from receiving further
			// trigger contacts.
			BoxCollider[] boxColliders = transform.gameObject.GetComponentsInChildren<BoxCollider>();
			foreach (BoxCollider boxCollider in boxColliders)
			{
				boxCollider.enabled = false;
			}
			if (transform.tag == "Allien")
			{
				AlienDead.GetComponent<AudioSource>().Play();
			}
			else if (transform.tag == "Zombie")
			{
				ZombieDead.GetComponent<AudioSource>().Play();
			}
			else if (transform.tag == "Enemy")
			{
				PlayerDead.GetComponent<AudioSource>().Play();
			}
			// This removes only this component, not the GameObject, and Die below still runs
			// because Destroy takes effect later.
			Destroy(this);
			GetComponent<EnemyController>().Die();
		}
		else
		{
			gameObject.GetComponent<EnemyController>().anim.SetTrigger("Hit3");
		}
	}

	IEnumerator StopHitme()
	{
		yield return new WaitForSeconds(0.5f);
	 	this.gameObject.GetComponent<EnemyController>().anim.SetBool("HitEnemy", false);
	}

	/// <summary>
	/// Spinner variant: it takes 0.4 per call, so a full bar empties on the third call (1, 0.6,
	/// 0.2, then none). It leaves colliders enabled, plays a death sound only for the Allien and
	/// Zombie tags, and uses this object's own Animator for the hit reaction.
	/// </summary>
	public void EnemyHealthFidget()
	{
		if (Vector3.Distance(gameObject.transform.position, Target.transform.position) < 5f)
		{
			transform.gameObject.GetComponentInChildren<ParticleSystem>().Play();
		}
	
		HealthBar.GetComponent<Image>().fillAmount -= 0.4f;
		if (HealthBar.GetComponent<Image>().fillAmount <= 0f)
		{
			if (transform.tag == "Allien")
			{
				AlienDead.GetComponent<AudioSource>().Play();
			}
			else if (transform.tag == "Zombie")
			{
				ZombieDead.GetComponent<AudioSource>().Play();
			}
			Destroy(this);
			GetComponent<EnemyController>().Die();
		}
		else
		{
			transform.GetComponent<Animator>().SetTrigger("FidgetHit");
		}
	}
}
