/*
 * Gathers the game's model components into one object, so other scripts reach shared data through
 * it, as Timer reads game.model.general.selected_level.
 */
using UnityEngine;

public class Model : GameElements
{
    public GeneralModel general;            // General Game Variables
    public UIModel ui;                      // UI variables
    public LevelModel level;                // Level Based Variables
    public SoundModel sounds;               // Sound Variables
    public HintModel hints;

    
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
}
