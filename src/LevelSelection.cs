/*
 * Builds the level-selection screen from saved progress. The Level preference marks the highest
 * unlocked level, which decides which buttons show their first child and which button is
 * highlighted. Each level's Star preference picks which medal child to show. Picking an unlocked
 * level stores it in the static levelSelected and loads ModeSelection; a locked pick shows the
 * LevelLocked panel. Volumes come from the preferences that the main menu writes, with 0.5 as the
 * default.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class LevelSelection : MonoBehaviour
{
    // MapSelect and lock level logic
    public float best_time = 0;
    public int medals = 0;
    public int index = 0;
    /// <summary>
    /// Highest unlocked level index, read from the Level preference; Select compares picks against
    /// it.
    /// </summary>
    public int currentLevel;
    public GameObject[] medal_images;           
  
    public GameObject AllLevels;
    public GameObject[] Medals;
    public Sprite[] pressedLevels;
    public Sprite[] LevelsimpleSprites;
    public Text timeText;
    public GameObject LevelLocked;
    /// <summary>
    /// Static, so the chosen level survives the scene loads that follow.
    /// </summary>
    public static int levelSelected;


    // sound code

    public AudioSource ad;
    public AudioClip btnclick;
    /// <summary>
    /// False until the first makeLevelSelected call, so the highlight made at startup does not also
    /// play a click and load the next scene.
    /// </summary>
    private bool isFirstTime;



    private void Awake()
    {
        MidatixMonetization.instance.LoadInterstitial();
    }
    private void Start()
    {
        
        // Runs before the medal pass; the Level preference read here defaults to 0 when unset,
        // which leaves only level 0 unlocked.
        SetTheLastUnlockedLevel();
        SoundVolumeSetting();
        GetAllLevelMedals();

        MidatixMonetization.instance.ShowInterstitialMediation();
    }
   
    private void GetAllLevelMedals()
    {
        for (int a = 0; a < AllLevels.transform.childCount; a++)
        {
            // A missing Star key returns 0, so child 0 is shown. If Star2 holds 3, child 3 of
            // Medals[2] is activated. Medals needs an entry for every child of AllLevels.
            int medalCount = PlayerPrefs.GetInt("Star" + a.ToString());
            Medals[a].transform.GetChild(medalCount).gameObject.SetActive(true);
        }
    }

    private void SoundVolumeSetting()
    {
         
                 

        // StartMusicVolume is set to 1 once the player has moved a volume slider; until then both
        // sources use 0.5.
        if (PlayerPrefs.GetInt("StartMusicVolume") == 1)
            {
                Camera.main.GetComponent<AudioSource>().volume = PlayerPrefs.GetFloat("MusicVolume");
            }
            else
            {
                Camera.main.GetComponent<AudioSource>().volume =0.5f;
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
    
    private void SetTheLastUnlockedLevel()
    {
        currentLevel = PlayerPrefs.GetInt("Level");
        lockedLevels(currentLevel);
        makeLevelSelected(currentLevel);
        ShowLevelSelectedSprite(currentLevel);
    }
    public void ShowLevelSelectedSprite(int val)
    {
        // Loops over LevelsimpleSprites, so AllLevels needs at least that many children and
        // pressedLevels needs the same length.
        for(int a=0; a < LevelsimpleSprites.Length; a++)
        {
            if(a == val)
            {
                AllLevels.transform.GetChild(a).GetComponent<Image>().sprite = pressedLevels[a];
            }
            else
            {
                AllLevels.transform.GetChild(a).GetComponent<Image>().sprite = LevelsimpleSprites[a];
            }
        }
    }
    /// <summary>
    /// Shows each button's first child only for levels above val. With 5 levels and val 2, levels 0
    /// to 2 hide it and levels 3 and 4 show it.
    /// </summary>
    public void lockedLevels(int val)
    {
        
        for (int a = 0; a < AllLevels.transform.childCount; a++)
        {
            if (a <= val)
            {
                AllLevels.transform.GetChild(a).GetChild(0).gameObject.SetActive(false);
            }
            else
            {
                AllLevels.transform.GetChild(a).GetChild(0).gameObject.SetActive(true);
            }
        }
    }

    /// <summary>
    /// Ignores levels above the saved Level. After the first call, a valid pick plays a click and
    /// goes straight to Select, which loads the next scene.
    /// </summary>
    public void makeLevelSelected(int level_no)
    {
        

        if (level_no <= PlayerPrefs.GetInt("Level"))
        {
            index = level_no;
            if(isFirstTime)
            {
                ad.PlayOneShot(btnclick);
                Select();
            }
            ShowLevelSelectedSprite(level_no);
            isFirstTime = true;
        }
    }

    public void Select()
    {
        ad.PlayOneShot(btnclick);
        // Compares against currentLevel, which is loaded at startup and reloaded by the Cross
        // button.
        if (index <= currentLevel)
        {
            levelSelected = index;
            SceneManager.LoadScene("ModeSelection");
        }
        else
        {
            LevelLocked.SetActive(true);
            Debug.Log("<anni");
        }
    }

    /// <summary>
    /// Cross closes the locked panel and redraws from saved progress; Back returns to the
    /// BusSelection scene. Any other name only plays the click.
    /// </summary>
    public void ChangeEvents(string name)
    {
        ad.PlayOneShot(btnclick);
        if (name == "Cross")
        {
            LevelLocked.SetActive(false);
            isFirstTime = false; // Shows the last unlocked level without selecting it
            SetTheLastUnlockedLevel();
        }
        else if(name =="Back")
        {
            SceneManager.LoadScene("BusSelection");
        }

        
    }
}
