/*
 * Starts loading the GamePlay scene asynchronously and mirrors its progress every frame on an
 * image fill and a slider, showing an interstitial ad once progress passes 0.7.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
//Level Manager Script
public class loadesign : MonoBehaviour {

   
	public GameObject Image;		//Progress Bar Image
    public Slider loadingBus;
    private AsyncOperation asyn;

    /// <summary>
    /// Latches after the first interstitial so that later frames do not show it again.
    /// </summary>
    bool isAdShown;
    // Use this for initialization
    void Start () {

        isAdShown = false;
        asyn = Application.LoadLevelAsync("GamePlay");
        MidatixMonetization.instance.HideBannerAd();
        MidatixMonetization.instance.LoadInterstitial();
        BusSelec.isMoney = false;
    }

    // Update is called once per frame
    void Update()
    {

        
        Image.GetComponent<Image>().fillAmount = asyn.progress;
        loadingBus.value = asyn.progress;


        if (asyn.progress > 0.7f && !isAdShown)
        {
           
            MidatixMonetization.instance.showInterstitialAd();
            isAdShown = true;
        }
    }
}
