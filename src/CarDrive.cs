/*
 * Switches the player between walking and driving Car. While on foot, Update shows the CarPick
 * button only within 4 units of the car. While driving, Update pins the hidden player to the car's
 * position and rotation. CarPickButtonPressed swaps cameras and canvases, enables
 * RCC_CarControllerV3 and car physics, and disables every EnemyController with its NavMeshAgent.
 * CarDropButtonPressed reverses each step.
 */
using UnityEngine;
using UnityEngine.AI;

public class CarDrive : MonoBehaviour
{

    public GameObject Car;
    public GameObject MainCanvas;
    public GameObject RccCanvas;
    public GameObject Player;
    public GameObject MainCamera;
    public GameObject CarCamera;
    public GameObject CarPick;
    public GameObject CarDrop;
    /// <summary>
    /// True while on foot; false while driving.
    /// </summary>
    bool CarCheck;


		// Use this for initialization
	void Start ()
	{
		CarCheck = true;
		
	}

	// Update is called once per frame
	void Update ()
	{
	    if (CarCheck)
	    {
	        if (Vector3.Distance(Car.transform.position, Player.transform.position) < 4)
	        {
	            if (!CarPick.activeInHierarchy)
	            {
	                CarPick.SetActive(true);
	            }
	        }
	        else
	        {
	         if (CarPick.activeInHierarchy)
	                {
	                    CarPick.SetActive(false);
	            }
	        }
	    }
	    if (!CarCheck)
	    {
	        // Keeping the hidden player on the car makes it reappear at the car when it exits.
	        Player.transform.position = Car.transform.position;
            Player.transform.rotation = Car.transform.rotation;
            
        }
    }


    public void CarPickButtonPressed()
    {
        CarCheck = false;
        Player.SetActive(false);
        MainCanvas.SetActive(false);
        RccCanvas.SetActive(true);
        MainCamera.SetActive(false);
        CarCamera.SetActive(true);
        CarPick.SetActive(false);
        CarDrop.SetActive(true);
        Car.GetComponent<RCC_CarControllerV3>().enabled = true;
        Car.GetComponent<Rigidbody>().isKinematic = false;
        // Enemies stop chasing while the player drives; CarDropButtonPressed turns them back on.
        EnemyController[] enemies = FindObjectsOfType<EnemyController>();
        foreach (EnemyController obj in enemies)
        {
            obj.gameObject.GetComponent<EnemyController>().enabled = false;
            obj.gameObject.GetComponent<NavMeshAgent>().enabled = false;
        }
    }
    public void CarDropButtonPressed()
    {
        // The player is placed 3 units along world negative x from the car, whatever direction the
        // car faces.
        Player.transform.position = Car.transform.position - Vector3.right *3;
        Player.SetActive(true);
        MainCanvas.SetActive(true);
        RccCanvas.SetActive(false);
        MainCamera.SetActive(true);
        CarCamera.SetActive(false);
        CarPick.SetActive(false);
        CarDrop.SetActive(false);
        Car.GetComponent<RCC_CarControllerV3>().enabled = false;
        Car.GetComponent<Rigidbody>().isKinematic = true;
        CarCheck = true;
        EnemyController[] enemies = FindObjectsOfType<EnemyController>();
        foreach (EnemyController obj in enemies)
        {
            obj.gameObject.GetComponent<EnemyController>().enabled = true;
            obj.gameObject.GetComponent<NavMeshAgent>().enabled = true;
        }
    }
}
