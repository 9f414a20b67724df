/*
 * Tracks the bus's progress through the selected level's destination points. Start shows only the
 * selected level, places the selected vehicle at its starting point and resets currentDestination
 * to 0. Each ActivateNextDestinationPoint call advances the count, shows the fare, freezes the bus
 * and schedules MoneyCalculation to credit the fare. Reaching the last point hands over to
 * game.controller.general.LevelComplete. Otherwise the next point appears, and on non-simple
 * levels the first two arrivals run timed fades, hint boxes and per-level object changes. Invoke
 * calls methods by their string names, so renaming those methods silently stops them from running.
 */
using UnityEngine;

public class LevelController : GameElements {

    /// <summary>
    /// Counts the destinations reached. GeneralController.LevelComplete reads it minus one as the
    /// index of the last reached point.
    /// </summary>
    public int currentDestination;
    bool isControlSwitch;
    void OnEnable()
    {
        
    }
    void Start () {

        // Level activation and the vehicle move happen here. They rely on
        // GeneralController.OnEnable having already copied selected_level and selected_vehicle.
        ActivateTheSelectedLevel();//Activate Selected Level
        SetTheActiveLevelStartingPosition();//Resetting Bus Position
        currentDestination = 0;//Setting Current Destination

    }

    void Update()
    {

    }

    public void ActivateTheSelectedLevel()
    {
        for (int i = 0; i < game.view.level.AllLevels.Length; i++)
        {
            if (i == game.model.general.selected_level)
            {
                game.view.level.AllLevels[i].SetActive(true);
            }
            else
                game.view.level.AllLevels[i].SetActive(false);

        }
    }//Checking Selection and Activating that level


    public void SetTheActiveLevelStartingPosition()
    {

        // Only the selected vehicle is moved. Position and rotation come from the selected level's
        // starting_point.
        game.model.general.player_vehicles[game.model.general.selected_vehicle].GetComponent<Transform>().position = game.view.level.level_no[game.model.general.selected_level].starting_point.GetComponent<Transform>().position;
        game.model.general.player_vehicles[game.model.general.selected_vehicle].GetComponent<Transform>().rotation = game.view.level.level_no[game.model.general.selected_level].starting_point.GetComponent<Transform>().rotation;


    }//Transfering to Starting Point

    void MoneyGains()
    {
        // Shows the fare for the destination just reached in both money texts. Vehicles 0 to 3 use
        // multipliers of 1, 1.2, 1.4 and 1.75: with a fare of 100, vehicle 3 shows 175. Only
        // destinations 1 to 3, and only vehicles 0 to 3, change the text; any other case leaves it
        // as it was.
        if (currentDestination == 1)
        {
            if (game.model.general.selected_vehicle == 0)
            {
                game.model.general.MoneyGained.text = game.model.general.firstDestinationFare[game.model.general.selected_level].ToString();
                game.model.general.MoneyGained1.text = game.model.general.firstDestinationFare[game.model.general.selected_level].ToString();
            }
            else if (game.model.general.selected_vehicle == 1)
            {
                game.model.general.MoneyGained.text = ((game.model.general.firstDestinationFare[game.model.general.selected_level]) * 1.2f).ToString();
                game.model.general.MoneyGained1.text = ((game.model.general.firstDestinationFare[game.model.general.selected_level]) * 1.2f).ToString();

            }
            else if (game.model.general.selected_vehicle == 2)
            {
                game.model.general.MoneyGained.text = ((game.model.general.firstDestinationFare[game.model.general.selected_level]) * 1.4f).ToString();
                game.model.general.MoneyGained1.text = ((game.model.general.firstDestinationFare[game.model.general.selected_level]) * 1.4f).ToString();

            }
            else if (game.model.general.selected_vehicle == 3)
            {
                game.model.general.MoneyGained.text = ((game.model.general.firstDestinationFare[game.model.general.selected_level]) * 1.75f).ToString();
                game.model.general.MoneyGained1.text = ((game.model.general.firstDestinationFare[game.model.general.selected_level]) * 1.75f).ToString();

            }
        }
        else if (currentDestination == 2)
        {
            if (game.model.general.selected_vehicle == 0)
            {
                game.model.general.MoneyGained.text = game.model.general.SecondDestinationFare[game.model.general.selected_level].ToString();
                game.model.general.MoneyGained1.text = game.model.general.SecondDestinationFare[game.model.general.selected_level].ToString();
            }
            else if (game.model.general.selected_vehicle == 1)
            {
                game.model.general.MoneyGained.text = ((game.model.general.SecondDestinationFare[game.model.general.selected_level]) * 1.2f).ToString();
                game.model.general.MoneyGained1.text = ((game.model.general.SecondDestinationFare[game.model.general.selected_level]) * 1.2f).ToString();
            }
            else if (game.model.general.selected_vehicle == 2)
            {
                game.model.general.MoneyGained.text = ((game.model.general.SecondDestinationFare[game.model.general.selected_level]) * 1.4f).ToString();
                game.model.general.MoneyGained1.text = ((game.model.general.SecondDestinationFare[game.model.general.selected_level]) * 1.4f).ToString();
            }
            else if (game.model.general.selected_vehicle == 3)
            {
                game.model.general.MoneyGained.text = ((game.model.general.SecondDestinationFare[game.model.general.selected_level]) * 1.75f).ToString();
                game.model.general.MoneyGained1.text = ((game.model.general.SecondDestinationFare[game.model.general.selected_level]) * 1.75f).ToString();
            }
        }
        else if (currentDestination == 3)
        {
            if (game.model.general.selected_vehicle == 0)
            {
                game.model.general.MoneyGained.text = game.model.general.ThirdDestinationFare[game.model.general.selected_level].ToString();
                game.model.general.MoneyGained1.text = game.model.general.ThirdDestinationFare[game.model.general.selected_level].ToString();
            }
            else if (game.model.general.selected_vehicle == 1)
            {
                game.model.general.MoneyGained.text = ((game.model.general.ThirdDestinationFare[game.model.general.selected_level]) * 1.2f).ToString();
                game.model.general.MoneyGained1.text = ((game.model.general.ThirdDestinationFare[game.model.general.selected_level]) * 1.2f).ToString();


            }
            else if (game.model.general.selected_vehicle == 2)
            {
                game.model.general.MoneyGained.text = ((game.model.general.ThirdDestinationFare[game.model.general.selected_level]) * 1.4f).ToString();
                game.model.general.MoneyGained1.text = ((game.model.general.ThirdDestinationFare[game.model.general.selected_level]) * 1.4f).ToString();

            }
            else if (game.model.general.selected_vehicle == 3)
            {
                game.model.general.MoneyGained.text = ((game.model.general.ThirdDestinationFare[game.model.general.selected_level]) * 1.75f).ToString();
                game.model.general.MoneyGained1.text = ((game.model.general.ThirdDestinationFare[game.model.general.selected_level]) * 1.75f).ToString();
            }

        }

    } //Displaying Money Gained
    public void ActivateNextDestinationPoint()
    {
      
        
        // Incrementing first makes currentDestination equal the number of points reached, which is
        // what MoneyGains and the length check below expect.
        currentDestination++;
        MoneyGains();
        // The bus stays kinematic while the fare is shown. It is released by MoneyCalculation, or
        // by DactiveFirst or DactiveSecond.
        game.model.general.player_vehicles[game.model.general.selected_vehicle].GetComponent<Rigidbody>().isKinematic = true;//Making Kinematic
        game.model.general.MoneyCollected.gameObject.SetActive(true);
        game.model.general.MoneyCollected1.gameObject.SetActive(true);
     
        // MoneyCalculation reads currentDestination when it fires, not when it is scheduled. A
        // second arrival within 2.4 seconds would therefore credit the newer destination's fare.
        Invoke("MoneyCalculation", 2.4f);
        

        // With 3 points, the third arrival makes the count 3 and completes the level. Earlier
        // arrivals activate the point at the new index.
        if (currentDestination >= game.view.level.level_no[game.model.general.selected_level].destination_point.Length)
        {//After Work



            game.controller.general.LevelComplete();//Level Cpmpletion Function

        }

        else
        {

           game.view.level.level_no[game.model.general.selected_level].destination_point[currentDestination].SetActive(true);//Activating Destination Point
           
           // Child 1 of each destination point carries the minimap item that is enabled here, so
           // the point shows on the minimap once it is active.
           game.view.level.level_no[game.model.general.selected_level].destination_point[currentDestination].transform.GetChild(1).GetComponent<bl_MiniMapItem>().enabled = true;//Activating Destination Point

            // Staging runs only on the first and second arrivals. Later arrivals just activate
            // their point.
            if (!game.model.level.isSimple)
            {
                if (currentDestination == 1)//First Destination Check
                {
                    FirstDestination();
                }
                else if (currentDestination == 2)//Second Destination Check
                {

                    SecondDestination();
                }
            }
        }

    }//Activating Next Destination point
    void FirstDestination()
    {
        // Makes the fade animator visible and sets isAgain true. FadeInOutFalse later hides it
        // after FadeInOutTime.
        if (game.model.level.isFadeOutEffect)
        {
            game.model.level.FadeInAndOut.gameObject.SetActive(true);
            game.model.level.FadeInAndOut.enabled = true;
            game.model.level.FadeInAndOut.SetBool("isAgain", true);

        }



        PerformChangesBackStage();
     
    }//DO in First Destination
      void MoneyCalculation()
    {
        // Hides the money popups and credits the fare with the same multipliers as MoneyGains.
        // With a fare of 100 and vehicle 3, the stored "Money" grows by 175.
        game.model.general.MoneyCollected.gameObject.SetActive(false);
        game.model.general.MoneyCollected1.gameObject.SetActive(false);
        // The bus is released only while destinations remain. At the final point it stays
        // kinematic for LevelComplete's snap to the destination.
        if (currentDestination < game.view.level.level_no[game.model.general.selected_level].destination_point.Length)
        {
            game.model.general.player_vehicles[game.model.general.selected_vehicle].GetComponent<Rigidbody>().isKinematic = false;//Releasing the Bus After the Fare
        }
        if (currentDestination == 1)//First Destination Check
        {
            if (game.model.general.selected_vehicle == 0)
            {
                // MoneyText is updated inside each vehicle branch. MoneyText1 is updated after the
                // branch, whatever the vehicle.
                PlayerPrefs.SetFloat("Money", PlayerPrefs.GetFloat("Money") + game.model.general.firstDestinationFare[game.model.general.selected_level]);
                game.model.general.MoneyText.text = PlayerPrefs.GetFloat("Money").ToString();
            }
            else if (game.model.general.selected_vehicle == 1)
            {
                PlayerPrefs.SetFloat("Money", PlayerPrefs.GetFloat("Money") + ((game.model.general.firstDestinationFare[game.model.general.selected_level]) * 1.2f));
                game.model.general.MoneyText.text = PlayerPrefs.GetFloat("Money").ToString();
            }
            else if (game.model.general.selected_vehicle == 2)
            {
                PlayerPrefs.SetFloat("Money", PlayerPrefs.GetFloat("Money") + ((game.model.general.firstDestinationFare[game.model.general.selected_level]) * 1.4f));
                game.model.general.MoneyText.text = PlayerPrefs.GetFloat("Money").ToString();
            }
            else if (game.model.general.selected_vehicle == 3)
            {
                PlayerPrefs.SetFloat("Money", PlayerPrefs.GetFloat("Money") + ((game.model.general.firstDestinationFare[game.model.general.selected_level])*1.75f));
                game.model.general.MoneyText.text = PlayerPrefs.GetFloat("Money").ToString();
            }
            game.model.general.MoneyText1.text = PlayerPrefs.GetFloat("Money").ToString();
        }
        else if (currentDestination == 2)//Second Destination Check
        {
            if (game.model.general.selected_vehicle == 0)
            {
                PlayerPrefs.SetFloat("Money", PlayerPrefs.GetFloat("Money") + game.model.general.SecondDestinationFare[game.model.general.selected_level]);
                game.model.general.MoneyText.text = PlayerPrefs.GetFloat("Money").ToString();
            }
            else if (game.model.general.selected_vehicle == 1)
            {
                PlayerPrefs.SetFloat("Money", PlayerPrefs.GetFloat("Money") + ((game.model.general.SecondDestinationFare[game.model.general.selected_level]) * 1.2f));
                game.model.general.MoneyText.text = PlayerPrefs.GetFloat("Money").ToString();
            }
            else if (game.model.general.selected_vehicle == 2)
            {
                PlayerPrefs.SetFloat("Money", PlayerPrefs.GetFloat("Money") + ((game.model.general.SecondDestinationFare[game.model.general.selected_level]) * 1.4f));
                game.model.general.MoneyText.text = PlayerPrefs.GetFloat("Money").ToString();
            }
            else if (game.model.general.selected_vehicle == 3)
            {
                PlayerPrefs.SetFloat("Money", PlayerPrefs.GetFloat("Money") + ((game.model.general.SecondDestinationFare[game.model.general.selected_level]) * 1.75f));
                game.model.general.MoneyText.text = PlayerPrefs.GetFloat("Money").ToString();
            }
            game.model.general.MoneyText1.text = PlayerPrefs.GetFloat("Money").ToString();
        }
        else if (currentDestination == 3)//Third Destination Check
        {
            if (game.model.general.selected_vehicle == 0)
            {
                PlayerPrefs.SetFloat("Money", PlayerPrefs.GetFloat("Money") + game.model.general.ThirdDestinationFare[game.model.general.selected_level]);
                game.model.general.MoneyText.text = PlayerPrefs.GetFloat("Money").ToString();
            }
            else if (game.model.general.selected_vehicle == 1)
            {
                PlayerPrefs.SetFloat("Money", PlayerPrefs.GetFloat("Money") + ((game.model.general.ThirdDestinationFare[game.model.general.selected_level]) * 1.2f));
                game.model.general.MoneyText.text = PlayerPrefs.GetFloat("Money").ToString();
            }
            else if (game.model.general.selected_vehicle == 2)
            {
                PlayerPrefs.SetFloat("Money", PlayerPrefs.GetFloat("Money") + ((game.model.general.ThirdDestinationFare[game.model.general.selected_level]) * 1.4f));
                game.model.general.MoneyText.text = PlayerPrefs.GetFloat("Money").ToString();
            }
            else if (game.model.general.selected_vehicle == 3)
            {
                PlayerPrefs.SetFloat("Money", PlayerPrefs.GetFloat("Money") + ((game.model.general.ThirdDestinationFare[game.model.general.selected_level]) * 1.75f));
                game.model.general.MoneyText.text = PlayerPrefs.GetFloat("Money").ToString();
            }
            game.model.general.MoneyText1.text = PlayerPrefs.GetFloat("Money").ToString();
        }

    }
    void SecondDestination()
    {
        if (game.model.level.isFadeOutEffect)
        {
            game.model.level.FadeInAndOut.gameObject.SetActive(true);
            game.model.level.FadeInAndOut.enabled = true;
            game.model.level.FadeInAndOut.SetBool("isAgain", true);

        }
     
        PerformChangesBackStage1();
    }//Do in Second Destination

    void PerformChangesBackStage()
    {



        // Staging for the first destination: the hint1 text for this level is set at once, even
        // when the box itself appears after HintBoxDelayTime.
        if (game.model.level.isDisplayBox)
        {
            game.model.hints.hintText.text = game.model.hints.hint1[game.model.general.selected_level];
            if (game.model.level.isBoxDelay)
            {

                Invoke("DisplayBox", game.model.level.HintBoxDelayTime);

            }
            else
                DisplayBox();
        }


        if (game.model.level.isFadeOutEffect)
        {
            // The fade is hidden after FadeInOutTime, separately from the object changes timed
            // below.
            Invoke("FadeInOutFalse", game.model.level.FadeInOutTime);
        }


        // The object changes either wait ActivationDeactivationDelayTime or run in the same frame.
        if (game.model.level.isActivationDeactivationDelay)
        {
            Invoke("ActivationDeactivation", game.model.level.ActivationDeactivationDelayTime);
        }
        else
            ActivationDeactivation();



    }//changes at First Destination
    void PerformChangesBackStage1()
    {


        if (game.model.level.isDisplayBox)
        {
            game.model.hints.hintText.text = game.model.hints.hint2[game.model.general.selected_level];
            if (game.model.level.isBoxDelay)
            {

                Invoke("DisplayBox", game.model.level.HintBoxDelayTime);

            }
            else
                DisplayBox();
        }


        if (game.model.level.isFadeOutEffect)
        {
            Invoke("FadeInOutFalse", game.model.level.FadeInOutTime);
            // Unlike the first-destination path, this resets isAgain to false in the same call
            // that SecondDestination set it true, leaving only the scheduled hide to run.
            game.model.level.FadeInAndOut.SetBool("isAgain", false);
        }



        if (game.model.level.isActivationDeactivationDelay)
        {
            Invoke("ActivationDeactivation1", game.model.level.ActivationDeactivationDelayTime);
        }
        else
            ActivationDeactivation1();



    }//changes at Second Destination

    void ActivationDeactivation()
    {
        // Per-level entries may be null; those levels skip the activation or deactivation.
        if (game.model.level.is1stDestinationActivation)
        {
            if (game.model.level.FirstDestinationActivation[game.model.general.selected_level] != null)
            {
                game.model.level.FirstDestinationActivation[game.model.general.selected_level].SetActive(true);
                // The activated object is hidden again after 2 seconds by DactiveFirst, which also
                // releases the bus and hides Parking.
                Invoke("DactiveFirst", 2.0f);
            }
        }

        if (game.model.level.is1stDestinationDeactivation)
        {
            if (game.model.level.FirstDestinationDeactivation[game.model.general.selected_level] != null)
            {
                game.model.level.FirstDestinationDeactivation[game.model.general.selected_level].SetActive(false);

            }
        }

    }//Activation Deactivation Work

    /// <summary>
    /// Indexes FirstDestinationActivation without a null check. It is only scheduled after that
    /// entry passed the null check in ActivationDeactivation.
    /// </summary>
    void DactiveFirst()
    {
        game.model.level.FirstDestinationActivation[game.model.general.selected_level].SetActive(false);
        game.model.general.player_vehicles[game.model.general.selected_vehicle].GetComponent<Rigidbody>().isKinematic = false;
        game.model.general.Parking.gameObject.SetActive(false);

    }//Deactivating the Car Bus Blocker

    /// <summary>
    /// Works like DactiveFirst for the second destination's object, and is scheduled only by
    /// ActivationDeactivation1.
    /// </summary>
    void DactiveSecond()
    {
        game.model.level.SecondDestinationActivation[game.model.general.selected_level].SetActive(false);
        game.model.general.player_vehicles[game.model.general.selected_vehicle].GetComponent<Rigidbody>().isKinematic = false;
        game.model.general.Parking.gameObject.SetActive(false);

    }//Deactivating the Car Bus Blocker

    void ActivationDeactivation1()
    {
        if (game.model.level.is2ndDestinationActivation)
        {
            if (game.model.level.SecondDestinationActivation[game.model.general.selected_level] != null)
            {
                game.model.level.SecondDestinationActivation[game.model.general.selected_level].SetActive(true);
                Invoke("DactiveSecond", 2.0f);
            }
        }

        if (game.model.level.is2ndDestinationDeactivation)
        {
            if (game.model.level.SecondDestinationDeactivation[game.model.general.selected_level] != null)
            {
                game.model.level.SecondDestinationDeactivation[game.model.general.selected_level].SetActive(false);

            }
        }



    }//Activation Deactivation Work

    /// <summary>
    /// Hides the fade animator's object and clears isAgain, ending the fade that FirstDestination
    /// or SecondDestination started.
    /// </summary>
    void FadeInOutFalse()
    {
        game.model.level.FadeInAndOut.gameObject.SetActive(false);
        game.model.level.FadeInAndOut.SetBool("isAgain", false);
    }//setFadeinOut false

    void DisplayBox()
    {
        game.model.hints.HintBox.SetActive(true);
        // The box is shown for HintBoxDisplayTime, then WaitForHintShow hides it.
        Invoke("WaitForHintShow", game.model.level.HintBoxDisplayTime);
    }//displaying Box

    void WaitForHintShow()
    {
        game.model.hints.HintBox.SetActive(false);
    }//hiding box after its display time

    /// <summary>
    /// Called by GeneralController when the level is complete. It activates this level's end object
    /// only when the flag is set and the entry is not null.
    /// </summary>
    public void ActivateObjectsAfterLevelComplete()
    {
        if (game.model.level.isLevelEndActivation)
        {
            if (game.model.level.LevelEndActivation[game.model.general.selected_level] != null)
            {
                game.model.level.LevelEndActivation[game.model.general.selected_level].SetActive(true);


            }
        }


    }//Activate Objects at LevelEnd from Level Mangner

    /// <summary>
    /// Mirrors ActivateObjectsAfterLevelComplete, but deactivates the level's end object.
    /// </summary>
    public void DeactivateObjectsAfterLevelComplete()
    {
        if (game.model.level.isLevelEndDeactivation)
        {
            if (game.model.level.LevelEndDeactivation[game.model.general.selected_level] != null)
            {
                game.model.level.LevelEndDeactivation[game.model.general.selected_level].SetActive(false);


            }
        }

    }//Deactivate Objects at LevelEnd from Level Mangner
}
