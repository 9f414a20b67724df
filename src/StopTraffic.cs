/*
 * Halts a traffic car while another car or the player's car is inside this trigger, and restarts
 * it when that object leaves.
 */
using UnityEngine;

public class StopTraffic : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {

    }

    void OnTriggerEnter(Collider other)
    {
        if(other.tag == "traffic" || other.tag == "playerCar")
        {
            // GetComponentInParent also searches this object, so the trigger can sit on the car or
            // on a child; a kinematic body is not pushed by physics while stopped.
            GetComponentInParent<UnityEngine.AI.NavMeshAgent>().Stop();
            GetComponentInParent<Rigidbody>().isKinematic = true;
        }
    }

    void OnTriggerExit(Collider other)
    {
        if (other.tag == "traffic" || other.tag == "playerCar")
        {
            GetComponentInParent<UnityEngine.AI.NavMeshAgent>().Resume();
            GetComponentInParent<Rigidbody>().isKinematic = false;
        }
    }
}
