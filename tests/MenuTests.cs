/*
 * The main menu, the garage, level and mode selection and the loading screens.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests
{
    [Fact]
    public void MainMenuOpensWithBannerSavedVolumesAnimatorsAndSpin()
    {
        Play.Fresh();
        PlayerPrefs.SetInt("StartMusicVolume", 1);
        PlayerPrefs.SetFloat("MusicVolume", 0.3f);
        PlayerPrefs.SetInt("StartSoundVolume", 1);
        PlayerPrefs.SetFloat("SoundVolume", 0.6f);
        Commands.Open("MainMenu");
        // Count searches the console text captured since Fresh, so exactly one banner line means
        // the banner was requested once when the menu opened.
        Assert.Equal(1, Play.Count("ad: banner shown"));
        Assert.Equal(0.3f, Camera.main.GetComponent<AudioSource>().volume);
        Assert.Equal(0.3f, Play.Get<MainMenu>().musics.value);
        Assert.Equal(0.6f, Play.Get<MainMenu>().ad.volume);
        Assert.True(Play.Shown("MainPanel"));
        // After one second the logo animator is expected to be running and the play animator not
        // yet. After five seconds the exit animator has started as well, so the animators switch
        // on one after another.
        Play.Run("wait 1");
        Assert.True(Play.Get<Animator>("LogoAnim").enabled);
        Assert.False(Play.Get<Animator>("PlayAnim").enabled);
        Play.Run("wait 4");
        Assert.True(Play.Get<Animator>("ExitAnim").enabled);
        // Any rotation other than identity shows that the outer ring was turned during the waits.
        Assert.NotEqual(Quaternion.identity, Play.Obj("OuterRing").transform.rotation);
    }

    [Fact]
    public void PlayRateUsAndExitConfirm()
    {
        Play.Fresh();
        Commands.Open("MainMenu");
        // Both clicks run in one Run call, and the rate link is read back from the captured output
        // rather than from any scene state.
        Play.Run("click MainMenu.BtnEvents RateUs", "click MainMenu.BtnEvents Exit");
        Assert.Contains("open url: https://play.google.com/store/apps/details?id=com.example.busdriver", Play.output.ToString());
        Assert.True(Play.Shown("ExitPanel"));
        Play.Run("click MainMenu.BtnEvents No");
        Assert.True(Play.Shown("MainPanel"));
        Assert.False(Play.Shown("ExitPanel"));
        // Commands.Run is expected to return false for the Yes click. The menu is then opened
        // again, so the Play click starts from a freshly loaded scene.
        Assert.False(Commands.Run("click MainMenu.BtnEvents Yes"));
        Commands.Open("MainMenu");
        Play.Run("click MainMenu.BtnEvents Play");
        Assert.Equal("BusSelection", Engine.sceneName);
    }

    [Fact]
    public void SettingsSaveTheSteerChoice()
    {
        Play.Fresh();
        Commands.Open("MainMenu");
        // The Buttons choice is saved as Steer 1, and the two sprites show which steering option
        // is marked as pressed.
        Play.Run("click MainMenu.BtnEvents Settings", "click MainMenu.BtnEvents Buttons");
        Assert.True(Play.Shown("SettingsPanel"));
        Assert.Equal(1, PlayerPrefs.GetInt("Steer"));
        Assert.Equal("SteerPressed1", Play.Get<Image>("ButtonsButton").sprite.name);
        Assert.Equal("SteeringButtonNormal", Play.Get<Image>("SteeringButton").sprite.name);
        // Cross leaves the settings and shows only the main panel again.
        Play.Run("click MainMenu.BtnEvents Cross");
        Assert.True(Play.Shown("MainPanel"));
        Assert.False(Play.Shown("SettingsPanel"));
    }

    [Fact]
    public void SlidersSaveVolumesAndButtonsMute()
    {
        Play.Fresh();
        Commands.Open("MainMenu");
        // Each slider value is set first and its change handler is called by hand afterwards, so
        // the handler reads the value already on the slider. Each new value is expected both on
        // its audio source and in PlayerPrefs.
        Play.Run("set MainMenu.musics.value 0.2", "click MainMenu.onMusicVolumeChange", "set MainMenu.sounds.value 0.7", "click MainMenu.onSoundVolumeChange");
        Assert.Equal(0.2f, Camera.main.GetComponent<AudioSource>().volume);
        Assert.Equal(0.2f, PlayerPrefs.GetFloat("MusicVolume"));
        Assert.Equal(0.7f, Play.Get<MainMenu>().ad.volume);
        Assert.Equal(0.7f, PlayerPrefs.GetFloat("SoundVolume"));
        // Sounds and then Music mute both sources. A second Sounds click unmutes only the sound
        // source, so each button toggles its own channel.
        Play.Run("click MainMenu.BtnEvents Sounds", "click MainMenu.BtnEvents Music");
        Assert.True(Play.Get<MainMenu>().ad.mute);
        Assert.True(Camera.main.GetComponent<AudioSource>().mute);
        Play.Run("click MainMenu.BtnEvents Sounds");
        Assert.False(Play.Get<MainMenu>().ad.mute);
        // After reopening, music keeps both its saved 0.2 volume and its muted state, while sound
        // comes back unmuted. The muted music state therefore outlives a scene load.
        Commands.Open("MainMenu");
        Assert.Equal(0.2f, Camera.main.GetComponent<AudioSource>().volume);
        Assert.True(Camera.main.GetComponent<AudioSource>().mute);
        Assert.False(Play.Get<MainMenu>().ad.mute);
    }

    [Fact]
    public void GarageBrowsesFourBusesWithWrapAround()
    {
        Play.Fresh();
        // 700 is below the 4000 price shown for the last bus, so that bus shows as locked and
        // offers the reward button.
        PlayerPrefs.SetFloat("Money", 700);
        Commands.Open("BusSelection");
        // Left from index 0 wraps to 3, the last of four buses, and Right from 3 wraps back to 0.
        Play.Run("click BusSelec.Left");
        Assert.Equal(3, Play.Get<BusSelec>().index);
        Assert.True(Play.Shown("DoubleDeckerName"));
        Assert.False(Play.Shown("CityBusName"));
        Assert.Equal("4000", Play.Get<Text>("PriceText").text);
        Assert.Equal("700", Play.Get<Text>("CashText").text);
        Assert.True(Play.Shown("LockedButton"));
        Assert.True(Play.Shown("RewardButton"));
        Play.Run("click BusSelec.Right");
        Assert.Equal(0, Play.Get<BusSelec>().index);
        // Bus 0 is owned after a fresh start, so it offers Select and hides Buy.
        Assert.True(Play.Shown("SelectButton"));
        Assert.False(Play.Shown("BuyButton"));
        // Two more Right clicks from index 0 reach index 2, whose name panel is the coach.
        Play.Run("click BusSelec.Right", "click BusSelec.Right");
        Assert.True(Play.Shown("CoachName"));
    }

    [Fact]
    public void GarageBuysWithEnoughCashAndRefusesWithout()
    {
        Play.Fresh();
        // With 1200 in cash, buying bus 1 leaves 200, which means its price is 1000. The bus is
        // then saved as owned under Bus1 and offers Select.
        PlayerPrefs.SetFloat("Money", 1200);
        Commands.Open("BusSelection");
        Play.Run("click BusSelec.Right", "click BusSelec.SuccessfulPurchase");
        Assert.Equal(200, PlayerPrefs.GetFloat("Money"));
        Assert.Equal(1, PlayerPrefs.GetInt("Bus1"));
        Assert.True(Play.Shown("SelectButton"));
        // Bus 2 costs more than the 200 left, so the purchase only shows the not-enough-cash
        // notice and leaves both Money and Bus2 unchanged.
        Play.Run("click BusSelec.Right", "click BusSelec.SuccessfulPurchase");
        Assert.True(Play.Shown("CashNotEnough"));
        Assert.Equal(200, PlayerPrefs.GetFloat("Money"));
        Assert.Equal(0, PlayerPrefs.GetInt("Bus2"));
    }

    [Fact]
    public void GarageRewardVideoSelectAndBack()
    {
        Play.Fresh();
        Commands.Open("BusSelection");
        // The reward video adds 500 to a fresh zero balance. Selecting the still-locked bus 1
        // shows the locked panel and leaves the static BusSelected at 0.
        Play.Run("click BusSelec.Right", "click BusSelec.StartVideo", "click BusSelec.Select");
        Assert.Equal(500, PlayerPrefs.GetFloat("Money"));
        Assert.Equal("500", Play.Get<Text>("CashText").text);
        Assert.True(Play.Shown("LockedPanel"));
        Assert.Equal(0, BusSelec.BusSelected);
        // Back returns to the main menu. Reopening the garage lands on the owned bus 0, so Select
        // goes on to level selection.
        Play.Run("click BusSelec.Back");
        Assert.Equal("MainMenu", Engine.sceneName);
        Commands.Open("BusSelection");
        Play.Run("click BusSelec.Select");
        Assert.Equal("LevelSelection", Engine.sceneName);
    }

    [Fact]
    public void LevelSelectionShowsLocksAndMedalsAndPicksALevel()
    {
        Play.Fresh();
        // A saved Level of 2 leaves levels 0 to 2 open and level 3 locked.
        PlayerPrefs.SetInt("Level", 2);
        // Medals are read per level from Star keys. Level 5 has none saved, so it shows its
        // zero-medal image.
        PlayerPrefs.SetInt("Star0", 3);
        PlayerPrefs.SetInt("Star1", 1);
        Commands.Open("LevelSelection");
        Assert.False(Play.Shown("Level2Lock"));
        Assert.True(Play.Shown("Level3Lock"));
        Assert.True(Play.Shown("Level0Stars3"));
        Assert.True(Play.Shown("Level1Stars1"));
        Assert.True(Play.Shown("Level5Stars0"));
        // The highest unlocked level, 2 here, carries the pressed sprite.
        Assert.Equal("LevelPressed2", Play.Get<Image>("Level2Button").sprite.name);
        // Picking the locked level 5 stays on this scene and shows a locked notice, which Cross
        // hides again.
        Play.Run("click LevelSelection.makeLevelSelected 5", "click LevelSelection.ChangeEvents Cross");
        Assert.Equal("LevelSelection", Engine.sceneName);
        Assert.False(Play.Shown("LevelLocked"));
        // Picking an open level stores it in the static levelSelected and moves on to mode
        // selection.
        Play.Run("click LevelSelection.makeLevelSelected 1");
        Assert.Equal("ModeSelection", Engine.sceneName);
        Assert.Equal(1, LevelSelection.levelSelected);
        Commands.Open("LevelSelection");
        Play.Run("click LevelSelection.ChangeEvents Back");
        Assert.Equal("BusSelection", Engine.sceneName);
    }

    [Fact]
    public void ModeSelectionPicksDayOrNight()
    {
        Play.Fresh();
        Commands.Open("ModeSelection");
        // Fresh sets mode to 1, so reading 0 after the click shows the choice was stored before
        // the scene changed to Loading.
        Play.Run("click ModeSelection.Mode 0");
        Assert.Equal(0, ModeSelection.mode);
        Assert.Equal("Loading", Engine.sceneName);
        Commands.Open("ModeSelection");
        Play.Run("click ModeSelection.Back");
        Assert.Equal("LevelSelection", Engine.sceneName);
    }

    [Fact]
    public void LoadingScreenFollowsTheLoadWithOneInterstitial()
    {
        Play.Fresh();
        Commands.Open("Loading");
        // After 0.3 seconds the bar is part way, between 0.3 and 0.9. The bus slider mirrors the
        // same value, and no interstitial has been shown yet.
        Play.Run("wait 0.3");
        float fill = Play.Get<Image>("LoadingBar").fillAmount;
        Assert.InRange(fill, 0.3f, 0.9f);
        Assert.Equal(fill, Play.Get<Slider>("LoadingBus").value);
        Assert.Equal(0, Play.Count("ad: interstitial shown"));
        // Within another second the game play scene has loaded, and exactly one interstitial has
        // been counted in the output.
        Play.Run("wait 1");
        Assert.Equal("GamePlay", Engine.sceneName);
        Assert.Equal(1, Play.Count("ad: interstitial shown"));
    }

    [Fact]
    public void LoadingComponentLoadsTheNamedScene()
    {
        Play.Fresh();
        Commands.Open("MainMenu");
        // A scene name is passed through the levelName handler and the component is enabled by
        // hand inside the main menu, so the loading logic runs outside its own scene.
        Play.Run("click Loading.levelName ModeSelection", "set Loading.enabled true", "wait 0.3");
        Assert.InRange(Play.Get<Image>("LoadingBar").fillAmount, 0.2f, 0.9f);
        Play.Run("wait 1");
        Assert.Equal("ModeSelection", Engine.sceneName);
    }
}
