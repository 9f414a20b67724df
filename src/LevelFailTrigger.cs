/*
 * Calls GameOver the first time a Player-tagged collider enters, then deactivates itself so it
 * cannot fire again.
 */
using UnityEngine;

public class LevelFailTrigger : GameElements
{
    private void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Player")
        {
            game.controller.general.GameOver();
            this.gameObject.SetActive(false);
        }
    }
}
