// Plain stand-in for the ad plugin (LanletraPlugin and RewardVideoAds, both on the object tagged
// "LanletraPlugin"). No ad network is reached: each ad shown or hidden is printed. A rewarded video
// is available once loaded with an ad unit id, and showing it plays it to the end.
using System;
using UnityEngine;

public class LanletraPlugin : MonoBehaviour
{
    public static AndroidJavaObject pluginObject;
    public static event Action onRewardedEvent;
    public static event Action onRewardedVideoAdFailedToLoadEvent;
    public string AND_ADMOB_REWARD_VIDEO_AD_ID;
    static bool rewardedVideoLoaded;

    void Awake()
    {
        pluginObject = Application.platform == RuntimePlatform.Android ? new AndroidJavaObject("com.lanletra.plugin") : null;
    }

    public bool isRewardedVideoAvailable()
    {
        return rewardedVideoLoaded;
    }

    public void ShowAdMobInterstitial()
    {
        Console.WriteLine("Ad: interstitial shown");
    }

    public void ShowNativeAd()
    {
        Console.WriteLine("Ad: native ad shown");
    }

    public void HideNativeAd()
    {
        Console.WriteLine("Ad: native ad hidden");
    }

    public void ShowAdMobBanner()
    {
        Console.WriteLine("Ad: banner shown");
    }

    public void HideAdMobBanner()
    {
        Console.WriteLine("Ad: banner hidden");
    }

    public void ShowRewardedVideo()
    {
        PlayRewardedVideo();
    }

    internal static void LoadRewardedVideo(string adUnitId)
    {
        if (string.IsNullOrEmpty(adUnitId))
        {
            Console.WriteLine("Ad: rewarded video failed to load (no ad unit id)");
            onRewardedVideoAdFailedToLoadEvent?.Invoke();
            return;
        }
        rewardedVideoLoaded = true;
        Console.WriteLine("Ad: rewarded video loaded");
    }

    internal static void PlayRewardedVideo()
    {
        if (!rewardedVideoLoaded)
        {
            Console.WriteLine("Ad: no rewarded video loaded");
            return;
        }
        rewardedVideoLoaded = false;
        Console.WriteLine("Ad: rewarded video played to the end");
        onRewardedEvent?.Invoke();
    }

    internal static void Reset()
    {
        pluginObject = null;
        onRewardedEvent = null;
        onRewardedVideoAdFailedToLoadEvent = null;
        rewardedVideoLoaded = false;
    }
}

public class RewardVideoAds : MonoBehaviour
{
    public void LoadRewardedVideoAd(string adUnitId)
    {
        LanletraPlugin.LoadRewardedVideo(adUnitId);
    }

    public void ShowRewardAd()
    {
        LanletraPlugin.PlayRewardedVideo();
    }
}
