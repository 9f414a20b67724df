/*
 * Holds references to the level data and the scene cameras for other scripts; it has no per-frame
 * logic.
 */
using UnityEngine;

public class View : GameElements {

    public Levels level;                // All Levels
    public GameObject[] Camera;         // Cameras Scene 1 , Scene 2 , Scene 3
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
}
