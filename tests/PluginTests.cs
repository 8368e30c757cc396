/*
 * Checks the ad, reward, native ad and analytics wrappers in scene 3, plus the dictionary helper,
 * using the printed log, text fields and the recorded Java call list. Android-only paths run after
 * Scenes.RunOnAndroid, which makes their calls land in AndroidJavaObject.Calls; when not on
 * Android, that list stays empty.
 */
using UnityEngine;
using Xunit;

public class PluginTests : GameTest
{
    [Fact]
    public void Demo_buttons_show_ads_and_a_missing_video_toasts_for_2_seconds()
    {
        Start(3);
        // The five demo buttons print their ad lines in click order, matched as one contiguous
        // block.
        Do("click Demo showBanner", "click Demo hideBanner", "click Demo showInterstetial", "click Demo showNative", "click Demo hideNative");
        Assert.Contains("Ad: banner shown\nAd: banner hidden\nAd: interstitial shown\nAd: native ad shown\nAd: native ad hidden\n", Printed);
        // With no reward loaded, the toast is still present at 1.9 seconds and gone after 0.2
        // more, so it lasts about 2 seconds.
        Do("click Demo rewardedVideoButton", "wait 1.9");
        Assert.Equal("Video not available", TextOf("Toast"));
        Do("wait 0.2");
        Assert.Equal("", TextOf("Toast"));
        // Loading a reward first makes the same button succeed and leaves the toast empty.
        Do("click Rewards loadReward", "click Demo rewardedVideoButton");
        Assert.Equal("Success", TextOf("RewardText"));
        Assert.Equal("", TextOf("Toast"));
    }

    [Fact]
    public void Reward_buttons_write_success_or_fail()
    {
        Start(3);
        Do("click Rewards loadReward", "click Rewards showReward");
        Assert.Equal("Success", TextOf("RewardText"));
        // An empty reward ad id makes the next load write Fail.
        GameObject.Find("LanletraPlugin").GetComponent<LanletraPlugin>().AND_ADMOB_REWARD_VIDEO_AD_ID = "";
        Do("click Rewards loadReward");
        Assert.Equal("Fail", TextOf("RewardText"));
    }

    [Fact]
    public void Native_ad_on_android_fills_the_canvas_and_its_buttons_reach_the_plugin()
    {
        Scenes.RunOnAndroid();
        Start(3);
        // The canvas is set before the ad is shown and populated; the install-ad callback fills
        // the fields with sample data.
        Do("click NativeAds SetCanvasObject NativeAdCanvas", "click NativeAds ShowNativeAd", "click NativeAds onPopulateAppInstallAdLoaded");
        Assert.True(Shown("NativeAdCanvas"));
        NativeAds ad = NativeAds.Instance();
        Assert.Equal("Sample headline", ad.headlineText.text);
        Assert.Equal("Sample body|Install|Free|Store", string.Join("|", ad.bodyText.text, ad.actionButtonText.text, ad.priceText.text, ad.storeText.text));
        // The star fill is compared to 3 decimal places.
        Assert.Equal(0.9f, ad.starRatingFilledImageObject.fillAmount, 3);
        Assert.NotNull(ad.logoImage.texture);
        Assert.NotSame(ad.logoImage.texture, ad.backgroundImage.texture);
        // Clearing the call log isolates the four button calls, each mapped to the plugin method
        // name listed below.
        AndroidJavaObject.Calls.Clear();
        Do("click NativeAds ShowNativeAd", "click NativeAds HideNativeAd", "click NativeAds RefreshAd", "click NativeAds ActionButtonOnClick");
        Assert.Equal(new[] { "ShowNativeAd()", "HideNativeAd()", "RefreshNativeAd()", "NativeAdsActionButtonOnClick()" }, AndroidJavaObject.Calls);
        // A content-ad callback hides the canvas that the install ad showed.
        Do("click NativeAds onPopulateContentAdLoaded");
        Assert.False(Shown("NativeAdCanvas"));
    }

    [Fact]
    public void Analytics_reach_the_plugin_on_android_only()
    {
        // Without RunOnAndroid, neither call reaches the plugin.
        Start(3);
        Do("click FirebaseAnalytics InitializeFirebaseAnalytics", "click NativeAds ShowNativeAd");
        Assert.Empty(AndroidJavaObject.Calls);
        Scenes.RunOnAndroid();
        Start(3);
        // Initialization passes the activity class name, and logEvent passes the event name as its
        // only argument.
        Do("click FirebaseAnalytics InitializeFirebaseAnalytics", "click FirebaseAnalytics logEventFA level_start");
        Assert.Equal(new[] { "InitializeFirebaseAnalytics(com.unity3d.player.UnityPlayerActivity)", "logEvent(level_start)" }, AndroidJavaObject.Calls);
    }

    [Fact]
    public void Object_dictionary_sets_reads_replaces_removes_on_null_and_clears()
    {
        // Replacing "a" keeps Count at 2, and setting it to null removes it, leaving "b" at index
        // 0.
        ObjectDictionary dictionary = new ObjectDictionary();
        dictionary["a"] = "1";
        dictionary["b"] = "2";
        dictionary["a"] = "3";
        Assert.Equal("3", dictionary["a"]);
        Assert.Equal(2, dictionary.Count);
        dictionary["a"] = null;
        Assert.Null(dictionary["a"]);
        Assert.Equal("b", dictionary.values[0].Key);
        dictionary.Clear();
        Assert.Equal(0, dictionary.Count);
    }
}
