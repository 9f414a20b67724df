/*
 * Holds, as Inspector-set data, the switches, delays, texts and per-level objects that the general
 * and level controllers read to run the level flow; it has no logic of its own. The object arrays
 * are indexed by level number.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelModel : GameElements
{
    [Header("Delay Before Level Complete Panel")]
    public bool isLevelEndTime;                             // Wait Before Level Complete Panel
    public float EndTime;                                   // Seconds to Wait

    [Header("Delay Before Objects Activation and Deactivation")]
    public bool isActivationDeactivationDelay;              // Wait Before Switching Objects
    public float ActivationDeactivationDelayTime;           // Seconds to Wait

    [Header("Extra Text on Level Complete")]
    public bool isLevelCompleteExtraText;                   // Show Extra Text on Level Complete
    public Text levelCompleteText;                          // Text to Show it In
    public string CompletedText;                            // Text Shown

    [Header("Extra Text on Level Failed")]
    public bool isLevelFailedExtraText;                     // Show Extra Text on Level Failed
    public Text levelFailedText;                            // Text to Show it In
    public string FailedText;                               // Text Shown

    [Header("Delay Before Game Over Panel")]
    public bool isGameOverDelay;                            // Wait Before Game Over Panel
    public float GameOverDelay;                             // Seconds to Wait

    [Header("Fade In and Out Between Destinations")]
    public Animator FadeInAndOut;                           // Fade Animator
    public bool isSimple;                                   // No Changes Between Destinations
    public bool isFadeOutEffect;                            // Fade at Each Destination
    public float FadeInOutTime;                             // Seconds Before Fade Hides

    [Header("Hint Box Between Destinations")]
    public bool isDisplayBox;                               // Show Hint Box
    public bool isBoxDelay;                                 // Wait Before Hint Box
    public float HintBoxDelayTime;                          // Seconds to Wait
    public float HintBoxDisplayTime;                        // Seconds Hint Box Stays

    [Header("Objects Switched at First Destination")]
    public bool is1stDestinationActivation;                 // Activate Objects at First Destination
    public GameObject[] FirstDestinationActivation;         // Objects to Activate Per Level
    public bool is1stDestinationDeactivation;               // Deactivate Objects at First Destination
    public GameObject[] FirstDestinationDeactivation;       // Objects to Deactivate Per Level

    [Header("Objects Switched at Second Destination")]
    public bool is2ndDestinationActivation;                 // Activate Objects at Second Destination
    public GameObject[] SecondDestinationActivation;        // Objects to Activate Per Level
    public bool is2ndDestinationDeactivation;               // Deactivate Objects at Second Destination
    public GameObject[] SecondDestinationDeactivation;      // Objects to Deactivate Per Level

    [Header("Objects Switched at Level End")]
    public bool isLevelEndActivation;                       // Activate Objects at Level End
    public GameObject[] LevelEndActivation;                 // Objects to Activate Per Level
    public bool isLevelEndDeactivation;                     // Deactivate Objects at Level End
    public GameObject[] LevelEndDeactivation;               // Objects to Deactivate Per Level
}
