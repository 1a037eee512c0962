// Stand-in for the EasyGoogleMobileAds wrapper of AdMob, an ad service that cannot be had here:
// an interstitial is prepared with its keywords and shown once.
using UnityEngine;

public static class EasyGoogleMobileAds
{
    static InterstitialManager interstitial = new InterstitialManager();

    public static InterstitialManager GetInterstitialManager()
    {
        return interstitial;
    }
}

public class InterstitialManager
{
    string[] keywords = new string[0];
    string adUnitId;
    string preparedKeywords;

    public void SetKeywords(string[] keywords)
    {
        this.keywords = keywords;
    }

    public void PrepareInterstitial(string adUnitId)
    {
        this.adUnitId = adUnitId;
        preparedKeywords = string.Join(", ", keywords);
        Debug.Log("Interstitial " + adUnitId + " prepared for: " + preparedKeywords);
    }

    public void ShowInterstitial()
    {
        if (adUnitId == null)
        {
            Debug.Log("No interstitial is ready");
            return;
        }
        Debug.Log("Interstitial " + adUnitId + " shows, for: " + preparedKeywords);
        adUnitId = null;
    }
}
