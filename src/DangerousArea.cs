/*
 * Starts the OtherSource2 sound while a Player-tagged collider is inside this trigger, and stops
 * it when that collider leaves.
 */
using UnityEngine;

public class DangerousArea : GameElements
{
    private void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Player")
        {
            game.controller.sound.OtherSource2();
        }
    }
    private void OnTriggerExit(Collider other)
    {
        if (other.tag == "Player")
        {
            game.controller.sound.OtherSource2Stop();
        }
    }
}
