/*
 * Gives subclasses the scene's Game object; each read of game runs a fresh scene search.
 */
using UnityEngine;

public class GameElements : MonoBehaviour
{
    public Game game
    {
        get
        {
            return FindObjectOfType<Game>();
        }
    }
}
