// Stand-in for the Android ad and analytics plug-in that BannerAndInterstital talks to: no ad
// network and no analytics service are reached. A banner answers "loaded" on the GameObject named
// AdManager, as the Android side does; interstitials and the exit ad close at once; a rewarded
// video reports that it was watched to the end; analytics events are printed.
using System;
using UnityEngine;

public static class AndroidAdsPlugin
{
    public static void ShowBanner()
    {
        GameObject adManager = GameObject.Find("AdManager");
        if (adManager != null)
        {
            adManager.SendMessage("BannerLoadedMessageFromAndroid", "true");
        }
    }

    public static void HideBanner()
    {
    }

    public static void ShowInterstitial()
    {
        Console.WriteLine("ad: interstitial shown and closed");
    }

    public static void ShowRewardedVideo(Action<bool> finished)
    {
        Console.WriteLine("ad: rewarded video watched to the end");
        finished(true);
    }

    public static void ShowExitAd(Action closed)
    {
        Console.WriteLine("ad: exit ad shown and closed");
        closed();
    }

    public static void LogEvent(string eventName, string parameters)
    {
        Console.WriteLine("analytics: " + eventName + " (" + parameters + ")");
    }
}
