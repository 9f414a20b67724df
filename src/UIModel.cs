/*
 * Holds the pause menu's music and sound volume sliders for other scripts to read.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIModel : GameElements
{
    public Slider musics;                           // Contains Slider From Pause Menu
    public Slider sounds;                           // Contains Slider From Pause Menu
}
