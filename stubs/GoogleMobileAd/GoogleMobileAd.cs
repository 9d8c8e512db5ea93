// Stand-in for the ad plugin: shows no ad. It logs each request and counts them, so that a run can
// see that the game asked for an ad.
using UnityEngine;

public static class GoogleMobileAd
{
    public static int initCount;
    public static int interstitialRequests;

    public static void Init()
    {
        initCount++;
        Debug.Log("ads: init (no ad shown)");
    }

    public static void StartInterstitialAd()
    {
        interstitialRequests++;
        Debug.Log("ads: interstitial requested (no ad shown)");
    }
}
