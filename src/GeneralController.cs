/*
 * Runs the gameplay scene's flow for the chosen level and bus. OnEnable copies into
 * game.model.general the level and vehicle picked in earlier menus, plus the saved money and steer
 * mode. Start opens panel 7 with time frozen. btnEvents answers UI buttons by swapping panels
 * through activatingPanels, changing Time.timeScale or loading scenes. LevelComplete writes
 * medals, best time and the level unlock to PlayerPrefs. LevelComplete and GameOver each check the
 * flag the other sets, and either may delay its end panel through Invoke, which finds methods by
 * their string names.
 */
using UnityEngine;
using UnityEngine.SceneManagement;


public class GeneralController : GameElements {

    /// <summary>
    /// Holds the most recently awakened instance; Awake overwrites it without checking for an
    /// earlier one.
    /// </summary>
    public static GeneralController Instane = null;
    void Awake()
    {
        Instane = this ;
        

        // Hides the banner and preloads the interstitial and rewarded video, so they are ready
        // when pause, level end, failure or ShowVidd later ask for them.
        MidatixMonetization.instance.HideBannerAd();
        MidatixMonetization.instance.LoadInterstitial();
        MidatixMonetization.instance.LoadRewardedVideoAD();


    }
    void OnEnable()
    {
        // OnEnable runs before this component's Start, so selected_level and selected_vehicle are
        // already set when Start reads the objectives and ChangeSkyBox reads the vehicle.
        game.model.general.selected_level = LevelSelection.levelSelected; //Selecting Level
        game.model.general.MoneyText.text = PlayerPrefs.GetFloat("Money").ToString();
        game.model.general.MoneyText1.text = PlayerPrefs.GetFloat("Money").ToString();
        game.model.general.selected_vehicle = BusSelec.BusSelected;

        ActivateVehicle(game.model.general.selected_vehicle);//Bus Activation

        // GetInt returns 0 for a missing key, so a fresh install starts in steer mode 0, the one
        // the "Steering" button picks.
        SteerControlsSet(PlayerPrefs.GetInt("Steer"));// Steer Controls Activation

    }


   



    void Start()
    {
        BusSelec.isMoney = false;
        // Time stays frozen behind panel 7 until the "Ok" or "Resume" button sets timeScale back
        // to 1.
        activatingPanels(7);//Activating Panel
      
        Time.timeScale = 0;//Stoping Time
        game.model.general.objText.text = game.model.general.objectives[game.model.general.selected_level];//Loading Objectives
       
        PlayerPrefs.SetInt("FirstCycle", 1);
       
        PlayerPrefs.SetInt("FirstCycle", 1);

        game.controller.sound.ObjectiveMenu();

        ChangeSkyBox(); // Skybox changing

     }

   public void ShowVidd()
    {
        MidatixMonetization.instance.ShowRewardedVideoMediation();
    }
    /// <summary>
    /// Hides the reward panel, sets both the level's total time and the timer's start time to 82,
    /// sets the timer's isComplete flag and returns to panel 0.
    /// </summary>
    public void TimeReward()
    {
        game.model.general.RewardVideoPanel.SetActive(false);
        game.model.general.timer.TotalTime[game.model.general.selected_level] = 82;
        game.model.general.timer.timeStart = 82;
        game.model.general.timer.isComplete = true;
        activatingPanels(0);

    }
    void ChangeSkyBox()//This function is Changing SkyBox to Day or Night
    {
        // Mode 0 takes the day branch and any other value takes the night branch. Only the day
        // branch switches off the selected bus's headlights and sets a flat white ambient, so at
        // night both keep their scene values.
        if (ModeSelection.mode == 0)//This is a Day one that in a MODE Selection Box this Checks that Thing
        {
            RenderSettings.skybox = game.model.general.DayLight;

            game.model.general.player_vehicles[game.model.general.selected_vehicle].GetComponent<CarFeatures>().HeadLights.SetActive(false);

            RenderSettings.ambientMode = UnityEngine.Rendering.AmbientMode.Flat;
            RenderSettings.ambientLight = Color.white;
            RenderSettings.reflectionIntensity = 0.5f;
            game.model.general.DirectionalLight.color = Color.white;
            game.model.general.DirectionalLight.intensity = 0.5f;
        }
        else
        {
            RenderSettings.ambientIntensity = 1.0f;
            RenderSettings.reflectionIntensity = 0;
            RenderSettings.skybox = game.model.general.Night;
            game.model.general.DirectionalLight.color = Color.white; 
            game.model.general.DirectionalLight.intensity = 0.8f;

       

        }


    }//Changing skyBox in Day night



    void Update()
    {


    }
    void SetMedals(int lvl_no, int current_medal)
    {

        // A missing key reads as 0, so the first result is always stored. After that, a result
        // only replaces the stored value when it is equal or higher: with 2 stored, a 1 leaves 2
        // and a 3 stores 3.
        if (current_medal >= PlayerPrefs.GetInt("Star" + lvl_no))
        {
            PlayerPrefs.SetInt("Star" + lvl_no, current_medal);
        }

    }//Setting Medals
    void SetBestTime(int lvl_no, int currentTime)
    {

        // A stored 0 counts as no time yet and is always overwritten. Otherwise a lower or equal
        // time replaces it: with 95 stored, 80 stores 80 and 100 leaves 95.
        if (PlayerPrefs.GetInt("Time" + lvl_no) == 0)
        {
            PlayerPrefs.SetInt("Time" + lvl_no, currentTime);
        }
        else if (currentTime <= PlayerPrefs.GetInt("Time" + lvl_no))
        {
            PlayerPrefs.SetInt("Time" + lvl_no, currentTime);
        }



    }//Setting Best Time


    /// <summary>
    /// Every click plays the button sound first. The name is then matched against fixed strings,
    /// and an unmatched name does nothing more.
    /// </summary>
    public void btnEvents(string name)
    {
        game.controller.sound.ButtonClick();
        if (name == "Pause")
        {
            
            // Pausing freezes time before showing panel 1, the pause music and an interstitial.
            Time.timeScale = 0;
            activatingPanels(1);
            game.controller.sound.PauseMenu();
            MidatixMonetization.instance.showInterstitialAd();
        }//Pause button
        else if (name == "Ok")
        {
            activatingPanels(0);
            Time.timeScale = 1;
            game.controller.sound.GamePlay();
        }//Ok button
        else if (name == "Resume")
        {
            Time.timeScale = 1;
            activatingPanels(0);
            game.controller.sound.GamePlay();
        }//Resume button
        else if (name == "Next")
        {
            // The incremented static survives the scene load, and OnEnable copies it into
            // selected_level the next time this controller is enabled.
            LevelSelection.levelSelected++;
            SceneManager.LoadScene("Loading");
        }//Next button
        else if (name == "Restart")
        {
           
            // Time.timeScale is global and carries over scene loads, so it is reset to 1 before
            // leaving. Otherwise the next scene could start frozen after a pause.
            Time.timeScale = 1;
            SceneManager.LoadScene("GamePlay");
        }//Restart button
        else if (name == "Home")
        {
            Time.timeScale = 1;
            SceneManager.LoadScene("MainMenu");
        }//Home button
        else if (name == "RateUs")
        {
            PlayerPrefs.SetInt("RateUs", 1);

        }

        else if (name == "Game1")
        {

        }
        else if (name == "Game2")
        {

        }
        else if (name == "Game3")
        {

        }
        else if (name == "Dismiss")
        {
            game.model.general.RateUsDialogue.SetActive(false);
        }
        else if (name == "LikeIt")
        {
            PlayerPrefs.SetInt("RateUs", 1);
            game.model.general.RateUsDialogue.SetActive(false);
        }
        else if (name == "Tilt")
        {
            // Tilt, Steering and Buttons map to indices 2, 0 and 1 of steeringControls and
            // GamePlaySteers.
            SteerControlsSet(2);

        }
        else if (name == "Steering")
        {
            SteerControlsSet(0);

        }
        else if (name == "Buttons")
        {
            SteerControlsSet(1);

        }
    }
    /// <summary>
    /// Only index val stays active. A val outside the array hides every panel.
    /// </summary>
    public void activatingPanels(int val)
    {
        for (int i = 0; i < game.model.general.panels.Length; i++)
        {
            if (i == val)
            {
                game.model.general.panels[i].SetActive(true);
            }
            else
                game.model.general.panels[i].SetActive(false);
        }
    }





    public void LevelComplete()
    {
        // The isGameOver check stops a completion after a failure. isLevelComplete, set at the
        // end, in turn stops GameOver from showing its fail panel afterwards.
        if (!game.model.general.isGameOver)
        {
            

            // A kinematic rigidbody stops the physics from moving the bus while it is snapped onto
            // child 0 of the last reached destination. ActivateNextDestinationPoint increments
            // before calling here, so with 3 destinations currentDestination is 3 and index 2 is
            // used.
            game.model.general.player_vehicles[game.model.general.selected_vehicle].GetComponent<Rigidbody>().isKinematic = true;

            game.model.general.player_vehicles[game.model.general.selected_vehicle].GetComponent<Transform>().position = game.view.level.level_no[game.model.general.selected_level].destination_point[game.controller.level.currentDestination - 1].transform.GetChild(0).GetComponent<Transform>().position;
            game.model.general.player_vehicles[game.model.general.selected_vehicle].GetComponent<Transform>().rotation = game.view.level.level_no[game.model.general.selected_level].destination_point[game.controller.level.currentDestination - 1].transform.GetChild(0).GetComponent<Transform>().rotation;

            activatingPanels(6);
            int medals = game.model.general.timer.currentMedals;
            // The consumed time is floored before storing, so 73.9 seconds is saved as 73.
            int time = Mathf.FloorToInt(game.model.general.timer.TimeConsumeInLevel);
            SetMedals(game.model.general.selected_level, medals);
            SetBestTime(game.model.general.selected_level, time);
            game.model.general.timer.isComplete = false;
          

           

            

            // The end panel and the object changes each either wait their configured delay through
            // Invoke or run at once.
            if (game.model.level.isLevelEndTime)
            {
                Invoke("CompletelyLevelEnd", game.model.level.EndTime);
            }
            else
                CompletelyLevelEnd();



          

            if (game.model.level.isActivationDeactivationDelay)
            {
                Invoke("ActivateDeactiveObjectsAtLevelComplete", game.model.level.ActivationDeactivationDelayTime);
            }
            else
                ActivateDeactiveObjectsAtLevelComplete();


            if(game.model.level.isLevelCompleteExtraText)
            {
                game.model.level.levelCompleteText.text = game.model.level.CompletedText;
                game.model.level.levelCompleteText.gameObject.SetActive(true);
            }
            else
                game.model.level.levelCompleteText.gameObject.SetActive(false);




            game.model.general.isLevelComplete = true;
        }

    }
    void ActivateDeactiveObjectsAtLevelComplete()
    {
        game.controller.level.ActivateObjectsAfterLevelComplete();
        game.controller.level.DeactivateObjectsAfterLevelComplete();
    }
    void CompletelyLevelEnd()
    {
        // Level index 9 takes panel 5 and never changes "Level". For other levels the unlock only
        // advances when the played level equals the stored "Level": with 4 stored, finishing 4
        // stores 5, while replaying 2 leaves 4.
        if (game.model.general.selected_level == 9)
            activatingPanels(5);
        else
        {
            if (PlayerPrefs.GetInt("Level") == game.model.general.selected_level)
            {
                PlayerPrefs.SetInt("Level", PlayerPrefs.GetInt("Level") + 1);

            }
            activatingPanels(2);
        }


        game.controller.sound.LevelComplete();

        MidatixMonetization.instance.ShowUnityInterstitial();

    }
    public void TimesUp()
    {
        // Shows panel 4, then turns on the reward video panel separately, after activatingPanels
        // has run.
        Debug.Log("TimesUp");
        activatingPanels(4);
        game.model.general.RewardVideoPanel.SetActive(true);

        game.controller.sound.LevelFail();

        MidatixMonetization.instance.ShowUnityInterstitial();
    }
          
    public void TimesUpClsoe()
    {
        game.model.general.RewardVideoPanel.SetActive(false);
    }



    public void GameOver()
    {

        // isGameOver is set first, so any later LevelComplete call is ignored. The fail panel is
        // skipped if the level was already completed, but the fail sound always plays.
        game.model.general.isGameOver = true;
        if(game.model.level.isLevelFailedExtraText)
        {
            game.model.level.levelFailedText.text = game.model.level.FailedText;
            game.model.level.levelFailedText.gameObject.SetActive(true);
        }
        else
            game.model.level.levelFailedText.gameObject.SetActive(false);




        if (!game.model.general.isLevelComplete)
        {

            if(game.model.level.isGameOverDelay)
            {
                Invoke("GameOverDelay", game.model.level.GameOverDelay);
            }
            else
                GameOverDelay();

        }
   
        game.controller.sound.LevelFail();
      


    }
    public void GameOverDelay()
    {
        // Shows the failure panel, hides the fade animator's object and shows an interstitial. It
        // is also run by name through Invoke.
        activatingPanels(3);
        game.model.level.FadeInAndOut.gameObject.SetActive(false);
        MidatixMonetization.instance.ShowUnityInterstitial();
    }


    public void ActivateVehicle(int val)//Activation of a Buses
    {
        // Also copies the saved steer mode into steerSaved. Then it activates only the vehicle at
        // index val.
        game.model.general.steerSaved = PlayerPrefs.GetInt("Steer");
        for (int i = 0; i < game.model.general.player_vehicles.Length; i++)
        {
            if (i == val)
            {
                game.model.general.player_vehicles[i].SetActive(true);
            }
            else
                game.model.general.player_vehicles[i].SetActive(false);
        }
    }

    public void SteerControlsSet(int val)
    {
        // The mode is saved first and read back for the comparison. The chosen button gets its
        // pressed sprite and its gameplay control; every other button gets its disabled sprite and
        // its control hidden. pressedSprites and GamePlaySteers are indexed in step with
        // steeringControls.
        PlayerPrefs.SetInt("Steer", val);
        for (int i = 0; i < game.model.general.steeringControls.Length; i++)
        {
            if (i == PlayerPrefs.GetInt("Steer"))
            {
                game.model.general.steeringControls[i].GetComponent<UnityEngine.UI.Image>().sprite = game.model.general.pressedSprites[i];
                game.model.general.GamePlaySteers[i].SetActive(true);
            }
            else
            {
                game.model.general.steeringControls[i].GetComponent<UnityEngine.UI.Image>().sprite = game.model.general.steeringControls[i].GetComponent<UnityEngine.UI.Button>().spriteState.disabledSprite;
                game.model.general.GamePlaySteers[i].SetActive(false);

            }

        }
    }//seting Steering and buttons Control




}
