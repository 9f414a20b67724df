/*
 * Spins three transforms about their local Z axes every frame at fixed rates in degrees per
 * second: outer 50 forwards, middle 90 backwards, inner 90 forwards.
 */
using UnityEngine;

public class PlayRotation : MonoBehaviour{
    public Transform outer;                
    public Transform middle;                
    public Transform inner;


    // Use this for initialization
    void Start()
    {
    }

	// Update is called once per frame
	void Update () {

        outer.Rotate(0, 0, 50 * Time.deltaTime);
        middle.Rotate(0, 0, -90 * Time.deltaTime);
        inner.Rotate(0, 0, 90 * Time.deltaTime);
	}
}
