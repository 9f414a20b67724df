/*
 * Switches the scene's audio between gameplay, menu and result states through the AudioSources
 * held in the model. It applies the sound and music preferences to those sources and to the
 * selected vehicle's engine sources. Each state method picks one source to play, stops or mutes
 * the others, and enables or disables the car's AudioSource components. Sound volume covers the
 * level, button, other and car sources; music volume covers the camera and panel sources. Every
 * car helper works on the children of CarsAudioSources at selected_vehicle, so that index must be
 * valid.
 */
using UnityEngine;

public class SoundController : GameElements
{
    private void Start()
    {
        // Sound volume is applied first; it also sets the car sources and their impact settings
        // through VolumeOfCarsSound.
        SetVolumeOfSounds();
        SetVolumeOfMusic();
    }

    /// <summary>
    /// Pause swaps gameplay music for the pause clip on the panel source and silences everything
    /// else, including the car engine sources.
    /// </summary>
    public void PauseMenu()
    {
        game.model.sounds.PanelsSource.clip = game.model.sounds.PauseMenu;
        game.model.sounds.PanelsSource.Play();
        game.model.sounds.CameraSource.Stop();
        game.model.sounds.LevelsSource.Stop();
        // The two other sources are muted rather than stopped, so a looping danger-area sound
        // carries on silently and is heard again when GamePlay unmutes it.
        game.model.sounds.OtherSource1.mute = true;
        game.model.sounds.OtherSource2.mute =true;
        game.model.sounds.ButtonSource.Stop();
        StopCarsSounds();
    }

    /// <summary>
    /// Returns from any menu or result state: it restarts the gameplay clip on the camera source,
    /// unmutes the other sources and re-enables the car sources.
    /// </summary>
    public void GamePlay()
    {
        game.model.sounds.CameraSource.clip = game.model.sounds.GamePlay;
        game.model.sounds.CameraSource.Play();
        game.model.sounds.OtherSource1.mute = false;
        game.model.sounds.OtherSource2.mute = false;
        game.model.sounds.PanelsSource.Stop();
        game.model.sounds.LevelsSource.Stop();
        game.model.sounds.ButtonSource.Stop();
         PlayCarsSounds();
    }
    
    public void ObjectiveMenu()
    {
        game.model.sounds.PanelsSource.clip = game.model.sounds.ObjectiveMenu;
        game.model.sounds.PanelsSource.Play();
        game.model.sounds.CameraSource.Stop();
        game.model.sounds.LevelsSource.Stop();
        game.model.sounds.OtherSource1.mute = true;
        game.model.sounds.OtherSource2.mute = true;
        game.model.sounds.ButtonSource.Stop();
        StopCarsSounds();
    }

    public void ButtonClick()
    {
        game.model.sounds.ButtonSource.clip = game.model.sounds.ButtonClick;
        // Assigns the clip and then plays it as a one-shot, so overlapping clicks do not cut each
        // other off.
        game.model.sounds.ButtonSource.PlayOneShot(game.model.sounds.ButtonSource.clip);
    }

    /// <summary>
    /// LevelComplete and LevelFail differ only in the clip put on the level source; both stop music
    /// and the car sources.
    /// </summary>
    public void LevelComplete()
    {
        game.model.sounds.LevelsSource.clip = game.model.sounds.LevelComplete;
        game.model.sounds.LevelsSource.Play();
        game.model.sounds.CameraSource.Stop();
        game.model.sounds.PanelsSource.Stop();
        game.model.sounds.OtherSource1.mute = true;
        game.model.sounds.OtherSource2.mute = true;
        game.model.sounds.ButtonSource.Stop();
        StopCarsSounds();

    }

    public void LevelFail()
    {
        game.model.sounds.LevelsSource.clip = game.model.sounds.LevelFailed;
        game.model.sounds.LevelsSource.Play();
        game.model.sounds.CameraSource.Stop();
        game.model.sounds.PanelsSource.Stop();
        game.model.sounds.OtherSource1.mute = true;
        game.model.sounds.OtherSource2.mute = true;
        game.model.sounds.ButtonSource.Stop();
        StopCarsSounds();

    }
    
    public void OtherSource1()
    {
        game.model.sounds.OtherSource1.clip = game.model.sounds.OtherClip1;
        game.model.sounds.OtherSource1.Play();
    }


    public void OtherSource2()
    {
        game.model.sounds.OtherSource2.clip = game.model.sounds.OtherClip2;
        game.model.sounds.OtherSource2.Play();
    }


    public void OtherSource2Stop()
    {
        game.model.sounds.OtherSource2.Stop();
    }

    /// <summary>
    /// Saves the slider value and then reapplies it through SetVolumeOfMusic, which also writes the
    /// same value back into the slider.
    /// </summary>
    public void onMusicVolumeChange()
    {
        PlayerPrefs.SetInt("StartMusicVolume", 1);
        PlayerPrefs.SetFloat("MusicVolume", game.model.ui.musics.value);
        SetVolumeOfMusic();

    }


    public void onSoundVolumeChange()
    {
        PlayerPrefs.SetInt("StartSoundVolume", 1);
        PlayerPrefs.SetFloat("SoundVolume", game.model.ui.sounds.value);
        SetVolumeOfSounds();
    }




    /// <summary>
    /// Uses the saved SoundVolume once StartSoundVolume is 1, and 0.5 otherwise, for the slider and
    /// all four effect sources, then repeats the choice for the car sources.
    /// </summary>
    public void SetVolumeOfSounds()
    {
        if (PlayerPrefs.GetInt("StartSoundVolume") == 1)
        {
            game.model.ui.sounds.value = PlayerPrefs.GetFloat("SoundVolume");
            game.model.sounds.LevelsSource.volume = PlayerPrefs.GetFloat("SoundVolume");
            game.model.sounds.ButtonSource.volume = PlayerPrefs.GetFloat("SoundVolume");
            game.model.sounds.OtherSource1.volume = PlayerPrefs.GetFloat("SoundVolume");
            game.model.sounds.OtherSource2.volume = PlayerPrefs.GetFloat("SoundVolume");
        }
        else
        {
            game.model.ui.sounds.value = 0.5f;
            game.model.sounds.LevelsSource.volume = 0.5f;
            game.model.sounds.ButtonSource.volume = 0.5f;
            game.model.sounds.OtherSource1.volume = 0.5f;
            game.model.sounds.OtherSource2.volume = 0.5f;
        }

        VolumeOfCarsSound();
    }


    /// <summary>
    /// Same pattern for music: the saved MusicVolume or 0.5 is applied to the slider, the camera
    /// source and the panel source.
    /// </summary>
    public void SetVolumeOfMusic()
    {
        if (PlayerPrefs.GetInt("StartMusicVolume") == 1)
        {
            game.model.ui.musics.value = PlayerPrefs.GetFloat("MusicVolume");
            game.model.sounds.CameraSource.volume = PlayerPrefs.GetFloat("MusicVolume");
            game.model.sounds.PanelsSource.volume = PlayerPrefs.GetFloat("MusicVolume");
        }
        else
        {
            game.model.ui.musics.value = 0.5f;
            game.model.sounds.CameraSource.volume = 0.5f;
            game.model.sounds.PanelsSource.volume = 0.5f;
        }
    }



    /// <summary>
    /// Disables each engine AudioSource component instead of stopping it, so enabling it again in
    /// PlayCarsSounds resumes it under the component's own settings.
    /// </summary>
    public void StopCarsSounds()
    {
        for (int a = 0; a < game.model.sounds.CarsAudioSources[game.model.general.selected_vehicle].transform.childCount; a++)
        {
            game.model.sounds.CarsAudioSources[game.model.general.selected_vehicle].transform.GetChild(a).GetComponent<AudioSource>().enabled = false;
        }
    }

    public void PlayCarsSounds()
    {

        for (int a = 0; a < game.model.sounds.CarsAudioSources[game.model.general.selected_vehicle].transform.childCount; a++)
        {
            game.model.sounds.CarsAudioSources[game.model.general.selected_vehicle].transform.GetChild(a).GetComponent<AudioSource>().enabled = true;
        }
    }

    /// <summary>
    /// Sets mute on every car source; only VolumeOfCarsSound's non-zero branch turns mute off
    /// again.
    /// </summary>
    public void MuteCarsSounds()
    {
        for (int a = 0; a < game.model.sounds.CarsAudioSources[game.model.general.selected_vehicle].transform.childCount; a++)
        {
            game.model.sounds.CarsAudioSources[game.model.general.selected_vehicle].transform.GetChild(a).GetComponent<AudioSource>().mute = true;
        }
    }

    /// <summary>
    /// Sets each car source from the sound preference. A saved volume v gives maxDistance v × 500,
    /// minDistance v and volume v; for v = 0.4 that is 200, 0.4 and 0.4.
    /// </summary>
    public void VolumeOfCarsSound()
    {
        for (int a = 0; a < game.model.sounds.CarsAudioSources[game.model.general.selected_vehicle].transform.childCount; a++)
        {
            if (PlayerPrefs.GetInt("StartSoundVolume") == 1)
            {
                // An exact zero also mutes the source and sets every impact-sound value to 0, so
                // collisions stay silent.
                if (PlayerPrefs.GetFloat("SoundVolume") == 0)
                {
                    game.model.sounds.CarsAudioSources[game.model.general.selected_vehicle].transform.GetChild(a).GetComponent<AudioSource>().mute = true;
                    game.model.sounds.CarsAudioSources[game.model.general.selected_vehicle].transform.GetChild(a).GetComponent<AudioSource>().maxDistance = PlayerPrefs.GetFloat("SoundVolume") * 500;
                    game.model.sounds.CarsAudioSources[game.model.general.selected_vehicle].transform.GetChild(a).GetComponent<AudioSource>().minDistance = PlayerPrefs.GetFloat("SoundVolume");
                    game.model.sounds.CarsAudioSources[game.model.general.selected_vehicle].transform.GetChild(a).GetComponent<AudioSource>().volume = PlayerPrefs.GetFloat("SoundVolume");

                    game.model.general.player_vehicles[game.model.general.selected_vehicle].GetComponent<EVP.VehicleAudio>().impacts.minSpeed = 0;
                    game.model.general.player_vehicles[game.model.general.selected_vehicle].GetComponent<EVP.VehicleAudio>().impacts.maxSpeed = 0;
                    game.model.general.player_vehicles[game.model.general.selected_vehicle].GetComponent<EVP.VehicleAudio>().impacts.minVolume = 0;
                    game.model.general.player_vehicles[game.model.general.selected_vehicle].GetComponent<EVP.VehicleAudio>().impacts.maxVolume = 0;
                    game.model.general.player_vehicles[game.model.general.selected_vehicle].GetComponent<EVP.VehicleAudio>().impacts.randomVolume = 0;

                }
                else
                {
                    // Any non-zero saved volume unmutes the source and restores fixed impact
                    // values, whatever the slider level.
                    game.model.sounds.CarsAudioSources[game.model.general.selected_vehicle].transform.GetChild(a).GetComponent<AudioSource>().mute = false;
                    game.model.sounds.CarsAudioSources[game.model.general.selected_vehicle].transform.GetChild(a).GetComponent<AudioSource>().maxDistance = PlayerPrefs.GetFloat("SoundVolume") * 500;
                    game.model.sounds.CarsAudioSources[game.model.general.selected_vehicle].transform.GetChild(a).GetComponent<AudioSource>().minDistance = PlayerPrefs.GetFloat("SoundVolume");
                    game.model.sounds.CarsAudioSources[game.model.general.selected_vehicle].transform.GetChild(a).GetComponent<AudioSource>().volume = PlayerPrefs.GetFloat("SoundVolume");


                    game.model.general.player_vehicles[game.model.general.selected_vehicle].GetComponent<EVP.VehicleAudio>().impacts.minSpeed = 0.1f;
                    game.model.general.player_vehicles[game.model.general.selected_vehicle].GetComponent<EVP.VehicleAudio>().impacts.maxSpeed = 10;
                    game.model.general.player_vehicles[game.model.general.selected_vehicle].GetComponent<EVP.VehicleAudio>().impacts.minVolume = 0.7f;
                    game.model.general.player_vehicles[game.model.general.selected_vehicle].GetComponent<EVP.VehicleAudio>().impacts.maxVolume = 1;
                    game.model.general.player_vehicles[game.model.general.selected_vehicle].GetComponent<EVP.VehicleAudio>().impacts.randomVolume = 0.2f;

                }
            }
            else
            {
                // Without a saved volume, the defaults match v = 0.5 in the formula above (250,
                // 0.5, 0.5); mute and impact settings are not touched in this case.
                game.model.sounds.CarsAudioSources[game.model.general.selected_vehicle].transform.GetChild(a).GetComponent<AudioSource>().maxDistance = 250;
                game.model.sounds.CarsAudioSources[game.model.general.selected_vehicle].transform.GetChild(a).GetComponent<AudioSource>().minDistance = 0.5f;
                game.model.sounds.CarsAudioSources[game.model.general.selected_vehicle].transform.GetChild(a).GetComponent<AudioSource>().volume = 0.5f;
            }
        }
    }







}
