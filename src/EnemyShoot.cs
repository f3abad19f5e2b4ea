/*
 * Within 20 units of Target, each frame sets the Shoot animator flag and turns to face Target on
 * the horizontal plane; Die plays the death animation, removes the shot object and reports the
 * kill.
 */
using UnityEngine;
using UnityEngine.AI;

using UnityEngine.UI;
public class EnemyShoot : MonoBehaviour
{
	public  GameObject Target;
	public Animator anim;
	public GameObject shoot;
	// Use this for initialization
	void Start ()
	{
		
	}
	
	// Update is called once per frame
	void Update ()
	{
		if (Vector3.Distance(transform.position ,Target.transform.position) < 20f)
		{
			anim.SetBool("Shoot",true);
			var targetPosition = new Vector3(Target.transform.position.x, transform.position.y, Target.transform.position.z);
			transform.LookAt(targetPosition);
		}
	}

	public void  Die()
	{
		anim.SetTrigger("Dead");
		Destroy(shoot);
		Destroy(this.gameObject,5);
		GamePlay.enemycount  ++;
		GameObject.FindWithTag("GamePlay").GetComponent<GamePlay>().EnemyCheck();
	}
}
