/*
 * Runs the main menu. It shows one panel at a time, applies the saved mute states and volumes to
 * the camera music source and the button source, and keeps the sliders in step with them. It
 * persists the steering choice in the Steer preference, which PlayerController reads every frame.
 * Button handlers are routed by name through BtnEvents. On Awake it asks the monetization instance
 * for a banner and an interstitial.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class MainMenu : MonoBehaviour
{
    public GameObject[] panels;
    public GameObject[] steeringControls;

    public AudioSource ad;
    public AudioClip ac;
    public Sprite[] pressedSprites;
    public GameObject btn;
    public Slider musics;
    public Slider sounds;

    public static float musicVolume;
    public static float soundVolume;
    public string Package;
    private void Awake()
    {
        MidatixMonetization.instance.showBannerAd();
        MidatixMonetization.instance.LoadInterstitial();
    }

    void Start()
    {
        SoundVolumeSetting();
        
            // A RemoveAds value of 1 hides btn.
            if (PlayerPrefs.GetInt("RemoveAds") == 1)
            {
                btn.SetActive(false);
            }

       

        // When no volume has been saved yet, both the sources and the sliders start at 0.5; when
        // one has been saved, SoundVolumeSetting has already loaded it.
        if (PlayerPrefs.GetInt("StartMusicVolume") == 0)
        {
            Camera.main.GetComponent<AudioSource>().volume = 0.5f;
            musics.value = 0.5f;
        }
            if (PlayerPrefs.GetInt("StartSoundVolume") == 0)
            {
                ad.volume = 0.5f;
                sounds.value = 0.5f;
            }
        activatingPanels(0);
        
    }

    /// <summary>
    /// Activates only the panel at index val and deactivates all the others. Panel 0 is the main
    /// panel, 1 is settings and 2 is the exit prompt whose Yes button quits.
    /// </summary>
    private void activatingPanels(int val)
    {
        for (int a = 0; a < panels.Length; a++)
        {
            if (a == val)
            {
                panels[a].SetActive(true);
            }
            else
            {
                panels[a].SetActive(false);
            }
        }
    }


    /// <summary>
    /// Sets the StartMusicVolume flag so that this scene and later scenes load the saved value
    /// instead of the 0.5 default.
    /// </summary>
    public void onMusicVolumeChange()
    {
        PlayerPrefs.SetInt("StartMusicVolume", 1);
        Camera.main.GetComponent<AudioSource>().volume = musics.value;
      PlayerPrefs.SetFloat("MusicVolume",musics.value);

    }


    public void onSoundVolumeChange()
    {
        PlayerPrefs.SetInt("StartSoundVolume", 1);
        ad.volume =sounds.value;
        PlayerPrefs.SetFloat("SoundVolume", sounds.value);
    }


    private void SoundVolumeSetting()
    {
      
            // SoundSystem and MusicSystem store 1 for muted and 0 or unset for audible.
            ad.mute = PlayerPrefs.GetInt("SoundSystem") == 1;                                   // Saved Mute States
            Camera.main.GetComponent<AudioSource>().mute = PlayerPrefs.GetInt("MusicSystem") == 1;

            if (PlayerPrefs.GetInt("StartMusicVolume") == 1)
            {
                Camera.main.GetComponent<AudioSource>().volume = PlayerPrefs.GetFloat("MusicVolume");
                musics.value = PlayerPrefs.GetFloat("MusicVolume");
            }

            if (PlayerPrefs.GetInt("StartSoundVolume") == 1)

            {
                ad.volume = PlayerPrefs.GetFloat("SoundVolume");
                sounds.value = PlayerPrefs.GetFloat("SoundVolume");

            }
        
    }

    public void BtnEvents(string name)
    {
        // The click plays before the name is matched, so every name, including one that matches
        // nothing, makes a sound.
        ad.PlayOneShot(ac);
        if (name == "Play")
        {
            SceneManager.LoadScene("BusSelection");
        }
        else if (name == "RateUs")
        {
            Application.OpenURL("https://play.google.com/store/apps/details?id=" + Package);
        }
        else if (name == "MoreApp" || name == "Game1" || name == "Game2" || name == "Game3")
        {

        }
        else if (name == "Settings")
        {
            // Redraws the steering buttons from the saved choice before opening settings; an unset
            // Steer reads as 0, the steering wheel.
            SteerControlsSet(PlayerPrefs.GetInt("Steer"));
            activatingPanels(1);
        }
        else if (name == "Exit")
        {
            activatingPanels(2);
            MidatixMonetization.instance.ShowUnityInterstitial();
        }
        else if (name == "Yes")
        {
            Application.Quit();
        }
        else if(name =="No")
        {
            activatingPanels(0);
            MidatixMonetization.instance.showInterstitialAd();

        }
        else if(name == "Cross")
        {
            activatingPanels(0);
        }
        else if (name == "Tilt")
        {
            SteerControlsSet(2);
        }
        else if (name == "Steering")
        {
            SteerControlsSet (0);
        }
        else if (name == "Buttons")
        {
            SteerControlsSet(1);
        }
        else if (name == "Sounds")
        {
            // Flips SoundSystem between 0 and 1 and mutes or unmutes the button source to match. A
            // stored value other than 0 or 1 leaves both unchanged.
            if (PlayerPrefs.GetInt("SoundSystem") == 0)
            {
                PlayerPrefs.SetInt("SoundSystem", 1);
                ad.mute = true;
            }
           else if (PlayerPrefs.GetInt("SoundSystem") == 1)
            {
                PlayerPrefs.SetInt("SoundSystem", 0);
                ad.mute = false;
            }
        }
        else if (name == "Music")
        {
            if (PlayerPrefs.GetInt("MusicSystem") == 0)
            {
                PlayerPrefs.SetInt("MusicSystem", 1);
                Camera.main.GetComponent<AudioSource>().mute = true;
            }
            else if (PlayerPrefs.GetInt("MusicSystem") == 1)
            {
                PlayerPrefs.SetInt("MusicSystem", 0);
                Camera.main.GetComponent<AudioSource>().mute = false;
            }
        }


    }
    /// <summary>
    /// Saves val as Steer: 0 is the steering wheel, 1 is buttons and 2 is tilt. It then shows the
    /// pressed sprite on the matching button, so pressedSprites needs as many entries as
    /// steeringControls.
    /// </summary>
    public void SteerControlsSet(int val)
    {
        PlayerPrefs.SetInt("Steer",val);
        for (int a = 0; a < steeringControls.Length; a++)
        {
            if ( a == PlayerPrefs.GetInt("Steer"))
            {
                steeringControls[a].GetComponent<Image>().sprite = pressedSprites[a];
            }
            else
            {
                // Buttons that are not selected take their Button's disabled sprite from the
                // sprite state as their normal look.
                steeringControls[a].GetComponent<Image>().sprite = steeringControls[a].GetComponent<Button>().spriteState.disabledSprite;
            }
        }
    }

}
