using UnityEngine;

/// <summary>
/// One instance, kept across scene loads, between the game and the ad and analytics plug-in.
/// </summary>
public class BannerAndInterstital : MonoBehaviour
{
    public static BannerAndInterstital Instance;

    // Coins a rewarded video gives when it is watched to the end.
    public const int coinsForVideo = 50;

    public bool canExitApp;
    public bool exitButtonClickedYes;

    void Awake()
    {
        if (Instance == null)
        {
            Instance = this;
            DontDestroyOnLoad(gameObject);
        }
        else
        {
            Destroy(gameObject);
        }
    }

    /// <summary>
    /// The plug-in answers on the GameObject named AdManager once the banner has loaded.
    /// </summary>
    public void ShowBanner()
    {
        AndroidAdsPlugin.ShowBanner();
    }

    public void HideBanner()
    {
        AndroidAdsPlugin.HideBanner();
    }

    public void ShowInterstitialChartboostAdMob()
    {
        AndroidAdsPlugin.ShowInterstitial();
    }

    public void WatcUnityAdsVideoForCoins()
    {
        AndroidAdsPlugin.ShowRewardedVideo(VideoFinished);
    }

    void VideoFinished(bool watchedToTheEnd)
    {
        if (watchedToTheEnd)
        {
            GeneralSettings.coins += coinsForVideo;
            PlayerPrefs.SetInt("coins", GeneralSettings.coins);
            PlayerPrefs.Save();
        }
    }

    /// <summary>
    /// The app may close once the exit ad has closed.
    /// </summary>
    public void AdsOnExit()
    {
        AndroidAdsPlugin.ShowExitAd(() => canExitApp = true);
    }

    public void SendFlurryStats(int world, int level)
    {
        AndroidAdsPlugin.LogEvent("UnlockLevels", "world " + world + ", level " + level);
    }
}
