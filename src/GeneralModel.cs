/*
 * Stores scene references and game state as public fields with no logic of its own, so other
 * scripts read and write them directly. Unity serializes every public field, so each one is
 * assigned in the Inspector, and the Header attributes only label groups there.
 */
using UnityEngine.UI;
using UnityEngine;

public class GeneralModel : GameElements {

	[Header("Drag Objective Screen Text here")]
	public Text objText;

	[Header("All UI Panels, Pause,Level Complete etc")]
	public GameObject[] panels;

	[Header("Drag the RateUs Dialogue Panel here")]
	public GameObject RateUsDialogue;


	[Header("Objectives of All levels")]
	public string[] objectives;

	[Header("Steering Controls that are on Pause Menu")]
	public GameObject[] steeringControls;

	[Header("Drag all the Player Vehicles")]
	public GameObject[] player_vehicles;

	[Header("Pressed Sprites of Pause Menu Steer Images")]
	public Sprite[] pressedSprites;

	[Header("Timer Script Reference")]
	public Timer timer;

	[Header("Drag GamePlay all Steerings here.")]
	public GameObject[] GamePlaySteers;

	/// <summary>
	/// These counters and flags start from whatever the scene saves for them and are changed only
	/// by other scripts, since nothing here writes to them.
	/// </summary>
	[Header("Shows Which Camera Active")]
	public int camera_no;

	[Header("Shows Which Vehicle is Selected.")]
	public int selected_vehicle;

	[Header("Shows Which Level is Selected.")]
	public int selected_level;

	[Header("Shows Which Steer is Selected By User.")]
	public int steerSaved;

	[Header("Game Over Check.")]
	public bool isGameOver;

	[Header("Level Complete Check.")]
	public bool isLevelComplete;

    public Material DayLight;
    public Material Night;
    public Slider Parking;
    /// <summary>
    /// The three fare arrays are sized separately in the Inspector, and nothing here keeps their
    /// lengths equal.
    /// </summary>
    public int[] firstDestinationFare;
    public int[] SecondDestinationFare;
    public int[] ThirdDestinationFare;
    public Text MoneyText;
    public Image MoneyCollected;
    public Text MoneyGained;

    public Text MoneyText1;
    public Image MoneyCollected1;
    public Text MoneyGained1;
    public Sprite Drive;
    public Sprite Reverse;
    public Sprite DrivePressed;
    public Sprite ReversePressed;
    public GameObject DriveObj;
    public GameObject ReverseObj;
    public bl_MiniMap minimap;
    public GameObject RewardVideoPanel;
    public Light DirectionalLight;

}
