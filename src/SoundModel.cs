/*
 * Holds, as Inspector-set fields, the audio sources the game plays through, the clips it can play
 * and the car objects carrying sounds; it has no logic of its own.
 */
using UnityEngine;

public class SoundModel : GameElements
{
    /// <summary>
    /// Separate sources let several sounds play at once, since one AudioSource plays one clip at a
    /// time through Play.
    /// </summary>
    [Header("All Audio Sources")]
    public AudioSource CameraSource;                // Source For Camera Sounds
    public AudioSource PanelsSource;                // Source For Panels Sounds
    public AudioSource LevelsSource;                // Source For Levels Sounds
    public AudioSource ButtonSource;                // Source For Button Sounds
    public AudioSource OtherSource1;                // Source For Other Sounds 1
    public AudioSource OtherSource2;                // Source For Other Sounds 2

    [Header("All Audio Clips")]
    public AudioClip GamePlay;                      // Sound Clip For Gameplay
    public AudioClip PauseMenu;                     // Sound Clip For Pausemenu       
    public AudioClip LevelComplete;                 // Sound Clip For LevelComplete
    public AudioClip LevelFailed;                   // Sound Clip For LevelFailed
    public AudioClip ButtonClick;                   // Sound Clip For ButtonClick
    public AudioClip ObjectiveMenu;                 // Sound Clip For ObjectiveMenu
    public AudioClip OtherClip1;                    // Sound Clip For Other Uses 1
    public AudioClip OtherClip2;                    // Sound Clip For Other Uses 2

    /// <summary>
    /// Stored as GameObjects rather than AudioSource references, so the AudioSource component must
    /// be fetched from each entry before use.
    /// </summary>
    public GameObject[] CarsAudioSources;           // Audio Sources On All Cars To Play Sounds
}
