// Stand-ins for the ad, analytics and store services (not rebuilt): MoPubAds, AdsMainManagerController,
// Analytics.Flurry and AGameUtils each write through Debug.Log what they were asked to do.
using UnityEngine;

public static class MoPubAds
{
    public static string _interstitialOnExit = "interstitial on exit";
    public static void showAd(string adUnit) => Debug.Log("MoPubAds: show the ad " + adUnit);
}

public class AdsMainManagerController
{
    public static AdsMainManagerController instance = new AdsMainManagerController();
    public void Load_Banner_Ad() => Debug.Log("Ads: load the banner");
}

public static class AGameUtils
{
    public static void moreAppsLink() => Debug.Log("AGameUtils: open the more games link");
    public static void rateUsLink() => Debug.Log("AGameUtils: open the rate us link");
}

namespace Analytics
{
    public class Flurry
    {
        public static Flurry Instance { get; } = new Flurry();
        public void LogEvent(string eventName) => Debug.Log("Flurry: log the event " + eventName);
    }
}
