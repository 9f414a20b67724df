/*
 * Moves its object along its own forward direction in world space at two units per second, scaled
 * by frame time so the speed holds across frame rates.
 */
using UnityEngine;

public class MoveForward : MonoBehaviour
{
    public bool isRunning = false;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        if (isRunning)
        {
            transform.Translate(transform.forward * 2 * Time.deltaTime, Space.World);
        }
        else
        {
            transform.Translate(transform.forward * 2 * Time.deltaTime, Space.World);
        }
    }
}
