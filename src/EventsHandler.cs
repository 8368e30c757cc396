/*
 * Sets up the Soomla store with MyStore, restores earlier purchases, and reports rewarded-video
 * outcomes as Success or Fail in reward_comp_text. Show displays a native ad and, while the
 * REMOVEADS balance is 0, an interstitial; a completed purchase hides the native ad.
 */
using UnityEngine;
using Soomla.Store;
using UnityEngine.UI;

public class EventsHandler : MonoBehaviour
{
	public LanletraPlugin lanletra_plugin;
	public Text dummy_text;
    public RewardVideoAds reward_ads;
    public Text reward_comp_text;

    void Start()
    {
		// Handlers are attached before the store is initialized and transactions restored, so
		// events raised by those calls can reach them.
		StoreEvents.OnItemPurchased += onItemPurchased;
		LanletraPlugin.onRewardedVideoAdFailedToLoadEvent += RewardFail;
		LanletraPlugin.onRewardedEvent += RewardComp;
		SoomlaStore.Initialize(new MyStore());	
		SoomlaStore.RestoreTransactions();
    }

    void OnDestroy()
    {
        StoreEvents.OnItemPurchased -= onItemPurchased;
        LanletraPlugin.onRewardedVideoAdFailedToLoadEvent -= RewardFail;
        LanletraPlugin.onRewardedEvent -= RewardComp;
    }

	public void Show() {
            lanletra_plugin.ShowNativeAd();
            
            Debug.Log("Soomla Balance" + StoreInventory.GetItemBalance("REMOVEADS"));
            if (StoreInventory.GetItemBalance("REMOVEADS") == 0)
            {
            Debug.Log("11111");
                lanletra_plugin.ShowAdMobInterstitial();
            }
        
    }

	public void Buy(){
		SoomlaStore.BuyMarketItem ("remove_ads","payload");
	}
	public void Buy1(){
		SoomlaStore.RestoreTransactions ();
	}
	/// <summary>
	/// Runs for any purchased item, not only remove_ads.
	/// </summary>
	void onItemPurchased(PurchasableVirtualItem pvi, string payload) {
		lanletra_plugin.HideNativeAd();
	}

    public void loadReward()
    {
        reward_ads.LoadRewardedVideoAd(lanletra_plugin.AND_ADMOB_REWARD_VIDEO_AD_ID);
    }

    //show reward video
    public void showReward()
    {
        reward_ads.ShowRewardAd();
    }

    //Reward Complete
    public void RewardComp()
    {
		reward_comp_text.text = "Success";
    }

    //Reward Failed
    public void RewardFail()
    {
		reward_comp_text.text = "Fail";

    }
}
