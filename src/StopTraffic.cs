/*
 * Halts a traffic car while another car or the player's car is inside this trigger, and restarts
 * it when the last such object leaves.
 */
using UnityEngine;

public class StopTraffic : MonoBehaviour
{
    private int carsInside;                 // Cars and player's cars now inside the trigger

    // Use this for initialization
    void Start()
    {

    }

    void OnTriggerEnter(Collider other)
    {
        if(other.tag == "traffic" || other.tag == "playerCar")
        {
            carsInside++;
            // GetComponentInParent also searches this object, so the trigger can sit on the car or
            // on a child; a kinematic body is not pushed by physics while stopped.
            GetComponentInParent<UnityEngine.AI.NavMeshAgent>().Stop();
            GetComponentInParent<Rigidbody>().isKinematic = true;
        }
    }

    void OnTriggerExit(Collider other)
    {
        if ((other.tag == "traffic" || other.tag == "playerCar") && --carsInside == 0)
        {
            GetComponentInParent<UnityEngine.AI.NavMeshAgent>().Resume();
            GetComponentInParent<Rigidbody>().isKinematic = false;
        }
    }
}
