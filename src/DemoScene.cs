/*
 * Each public method forwards one button press to the matching LanletraPlugin ad call, and the
 * rewarded-video button shows a two-second message when no video is ready.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Test scene for calling the LanletraPlugin ad functions directly from buttons.
/// </summary>
public class DemoScene : MonoBehaviour
{
	public LanletraPlugin ozplugin;
	public Text toastLabel;

	void Start () {
	}

    void Update()
    {

    }

	public void logEventBtnClick() {
        
	}

	public void showBanner() {
		ozplugin.ShowAdMobBanner ();
	}

	public void hideBanner() {
		ozplugin.HideAdMobBanner ();
	}

	public void rewardedVideoButton () {
		if (ozplugin.isRewardedVideoAvailable() ) {
			ozplugin.ShowRewardedVideo();
		}
		else {
			toastLabel.text = "Video not available";
			// The coroutine is started by name, so this string must match hideToasLabel exactly.
			StartCoroutine ("hideToasLabel");
		}	
	}

	public void showInterstetial() {
		ozplugin.ShowAdMobInterstitial ();
	}

	public void showNative() {
		ozplugin.ShowNativeAd ();
	}

	public void hideNative() {
		ozplugin.HideNativeAd ();
	}

	IEnumerator hideToasLabel() {
		yield return new WaitForSeconds (2f);
		toastLabel.text = string.Empty;
	}
}
