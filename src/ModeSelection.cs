/*
 * Applies the saved music and sound volumes, with 0.5 as the default, and lets the player pick a
 * game mode. The pick is stored in the static mode so that it survives the switch to the Loading
 * scene; Back returns to level selection.
 */
using UnityEngine;
using UnityEngine.SceneManagement;


public class ModeSelection : MonoBehaviour
{
    /// <summary>
    /// Stays at 1 until Mode is called, and keeps its value across scene loads because it is
    /// static.
    /// </summary>
    public static int mode = 1;

    public AudioSource ad;
    public AudioClip btnclick;
    void Start()
    {
        SoundVolumeSetting();

        

    }

    private void SoundVolumeSetting()
    {


        if (PlayerPrefs.GetInt("StartMusicVolume") == 1)
        {
            Camera.main.GetComponent<AudioSource>().volume = PlayerPrefs.GetFloat("MusicVolume");
        }
        else
        {
            Camera.main.GetComponent<AudioSource>().volume = 0.5f;
        }

        if (PlayerPrefs.GetInt("StartSoundVolume") == 1)

        {
            ad.volume = PlayerPrefs.GetFloat("SoundVolume");
        }
        else
        {
            ad.volume = 0.5f;
        }

    }

    public void Mode(int val)
    {
        ad.PlayOneShot(btnclick);
        mode = val;
         // The click is started just before the scene change.
         SceneManager.LoadScene("Loading");
    }

    public void Back()
    {
        ad.PlayOneShot(btnclick);
        SceneManager.LoadScene("LevelSelection");
    }
    void Update()
    {

    }

}
