// Stand-in for the AdMob ad service (AdMobManager asset): no ad is fetched; displayInterstitial prints
// that an interstitial is shown.
using System;
using UnityEngine;

public class AdMobManager : MonoBehaviour
{
    public void displayInterstitial()
    {
        Console.WriteLine("[AdMob] interstitial shown");
    }
}
