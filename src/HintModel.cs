/*
 * Holds, as Inspector-set data, the panel and text field used to show hints and the two arrays of
 * hint lines; the class itself shows nothing and runs no logic.
 */
using UnityEngine;
using UnityEngine.UI;

public class HintModel : GameElements
{
    [Header("Hint Box to Display Hints")]
    public GameObject HintBox;              //Hint Box to Display Hints

    [Header("Text to Show the Hints")]
    public Text hintText;                   //Text to Show the Hints

    [Header("Hint to Display After First Destination")]
    public string[] hint1;                  //Hint to Display After First Destination

    [Header("Hint to Display After Second Destination")]
    public string[] hint2;                  //Hint to Display After Second Destination
}
