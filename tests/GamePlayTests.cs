/*
 * The game play scene, from the objective to the last stop, and the player's controls.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class GamePlayTests
{
    [Fact]
    public void GamePlayStartsOnTheChosenLevelBusAndMode()
    {
        Play.Fresh();
        PlayerPrefs.SetInt("Steer", 1);
        // The asserts below read the arguments as bus 2, level 3 and night mode, with the Steer
        // preference of 1 choosing the steer buttons over the wheel.
        Play.Level(2, 3, 1);
        Assert.True(Play.Shown("Level3"));
        Assert.False(Play.Shown("Level0"));
        Assert.True(Play.Shown("Bus2"));
        Assert.False(Play.Shown("Bus0"));
        // The chosen bus is placed exactly on its level's start point.
        Assert.Equal(Play.Obj("Level3Start").transform.position, Play.Obj("Bus2").transform.position);
        Assert.True(Play.Shown("ObjectivePanel"));
        Assert.Equal(Play.Get<GeneralModel>().objectives[3], Play.Get<Text>("ObjectiveText").text);
        // The objective panel holds the game at timeScale 0 until Ok, which restores 1 and swaps
        // in the HUD.
        Assert.Equal(0, Time.timeScale);
        Assert.True(Play.Shown("SteerButtons"));
        Assert.False(Play.Shown("SteeringWheel"));
        // Night mode brings the night skybox, a 0.8 directional light and the bus's headlights;
        // the next test checks the day skybox with headlights off.
        Assert.Equal("NightSkybox", RenderSettings.skybox.name);
        Assert.Equal(0.8f, Play.Get<Light>("DirectionalLight").intensity);
        Assert.True(Play.Shown("Bus2HeadLights"));
        Play.Run("click GeneralController.btnEvents Ok");
        Assert.Equal(1, Time.timeScale);
        Assert.True(Play.Shown("HudPanel"));
        Assert.False(Play.Shown("ObjectivePanel"));
    }

    [Fact]
    public void ParkingAtAStopPaysTheFareAndOpensTheNextStop()
    {
        Play.Fresh();
        Play.Level(1, 0, 0);
        Assert.Equal("DaySkybox", RenderSettings.skybox.name);
        Assert.False(Play.Shown("Bus1HeadLights"));
        // Parking runs on a timeline: entering the stop shows the parking bar within 0.5 s, and
        // 0.5 s later the destination counter moves to 1.
        Play.Run("click GeneralController.btnEvents Ok", "enter Level0Stop1", "wait 0.5");
        Assert.True(Play.Shown("ParkingBar"));
        Play.Run("wait 0.5");
        Assert.Equal(1, Play.Get<LevelController>().currentDestination);
        // The fare of 24 is shown at once, but the saved Money is still 0 here and reaches 24 only
        // by the end of the next two 1.2 s waits.
        Assert.Equal("24", Play.Get<Text>("MoneyGained").text);
        Assert.True(Play.Shown("MoneyCollected"));
        // The reached stop and its minimap icon are retired, and the next stop is shown with its
        // icon enabled.
        Assert.False(Play.Shown("Level0Stop1"));
        Assert.False(Play.Obj("Level0Stop1").GetComponent<bl_MiniMapItem>().show);
        Assert.True(Play.Shown("Level0Stop2"));
        Assert.True(Play.Get<bl_MiniMapItem>("Level0Stop2Icon").enabled);
        Assert.True(Play.Shown("Fade"));
        Assert.Equal(0, PlayerPrefs.GetFloat("Money"));
        Play.Run("wait 1.2");
        // After 1.2 s the fade is gone and the hint box shows the first entry of hint1, while this
        // destination's blocker comes on and its barrier goes off.
        Assert.True(Play.Shown("HintBox"));
        Assert.Equal(Play.Get<HintModel>().hint1[0], Play.Get<Text>("HintText").text);
        Assert.True(Play.Shown("Level0Blocker1"));
        Assert.False(Play.Shown("Level0Barrier1"));
        Assert.False(Play.Shown("Fade"));
        Play.Run("wait 1.2");
        Assert.Equal(24, PlayerPrefs.GetFloat("Money"));
        Assert.Equal("24", Play.Get<Text>("MoneyText").text);
        Assert.False(Play.Shown("MoneyCollected"));
        // With isSimple set, parking at the second stop must leave the bus's Rigidbody
        // non-kinematic.
        Play.Get<LevelModel>().isSimple = true;
        Play.Park("Level0Stop2");
        Assert.False(Play.Get<Rigidbody>("Bus1").isKinematic);
    }

    [Fact]
    public void LastStopCompletesTheLevel()
    {
        Play.Fresh();
        Play.Level(0, 0, 0);
        Play.Run("click GeneralController.btnEvents Ok");
        Play.Park("Level0Stop1", "Level0Stop2");
        // Entering the last stop shows the arrived panel within 1 s and snaps the bus onto the
        // stop's spot; the complete panel follows within 3 s more.
        Play.Run("enter Level0Stop3", "wait 1");
        Assert.True(Play.Shown("ArrivedPanel"));
        Assert.Equal(Play.Obj("Level0Stop3Spot").transform.position, Play.Obj("Bus0").transform.position);
        Assert.Equal("Every passenger reached the stop!", Play.Get<Text>("LevelCompleteText").text);
        Play.Run("wait 3");
        Assert.True(Play.Shown("LevelCompletePanel"));
        // Completing level 0 unlocks level 1 in the Level preference and saves three stars and the
        // whole seconds used under keys carrying the level number.
        Assert.Equal(1, PlayerPrefs.GetInt("Level"));
        Assert.Equal(3, PlayerPrefs.GetInt("Star0"));
        Assert.Equal(Mathf.FloorToInt(Play.Get<Timer>().TimeConsumeInLevel), PlayerPrefs.GetInt("Time0"));
        Assert.True(PlayerPrefs.GetInt("Time0") > 0);
        Assert.True(Play.Shown("Level0Celebration"));
        Assert.False(Play.Shown("Level0Passengers"));
        // Money ends at 470 after all three stops and the completion; the previous test saw 24
        // from the first stop alone.
        Assert.Equal(470, PlayerPrefs.GetFloat("Money"));
    }

    [Fact]
    public void TimerCountsDownSetsMedalsAndRunsOut()
    {
        Play.Fresh();
        Play.Level(0, 0, 0);
        Play.Run("click GeneralController.btnEvents Ok", "wait 1");
        Assert.Equal("01:58", Play.Get<Text>("TimerText").text);
        Assert.Equal(3, Play.Get<Timer>().currentMedals);
        // Setting timeStart writes the remaining time directly: 60 s left gives two medals and
        // hides HudMedal2, 30 s gives one and hides HudMedal1.
        Play.Run("set Timer.timeStart 60");
        Assert.Equal(2, Play.Get<Timer>().currentMedals);
        Assert.False(Play.Shown("HudMedal2"));
        Play.Run("set Timer.timeStart 30");
        Assert.Equal(1, Play.Get<Timer>().currentMedals);
        Assert.False(Play.Shown("HudMedal1"));
        // From 1 s left, 2 s of play runs the clock to 00:00, logs TimesUp once and offers the
        // reward video.
        Play.Run("set Timer.timeStart 1", "wait 2");
        Assert.Equal("00:00", Play.Get<Text>("TimerText").text);
        Assert.True(Play.Shown("TimesUpPanel"));
        Assert.True(Play.Shown("RewardVideoPanel"));
        Assert.Equal(1, Play.Count("log: TimesUp"));
        // Watching the reward video puts play back with timeStart just under 82; the 0.1 s range
        // allows for about three frames of 1/30 s after the reward.
        Play.Run("click GeneralController.ShowVidd");
        Assert.True(Play.Shown("HudPanel"));
        Assert.False(Play.Shown("RewardVideoPanel"));
        Assert.InRange(Play.Get<Timer>().timeStart, 81.9f, 82f);
        // A second run-out logs TimesUp again, and closing with TimesUpClsoe hides the reward
        // panel.
        Play.Run("set Timer.timeStart 1", "wait 2", "click GeneralController.TimesUpClsoe");
        Assert.Equal(2, Play.Count("log: TimesUp"));
        Assert.False(Play.Shown("RewardVideoPanel"));
    }

    [Fact]
    public void FailTriggerEndsTheGameAfterItsDelay()
    {
        Play.Fresh();
        Play.Level(0, 0, 0);
        // A fail trigger of another level does nothing; only the current level's trigger ends the
        // game, setting the failed text and sound at once and the panel within 2 s.
        Play.Run("click GeneralController.btnEvents Ok", "enter Level3Fail");
        Assert.False(Play.Get<GeneralModel>().isGameOver);
        Play.Run("enter Level0Fail");
        Assert.True(Play.Get<GeneralModel>().isGameOver);
        Assert.Equal("Game over: the bus crashed!", Play.Get<Text>("LevelFailedText").text);
        Assert.Equal("LevelFailedSound", Play.Get<AudioSource>("LevelsSource").clip.name);
        Assert.False(Play.Shown("LevelFailedPanel"));
        Play.Run("wait 2");
        Assert.True(Play.Shown("LevelFailedPanel"));
    }

    [Fact]
    public void PauseMenuButtons()
    {
        Play.Fresh();
        Play.Level(0, 0, 0);
        // Pause stops time and plays the pause music on the panels source.
        Play.Run("click GeneralController.btnEvents Ok", "click GeneralController.btnEvents Pause");
        Assert.Equal(0, Time.timeScale);
        Assert.True(Play.Shown("PausePanel"));
        Assert.Equal("PauseMenuMusic", Play.Get<AudioSource>("PanelsSource").clip.name);
        // Tilt saves steer mode 2 and shows the tilt control; Resume restores time and the HUD.
        Play.Run("click GeneralController.btnEvents Tilt", "click GeneralController.btnEvents Resume");
        Assert.Equal(2, PlayerPrefs.GetInt("Steer"));
        Assert.True(Play.Shown("TiltControl"));
        Assert.Equal(1, Time.timeScale);
        Assert.True(Play.Shown("HudPanel"));
        // LikeIt saves RateUs 1 and closes the dialogue; Dismiss closes it too, after the test
        // reopens it by hand.
        Play.Run("click GeneralController.btnEvents RateUs", "click GeneralController.btnEvents LikeIt");
        Assert.Equal(1, PlayerPrefs.GetInt("RateUs"));
        Assert.False(Play.Shown("RateUsDialogue"));
        Play.Obj("RateUsDialogue").SetActive(true);
        Play.Run("click GeneralController.btnEvents Dismiss");
        Assert.False(Play.Shown("RateUsDialogue"));
        int loads = Engine.sceneLoads;
        // Restart reloads the scene, counted by sceneLoads, and starts again at the objective
        // panel.
        Play.Run("click GeneralController.btnEvents Restart");
        Assert.Equal(loads + 1, Engine.sceneLoads);
        Assert.True(Play.Shown("ObjectivePanel"));
        Play.Run("click GeneralController.btnEvents Next", "wait 1");
        Assert.True(Play.Shown("Level1"));
        // Home goes to the MainMenu scene with timeScale back at 1.
        Play.Run("click GeneralController.btnEvents Home");
        Assert.Equal("MainMenu", Engine.sceneName);
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void PlayerControlsDriveTheBus()
    {
        Play.Fresh();
        PlayerPrefs.SetInt("Steer", 1);
        Play.Level(0, 0, 1);
        // Turning on the right indicator after the left leaves only the right one lit.
        Play.Run("click GeneralController.btnEvents Ok", "click PlayerController.turnOnLeftIndicator", "click PlayerController.turnOnRightIndicator");
        Assert.True(Play.Shown("Bus0RightIndicator"));
        Assert.False(Play.Shown("Bus0LeftIndicator"));
        // At night the headlights start on, so this click turns them off, while the inner lights
        // come on.
        Play.Run("click PlayerController.Headlights", "click PlayerController.Innerlights");
        Assert.False(Play.Shown("Bus0HeadLights"));
        Assert.True(Play.Shown("Bus0InnerLights"));
        EVP.VehicleController vc = Play.Get<EVP.VehicleController>("Bus0");
        Play.Run("click PlayerController.throttleInput");
        Assert.Equal(1, vc.throttleInput);
        // Reverse flips throttle to -1 and shows the pressed sprite; releaseRace then drops
        // throttle to 0.
        Play.Run("click PlayerController.Reverse", "click PlayerController.throttleInput");
        Assert.Equal(-1, vc.throttleInput);
        Assert.Equal("ReversePressed", Play.Get<Image>("ReverseButton").sprite.name);
        Play.Run("click PlayerController.releaseRace", "click PlayerController.steerInput -1");
        Assert.Equal(0, vc.throttleInput);
        Assert.Equal(-1, vc.steerInput);
        Play.Run("click PlayerController.brake 1");
        Assert.Equal(1, vc.brakeInput);
        Assert.True(Play.Shown("Bus0BrakeLights"));
        // The brake lights stay on when the foot brake is released but the handbrake is pulled.
        Play.Run("click PlayerController.brake 0", "click PlayerController.HandBrake 1");
        Assert.Equal(1, vc.handbrakeInput);
        Assert.True(Play.Shown("Bus0BrakeLights"));
        Play.Run("click PlayerController.HornSound");
        Assert.Equal("Horn", Play.Get<AudioSource>("ButtonSource").oneShot.name);
        // -300 is past the wheel's 200 degree limit: -300 / 200 = -1.5, which GetClampedValue
        // clamps to -1, full left steer.
        Play.Run("click GeneralController.btnEvents Steering", "set SteeringWheel.angle -300");
        Assert.Equal(-1, vc.steerInput);
        // A tilt of 0.4 steers by 0.4.
        Play.Run("click GeneralController.btnEvents Tilt", "tilt 0.4");
        Assert.Equal(0.4f, vc.steerInput);
    }

    [Fact]
    public void CamerasSwitchAndFollowTheChosenBus()
    {
        Play.Fresh();
        Play.Level(2, 0, 0);
        // The main camera follows the chosen bus's back camera, and the minimap centres on that
        // bus.
        EVP.VehicleCameraController follow = Camera.main.GetComponent<EVP.VehicleCameraController>();
        Assert.Equal("Bus2CameraBack", follow.target.name);
        Assert.Equal("Bus2", Play.Get<bl_MiniMap>("MiniMap").m_Target.name);
        // Follow is off 0.2 s after Ok and back on by 0.4 s.
        Play.Run("click GeneralController.btnEvents Ok", "wait 0.2");
        Assert.False(follow.enabled);
        Play.Run("wait 0.2");
        Assert.True(follow.enabled);
        // Index 2 picks the driver view; each click without an index moves to the next view, the
        // top view turning followVelocity off, and two more clicks from top wrap to the back view
        // with it on again.
        Play.Run("click CameraController.changeCameraAngle 2");
        Assert.Equal("Bus2CameraDriver", follow.target.name);
        Play.Run("click CameraController.changeCameraAngle");
        Assert.Equal("Bus2CameraTop", follow.target.name);
        Assert.False(follow.smoothFollowSettings.followVelocity);
        Play.Run("click CameraController.changeCameraAngle", "click CameraController.changeCameraAngle");
        Assert.Equal("Bus2CameraBack", follow.target.name);
        Assert.True(follow.smoothFollowSettings.followVelocity);
    }

    [Fact]
    public void GamePlaySoundsFollowSlidersAndTheDangerousArea()
    {
        Play.Fresh();
        Play.Level(0, 0, 0);
        Play.Run("click GeneralController.btnEvents Ok");
        Assert.True(Play.Get<AudioSource>("Bus0Engine").enabled);
        // The music slider at 0.3 sets the main camera's volume and the saved MusicVolume, and the
        // bus engine source is off by then.
        Play.Run("click GeneralController.btnEvents Pause", "set UIModel.musics.value 0.3", "click SoundController.onMusicVolumeChange");
        Assert.False(Play.Get<AudioSource>("Bus0Engine").enabled);
        Assert.Equal(0.3f, Camera.main.GetComponent<AudioSource>().volume);
        Assert.Equal(0.3f, PlayerPrefs.GetFloat("MusicVolume"));
        // Sound at 0 mutes the engine and zeroes the impact volume; at 0.8 it unmutes, sets engine
        // and level sources to 0.8, engine range 400 and impact minimum 0.7.
        Play.Run("set UIModel.sounds.value 0", "click SoundController.onSoundVolumeChange");
        Assert.True(Play.Get<AudioSource>("Bus0Engine").mute);
        Assert.Equal(0, Play.Get<EVP.VehicleAudio>("Bus0").impacts.maxVolume);
        Play.Run("set UIModel.sounds.value 0.8", "click SoundController.onSoundVolumeChange", "click GeneralController.btnEvents Resume");
        AudioSource engine = Play.Get<AudioSource>("Bus0Engine");
        Assert.False(engine.mute);
        Assert.Equal(0.8f, engine.volume);
        Assert.Equal(400, engine.maxDistance);
        Assert.Equal(0.7f, Play.Get<EVP.VehicleAudio>("Bus0").impacts.minVolume);
        Assert.Equal(0.8f, Play.Get<AudioSource>("LevelsSource").volume);
        // The danger sound on OtherSource2 plays only while the bus is inside the area.
        Play.Run("enter Level0Danger");
        Assert.True(Play.Get<AudioSource>("OtherSource2").isPlaying);
        Play.Run("exit Level0Danger");
        Assert.False(Play.Get<AudioSource>("OtherSource2").isPlaying);
    }

    [Fact]
    public void IndicatorsBlinkTrafficStopsAndWalkersWalk()
    {
        Play.Fresh();
        Play.Level(0, 0, 0);
        Play.Run("click GeneralController.btnEvents Ok", "wait 0.1");
        Light indicator = Play.Get<Light>("Bus0LeftIndicatorFront");
        bool lit = indicator.enabled;
        // The indicator flips after 0.5 s and back after another 0.5 s, a 1 s blink cycle.
        Play.Run("wait 0.5");
        Assert.NotEqual(lit, indicator.enabled);
        Play.Run("wait 0.5");
        Assert.Equal(lit, indicator.enabled);
        UnityEngine.AI.NavMeshAgent traffic = Play.Get<UnityEngine.AI.NavMeshAgent>("Level0Traffic");
        // The sensor ignores the Player tag; traffic entering stops and freezes the agent, and it
        // stays stopped while a playerCar is inside even after the traffic leaves.
        Play.Run("enter Level0TrafficSensor Player");
        Assert.False(traffic.isStopped);
        Play.Run("enter Level0TrafficSensor traffic");
        Assert.True(traffic.isStopped);
        Assert.True(Play.Get<Rigidbody>("Level0Traffic").isKinematic);
        Play.Run("enter Level0TrafficSensor playerCar", "exit Level0TrafficSensor traffic");
        Assert.True(traffic.isStopped);
        Play.Run("exit Level0TrafficSensor playerCar");
        Assert.False(traffic.isStopped);
        float x = Play.Obj("Level0Walker").transform.position.x;
        Play.Run("wait 1");
        // The walker moves 2 units along x in 1 s, within 0.01.
        Assert.InRange(Play.Obj("Level0Walker").transform.position.x - x, 1.99f, 2.01f);
    }
}
