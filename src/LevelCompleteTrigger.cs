/*
 * Fills the Parking progress value while a Player-tagged collider stays inside this trigger. Once
 * the value passes 0.9, it activates the next destination point, deactivates this trigger and
 * removes its minimap item. Leaving the trigger hides the Parking object and resets its value to
 * 0, so the wait starts over.
 */
using UnityEngine;

public class LevelCompleteTrigger : GameElements
{
    private bool isComplete;

    private void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Player")
        {
            game.model.general.Parking.gameObject.SetActive(true);
            game.model.general.Parking.value = 0;

        }
    }

    private void OnTriggerExit(Collider other)
    {
        if (other.tag == "Player")
        {
            game.model.general.Parking.value += Time.deltaTime;
            game.model.general.Parking.gameObject.SetActive(false);
            game.model.general.Parking.value = 0;
        }
    }
    private void OnTriggerStay(Collider other)
    {
        if (other.tag == "Player")
        {
            game.model.general.Parking.gameObject.SetActive(true);
            game.model.general.Parking.value += Time.deltaTime;
            if (game.model.general.Parking.value > 0.9f)
            {
                // LevelComplete runs before isComplete is set, so the first frame past 0.9 only
                // raises the flag and the next stay frame completes the level. At 60 frames per
                // second that means about 54 frames of staying, then one more.
                LevelComplete();

                isComplete = true;
            }
        }
    }

    /// <summary>
    /// Acts only once isComplete is true, and clears the flag after this object is deactivated.
    /// </summary>
    private void LevelComplete()
    {
        if (isComplete)
        {
            game.controller.level.ActivateNextDestinationPoint();
            this.gameObject.SetActive(false);
            isComplete = false;
            GetComponent<bl_MiniMapItem>().DestroyItem(true);
            game.model.general.Parking.gameObject.SetActive(false);
        }
    }

}
