/*
 * The rules that the game rests on: fares by bus, records, unlocking, the last level, parking and
 * loading by build index.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class RuleTests
{
    // Level 2 pays 40, 220 and 320 at its stops, times the bus's multiplier
    [Theory]
    [InlineData(0, 1f)]
    [InlineData(1, 1.2f)]
    [InlineData(2, 1.4f)]
    [InlineData(3, 1.75f)]
    public void FaresAreMultipliedByTheBus(int bus, float multiplier)
    {
        Play.Fresh();
        // Level makes the bus owned, unlocks level 2, walks through the garage, level and mode
        // screens, and waits for the game play to load.
        Play.Level(bus, 2, 0);
        // The Ok click comes before any parking, so the first stop counts.
        Play.Run("click GeneralController.btnEvents Ok");
        Play.Park("Level2Stop1", "Level2Stop2", "Level2Stop3");
        // The panel shows only the last stop's 320 times the multiplier, while saved money sums
        // all three stops, 580 times it. For bus 3 that is 560 shown and 1015 saved, compared to
        // three decimals because the product is a float.
        Assert.Equal((320 * multiplier).ToString(), Play.Get<Text>("MoneyGained").text);
        Assert.Equal(580 * multiplier, PlayerPrefs.GetFloat("Money"), 3);
    }

    [Fact]
    public void RecordsKeepTheBestTimeAndMostMedals()
    {
        Play.Fresh();
        // A saved 500 and three medals make the first record. A run that starts the timer at 30
        // should replace the time with one under 500 while keeping the three medals.
        PlayerPrefs.SetInt("Time0", 500);
        PlayerPrefs.SetInt("Star0", 3);
        Play.Level(0, 0, 0);
        Play.Run("click GeneralController.btnEvents Ok", "set Timer.timeStart 30");
        Play.Park("Level0Stop1", "Level0Stop2", "Level0Stop3");
        int time = PlayerPrefs.GetInt("Time0");
        Assert.InRange(time, 1, 499);
        Assert.Equal(3, PlayerPrefs.GetInt("Star0"));
        // Now 5 cannot be beaten and 0 medals is low, so the time stays 5 while the medals rise to
        // 1. Each record keeps its own best separately.
        PlayerPrefs.SetInt("Time0", 5);
        PlayerPrefs.SetInt("Star0", 0);
        Play.Level(0, 0, 0);
        Play.Run("click GeneralController.btnEvents Ok", "set Timer.timeStart 30");
        Play.Park("Level0Stop1", "Level0Stop2", "Level0Stop3");
        Assert.Equal(5, PlayerPrefs.GetInt("Time0"));
        Assert.Equal(1, PlayerPrefs.GetInt("Star0"));
    }

    [Fact]
    public void OnlyTheLastUnlockedLevelUnlocksTheNext()
    {
        Play.Fresh();
        // Level 3 is already unlocked, so finishing level 1 completes normally but leaves the
        // saved Level at 3.
        PlayerPrefs.SetInt("Level", 3);
        Play.Level(0, 1, 0);
        Play.Run("click GeneralController.btnEvents Ok");
        Play.Park("Level1Stop1", "Level1Stop2", "Level1Stop3");
        Assert.True(Play.Shown("LevelCompletePanel"));
        Assert.Equal(3, PlayerPrefs.GetInt("Level"));
    }

    [Fact]
    public void TheLastLevelEndsOnTheAllDonePanel()
    {
        Play.Fresh();
        // Finishing level 9 shows the all-done panel instead of the complete panel, and Level
        // stays at 9.
        Play.Level(0, 9, 0);
        Play.Run("click GeneralController.btnEvents Ok");
        Play.Park("Level9Stop1", "Level9Stop2", "Level9Stop3");
        Assert.True(Play.Shown("AllLevelsDonePanel"));
        Assert.False(Play.Shown("LevelCompletePanel"));
        Assert.Equal(9, PlayerPrefs.GetInt("Level"));
    }

    [Fact]
    public void AFailAfterTheLastStopShowsNoFailedPanel()
    {
        Play.Fresh();
        Play.Level(0, 0, 0);
        Play.Run("click GeneralController.btnEvents Ok");
        Play.Park("Level0Stop1", "Level0Stop2");
        // The fail zone is entered during the wait that follows the last stop, yet the completed
        // result stands and no failed panel appears.
        Play.Run("enter Level0Stop3", "wait 1", "enter Level0Fail", "wait 3");
        Assert.True(Play.Shown("LevelCompletePanel"));
        Assert.False(Play.Shown("LevelFailedPanel"));
    }

    [Fact]
    public void ParkingNeedsTheBarPastNineTenths()
    {
        Play.Fresh();
        Play.Level(0, 0, 0);
        // Staying 0.8 seconds is not enough to advance. Leaving the stop then hides the bar and
        // resets its value to 0.
        Play.Run("click GeneralController.btnEvents Ok", "enter Level0Stop1", "wait 0.8");
        Assert.Equal(0, Play.Get<LevelController>().currentDestination);
        Play.Run("exit Level0Stop1");
        Assert.False(Play.Shown("ParkingBar"));
        Assert.Equal(0, Play.Get<GeneralModel>().Parking.value);
        Play.Run("enter Level0Stop1", "wait 0.8");
        Assert.Equal(0, Play.Get<LevelController>().currentDestination);
        // Another 0.2 seconds, one second in total since entering, advances the destination to 1.
        // The park therefore needs between 0.8 and 1 second of unbroken stay.
        Play.Run("wait 0.2");
        Assert.Equal(1, Play.Get<LevelController>().currentDestination);
    }

    [Fact]
    public void LoadingByIndexFollowsTheBuildOrder()
    {
        Play.Fresh();
        Commands.Open("MainMenu");
        // Passing 2 loads LevelSelection, so that scene sits at build index 2.
        Play.Run("click Loading.levelName 2", "set Loading.enabled true", "wait 1");
        Assert.Equal("LevelSelection", Engine.sceneName);
    }
}
