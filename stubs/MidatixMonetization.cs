/*
 * Stand-in for the ad manager and its ad networks: shows no ads, prints one line for each ad it
 * would load or show, and counts a rewarded video as watched to its end.
 */
using System;

public class MidatixMonetization
{
    public static MidatixMonetization instance = new MidatixMonetization();

    public void showBannerAd()
    {
        Console.WriteLine("ad: banner shown");
    }

    public void HideBannerAd()
    {
        Console.WriteLine("ad: banner hidden");
    }

    public void LoadInterstitial()
    {
        Console.WriteLine("ad: interstitial loaded");
    }

    public void LoadRewardedVideoAD()
    {
        Console.WriteLine("ad: rewarded video loaded");
    }

    public void showInterstitialAd()
    {
        Console.WriteLine("ad: interstitial shown");
    }

    public void ShowUnityInterstitial()
    {
        Console.WriteLine("ad: unity interstitial shown");
    }

    public void ShowInterstitialMediation()
    {
        Console.WriteLine("ad: mediation interstitial shown");
    }

    public void ShowRewardedVideoMediation()
    {
        Console.WriteLine("ad: rewarded video shown and watched");
        if (BusSelec.isMoney)
        {
            BusSelec.instance.RewardSuccessful();   // Garage reward
        }
        else
        {
            GeneralController.Instane.TimeReward(); // Game play reward
        }
    }
}
