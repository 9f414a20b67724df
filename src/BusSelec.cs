/*
 * Runs the bus garage screen. Left and Right move a shared index through buses 0 to 3, and every
 * move, purchase or ad reward ends in CheckPurchase, which shows only that bus and sets the buy,
 * locked, owned and reward controls. Ownership is stored in PlayerPrefs under "Bus" plus the index
 * with value 1, and cash under "Money". CheckPurchase caches the cash in availableAmount, and
 * SuccessfulPurchase tests that cached value. Select saves an owned bus in BusSelected before
 * loading the level scene.
 */
using UnityEngine;
using UnityEngine.UI;

public class BusSelec : MonoBehaviour {
    /// <summary>
    /// Price per bus, read by index, so it needs an entry for every index from 0 to 3.
    /// </summary>
    public int[] BusRate;
    public GameObject[] BusName;
    public int index;
    public float availableAmount;
	public Text TextAvailable;
	public Text TextRequired;
    public GameObject BuyBtn;
    public GameObject Required;
    public GameObject Locked;
    public GameObject RewardBtn;

    public GameObject LockedButton;
    public GameObject OwnedButton;

    public GameObject LockedPanel;
    public GameObject CashNotEnough;

    public GameObject[] Busses;

    /// <summary>
    /// Static, so the chosen bus outlives this object when Select loads the next scene.
    /// </summary>
    public static int BusSelected = 0;

    public static bool isMoney;

    public AudioSource ad;
    public AudioClip btnclick;
    public static BusSelec instance = null;

    void Awake()
    {
        instance = this;
        MidatixMonetization.instance.LoadInterstitial();
        MidatixMonetization.instance.LoadRewardedVideoAD();
    }
    void Start()
    {
        isMoney = true;
        index = 0;
        // Marks bus 0 as owned on every start, so at least one bus can always be selected, even
        // with no cash.
        PlayerPrefs.SetInt("Bus0", 1);
        CheckPurchase(index);
        SoundVolumeSetting();
    }
    void SoundVolumeSetting()
    {
        // Saved volumes are used only when the flag is 1; a fresh install has no key, reads 0 and
        // falls back to 0.5.
        if(PlayerPrefs.GetInt("StartMusicVolume") == 1)
        {
            Camera.main.GetComponent<AudioSource>().volume = PlayerPrefs.GetFloat("MusicVolume");
        }
        else
        {
            Camera.main.GetComponent<AudioSource>().volume = 0.5f;
        }
        if(PlayerPrefs.GetInt("StartSoundVolume") == 1)
        {
            ad.volume = PlayerPrefs.GetFloat("SoundVolume");
        }
        else
        {
            ad.volume = 0.5f;
        }
    }
    public void BusNames(int val)
    {
        // The loop runs over BusName.Length and indexes Busses in parallel, so Busses must be at
        // least as long.
        for (int i=0;i<BusName.Length; i++)
        {
            if (i == val)
            {
                BusName[i].SetActive(true);
                Busses[i].SetActive(true);
            }
            else
            {
                BusName[i].SetActive(false);
                Busses[i].SetActive(false);
            }
        }
    }
    public void CheckPurchase(int val)
    {
        BusNames(val);
        // Cached here because SuccessfulPurchase compares against this value rather than reading
        // PlayerPrefs again.
        availableAmount = PlayerPrefs.GetFloat("Money");
        
        TextAvailable.text = PlayerPrefs.GetFloat("Money").ToString();
        TextRequired.text = BusRate[val].ToString();
        
        if (PlayerPrefs.GetInt("Bus" + val.ToString()) == 1)
        {
            Debug.Log("Purchased");
            BuyBtn.SetActive(false);
            Required.SetActive(false);
            Locked.SetActive(false);

            LockedButton.SetActive(false);
            OwnedButton.SetActive(true);
            RewardBtn.SetActive(false);
        }
        else
        {
            Debug.Log(BusRate[val]);
            Debug.Log("Available For Purchase");
            
            // Both branches show the buy button; the reward button is added only when cash falls
            // short, for example 300 against a price of 1000.
            if (availableAmount >= BusRate[val])
            {
                BuyBtn.SetActive(true);
                Required.SetActive(true);
                Locked.SetActive(true);
                RewardBtn.SetActive(false);
            }
            else
            {
                Debug.Log("Sorry, You Don't Have Enough Cash");
                
                BuyBtn.SetActive(true);
                Required.SetActive(true);
                Locked.SetActive(true);
                RewardBtn.SetActive(true);
            }
            LockedButton.SetActive(true);
            OwnedButton.SetActive(false);
        }
    }

    public void StartVideo()
    {
        MidatixMonetization.instance.ShowRewardedVideoMediation();
        ad.PlayOneShot(btnclick);
    }
    public void RewardSuccessful()
    {
        // Adds 500, so 300 becomes 800, then redraws so the buy state reflects the new total.
        PlayerPrefs.SetFloat("Money", (PlayerPrefs.GetFloat("Money") + 500f));
        CheckPurchase(index);
    }
    public void SuccessfulPurchase()
    {
        // With 1200 cached and a price of 1000, Money becomes 200, the bus key is set to 1, and
        // CheckPurchase redraws it as owned.
        if (availableAmount >= BusRate[index])
        {   
            Debug.Log("You Can Purchase This bus");
            PlayerPrefs.SetFloat("Money", (PlayerPrefs.GetFloat("Money") - BusRate[index]));
            PlayerPrefs.SetInt("Bus"+ index.ToString(), 1);
            CheckPurchase(index);
        }
        else
        {
            Debug.Log("Sorry, You Don't Have Enough Cash");
            CashNotEnough.SetActive(true);
        }
    }
    public void ClosePanel(GameObject panel)
    {
        panel.SetActive(false);
        ad.PlayOneShot(btnclick);
    }
    public void Right()
    {
        // Wraps from 3 back to 0.
        index = index + 1;
        if (index > 3)
        {
            index = 0;
        }
        CheckPurchase(index);
        ad.PlayOneShot(btnclick);
    }
    public void Left()
    {
        // Wraps from 0 to 3.
        index = index - 1;
        if (index < 0)
        {
            index = 3;
        }
        CheckPurchase(index);
        ad.PlayOneShot(btnclick);
    }
    public void Select()
    {
        // An unowned bus opens LockedPanel instead, and BusSelected keeps its old value.
        if (PlayerPrefs.GetInt("Bus" + index.ToString()) == 1)
        {
            BusSelected = index;
            Debug.Log("Selected");
            Application.LoadLevel("LevelSelection");
        }
        else
        {
            Debug.Log("Can't Play");
            LockedPanel.SetActive(true);
        }
        ad.PlayOneShot(btnclick);
    }
    public void Back()
    {
        Application.LoadLevel("MainMenu");
        MidatixMonetization.instance.ShowInterstitialMediation();
        ad.PlayOneShot(btnclick);
    }
    void Update () {
	
	}
}
