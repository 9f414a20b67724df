/*
 * Gathers public links to the general, level, sound, camera and player controllers, so other
 * scripts can reach them all through this one object.
 */
using UnityEngine;

public class Controller : GameElements
{
    public GeneralController general;
    public LevelController level;
    public SoundController sound;
    public CameraController camera;
    public PlayerController player;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
