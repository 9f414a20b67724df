/*
 * Counts down the selected level's time limit each frame, writing remaining time to the HUD and
 * elapsed time to the results dialogue, and sets the medals shown by how much time is left. Time1,
 * Time2 and TotalTime are indexed by level number, so each needs an entry for every level. When
 * time runs out it calls TimesUp on the general controller once and stops counting.
 */
using UnityEngine.UI;
using UnityEngine;

public class Timer : GameElements
{
    public float[] Time1;                           // First Time Check For Medals
    public float[] Time2;                           // Second Time Check For Medals
    public float[] TotalTime;                       // Total Time Of Game
    public float timeStart;                         // Time To Count Down From
    public Text timerText;                          // Text to Display Time
    public Text DialogueTimeText;                   // Text to Display Time In Results Dialoge
    public int levelnumber;                         // Selected Level
    public GameObject[] Medals;                     // Medals That Are Gained After Completing on Time
    public GameObject[] DialogueMedals;             // Medals Showed In Dialoug After Completing on Time
    public int currentMedals;                       // Current Medals That are Gained
    public bool isComplete = false;                 // To Check if Timer is Running
    public float TimeConsumeInLevel;
    // Use this for initialization
    void Start()
    {
        // game is inherited from GameElements; the level must be read here before TotalTime is
        // indexed on the next line.
        levelnumber = game.model.general.selected_level;
        timeStart = TotalTime[levelnumber];
        StartTimer();
    }

    void StartTimer()
    {

        isComplete = true;
    }
    // Update is called once per frame
    void Update()
    {
        if (isComplete)
        {
            updateTime();
            updateMedals();
        }
    }

    public void updateTime()
    {
        timeStart = Mathf.Max(timeStart - Time.deltaTime, 0f); // Stops at zero, never below
        TimeConsumeInLevel += Time.deltaTime;
        int minutes = Mathf.FloorToInt(timeStart / 60F);
        int seconds = Mathf.FloorToInt(timeStart - minutes * 60);
        // Example: timeStart 45.5 gives minutes 0 and seconds 45, shown as 00:45.
        string niceTime = string.Format("{00:00}:{1:00}", minutes, seconds);

        // Elapsed time for the dialogue: TotalTime 120 and timeStart 45.5 give 74.5, shown as
        // 01:14.
        float elapsedTime=TotalTime[levelnumber] - timeStart;
        int elapsedMinutes = Mathf.FloorToInt(elapsedTime / 60F);
        int elapsedSeconds = Mathf.FloorToInt(elapsedTime - elapsedMinutes * 60);
        string elapsedNiceTime = string.Format("{00:00}:{1:00}", elapsedMinutes, elapsedSeconds);


        timerText.text = niceTime;
        DialogueTimeText.text = elapsedNiceTime;
    }

    public void updateMedals()
    {
        // Assumes Time1 is greater than Time2, which is greater than zero. With TotalTime 120,
        // Time1 80 and Time2 40: 100 seconds left shows three medals, 60 shows two, 20 shows one,
        // and zero ends the level.
        if (timeStart < Time1[levelnumber] && timeStart > Time2[levelnumber])                     //when time is less then Time1 and greater then Time 2
        {
            Medals[2].SetActive(false);
            Medals[1].SetActive(true);
            Medals[0].SetActive(true);


            DialogueMedals[2].SetActive(false);
            DialogueMedals[1].SetActive(true);
            DialogueMedals[0].SetActive(true);


            currentMedals = 2;
        }

        else if (timeStart < Time2[levelnumber] && timeStart > 0f)
        {
            Medals[1].SetActive(false);
            Medals[0].SetActive(true);


            DialogueMedals[1].SetActive(false);
            DialogueMedals[0].SetActive(true);


            currentMedals = 1;
        }
        else if (timeStart < 1)
        {
            Medals[0].SetActive(false);
            game.controller.general.TimesUp();
            isComplete = false;
        }
        else
        {
            currentMedals = 3;
            Medals[2].SetActive(true);
            Medals[1].SetActive(true);
            Medals[0].SetActive(true);


            DialogueMedals[2].SetActive(true);
            DialogueMedals[1].SetActive(true);
            DialogueMedals[0].SetActive(true);


        }
    }

}
