/*
 * Drives a level's HUD and menu screens: pause, objective, time-up, level-complete, game-over and
 * a revive prompt, all switched with SetActive. The pause, objective, time-up and level-complete
 * screens freeze play with Time.timeScale 0 and mute bike sounds through temp; the resume paths
 * set it back to 1 and re-enable them. Progress lives in PlayerPrefs: level_Slt selects the level,
 * Score accumulates, UnlockLevel tracks the highest unlocked level and Controls stores the
 * steering mode. Interstitials are shown only while the REMOVEADS balance is 0.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using DG.Tweening;
using System;
using Soomla.Store;
public class Control_button : MonoBehaviour
{
    public GameObject PauseButton;
    public GameObject PauseScreen;
    public GameObject TimesUP;
    public GameObject Retry;
    public GameObject LevelComplete;
    public GameObject ThiefHealthBar;
    public GameObject ChaseBar;
    public GameObject FireButton;
    public GameObject GangCar_HealthBar;
    public GameObject GameOver;
    public Text GOTime;
    public Text GOScore;
    public GameObject LeftControlButton,RightControlButton;
    public GameObject Maps;
    public GameObject ObjectiveScreen;
    public GameObject nextbutton;
    public GameObject YouRDead_Screen;
    public Image senstivity;
    private static float SenstivityBar = 1f;
    public AudioClip AC;
    public AudioSource As;
    private float SensVar = 0.1f, SensVar1 = 0.1f;
    public float senses = 0.1f;
    public float remainingtime;
    public float mytotaltime = 150;
    public Text ScoreTUP;
    private temp tp;
    private TimerScripts ts;
    string timeformat;
    public Text Timtext;
    public Text ScoreText;
    private PoliceLights PLights;
    public RewardVideoAds reward_ads;
    public LanletraPlugin lanletra_plugin;
    private Collision_Health Chealth;
    public GameObject LastLvlScreen;
    public GameObject RateUs;
    public static string PACKAGE_NAME = "com.Police.Bike.Crime.Gun.Simulator";

    void Awake()
    {
        // Both ad components come from the one object tagged LanletraPlugin; finding them in Awake
        // makes them ready before Start calls reward_ads.
        lanletra_plugin = GameObject.FindGameObjectWithTag("LanletraPlugin").GetComponent<LanletraPlugin>();
        reward_ads = GameObject.FindGameObjectWithTag("LanletraPlugin").GetComponent<RewardVideoAds>();
    }

    void Start()
    {
        // Lookups by object name: Start throws a NullReferenceException if the scene has no
        // objects named Game, TText or Bike, or they lack these components.
        tp = GameObject.Find("Game").GetComponent<temp>();
        ts = GameObject.Find("TText").GetComponent<TimerScripts>();
        PLights = GameObject.Find("Bike").GetComponent<PoliceLights>();
        Chealth = GameObject.Find("Bike").GetComponent<Collision_Health>();
        // The revive handler is subscribed whatever the REMOVEADS balance, since a video loaded
        // before the purchase can still be offered; only loading one depends on the balance.
        LanletraPlugin.onRewardedEvent += giveReward;
        if (StoreInventory.GetItemBalance("REMOVEADS") == 0)
        {
            reward_ads.LoadRewardedVideoAd(lanletra_plugin.AND_ADMOB_REWARD_VIDEO_AD_ID);
        }
    }

    void OnDestroy()
    {
        // The event is static, so without this removal it would still call giveReward on this
        // component after the scene unloads, for example after retrybutton reloads it.
        LanletraPlugin.onRewardedEvent -= giveReward;
    }

    /// <summary>
    /// Revives the player after a rewarded video: hides the death screen, refills Collision_Health
    /// to full (10 health, fill 1), pushes that fill to the bar, then restarts the bike sounds
    /// muted earlier.
    /// </summary>
    void giveReward()
    {
        YouRDead_Screen.SetActive(false);
        Chealth.player_health = 10f;
        Chealth.fillamount = 1f;
        Chealth.h = 1f;
        Chealth.HealthBar.fillAmount = Chealth.h;
        tp.EnableBikeSounds();
        Debug.Log("Reward Called");
    }

    public void showRewardedVideo()
    {
        reward_ads.ShowRewardAd();
    }
   

    /// <summary>
    /// Called when the player dies: with a rewarded video ready, the death screen is shown and
    /// giveReward later hides it; otherwise play goes straight to the game-over screen.
    /// </summary>
    public void checkGOorReward()
    {
        if (lanletra_plugin.isRewardedVideoAvailable())
        {
            EnableYouRDead(true);
            Debug.Log("video is avaliable");
        }
        else
        {
            GameoverScreen();
           
            Debug.Log("Video is not avaliable");
        }
    }

    public void EnableThiefhealthbar(bool status)
    {
        ThiefHealthBar.SetActive(status);
    }
    public void PauseButtonclick()
    {
        As.PlayOneShot(AC);
        PauseButton.SetActive(false);
        PauseScreen.SetActive(true);
        Maps.SetActive(false);
        // Time scale 0 stops physics and time-scaled updates while paused; continuee restores 1.
        Time.timeScale = 0.0f;
        tp.MuteBikeSounds();
        if (StoreInventory.GetItemBalance("REMOVEADS") == 0)
        {
            lanletra_plugin.ShowAdMobInterstitial();
        }
    }
    public void EnableYouRDead(bool status)
    {
        YouRDead_Screen.SetActive(status);
    }

    public void EnableObjectiveScreen(bool status)
    {
        // Play freezes even when status is false, so this call never resumes play;
        // ContinueeObjectiveScreen does that.
        Time.timeScale = 0.0f;
        ObjectiveScreen.SetActive(status);
        if (StoreInventory.GetItemBalance("REMOVEADS") == 0)
        {
            lanletra_plugin.ShowAdMobInterstitial();
        }
    }

    public void ContinueeObjectiveScreen()
    {
        As.PlayOneShot(AC);
        Time.timeScale = 1;
        ObjectiveScreen.SetActive(false);
        tp.EnableBikeSounds();

    }

    public void continuee()
    {
        As.PlayOneShot(AC);
        Time.timeScale = 1;
        PauseScreen.SetActive(false);
        PauseButton.SetActive(true);
        tp.EnableBikeSounds();
        Maps.SetActive(true);
	}

    public void retrybutton()
    {
        As.PlayOneShot(AC);
        // Time.timeScale is global and survives scene loads, so it must be reset here or a reload
        // from a frozen screen would stay frozen.
        Application.LoadLevel(Application.loadedLevel);
        Time.timeScale = 1f;
    }

    public void Continue_button()
    {
        As.PlayOneShot(AC);
        // Advances level_Slt by one before loading scene index 2, so that scene starts with the
        // next level.
        PlayerPrefs.SetInt("level_Slt", PlayerPrefs.GetInt("level_Slt") + 1);
        
        Maps.SetActive(true);
        SceneManager.LoadScene(2);
    }

    public void Timesup()
    {
        ScoreTUP.text = PlayerPrefs.GetInt("Score").ToString();
        TimesUP.SetActive(true);
        Time.timeScale = 0f;
        Maps.SetActive(false);
        tp.MuteBikeSounds();
        if (StoreInventory.GetItemBalance("REMOVEADS") == 0)
        {
            lanletra_plugin.ShowAdMobInterstitial();
        }
    }

    public void LevelComp()
    {
        // Level 9 is treated as the last (DialogueManager holds briefings for 0 to 9), so the Next
        // button is hidden there.
        if (PlayerPrefs.GetInt("level_Slt") >= 9)
        {
            nextbutton.SetActive(false);
        }
        else
        {
            nextbutton.SetActive(true);
        }
        // Worked example: ts.totaltime 150 and ts.downtimer 90 give 60, then mytotaltime 150 gives
        // 90, shown as "01:30" and earning the 100-point bonus.
        remainingtime = ts.totaltime - ts.downtimer;
        remainingtime = mytotaltime - remainingtime;
        int minovertt = (int)(remainingtime / 60);
        int secovertt = (int)(remainingtime % 60);
        timeformat = String.Format("{0:00}:{1:00}", minovertt, secovertt);
        Timtext.text = timeformat;
        // Bonus bands: 75 or more adds 100, above 0 and under 75 adds 50, 0 or less adds nothing.
        if (remainingtime >= 75f)
        {
            PlayerPrefs.SetInt("Score", PlayerPrefs.GetInt("Score") + 100);
        }
        else if (remainingtime > 0 && remainingtime < 75f)
        {
            PlayerPrefs.SetInt("Score", PlayerPrefs.GetInt("Score") + 50);
        }
        else
        {
            PlayerPrefs.SetInt("Score", PlayerPrefs.GetInt("Score"));
        }
        ScoreText.text = PlayerPrefs.GetInt("Score").ToString();
        LevelComplete.SetActive(true);
        Maps.SetActive(false);
        tp.MuteBikeSounds();
        Time.timeScale = 0;
        // Unlocks the next level only when the finished level is the highest unlocked one, so
        // replaying an earlier level leaves UnlockLevel unchanged.
        if (PlayerPrefs.GetInt("level_Slt") == PlayerPrefs.GetInt("UnlockLevel"))
        {
            PlayerPrefs.SetInt("UnlockLevel", PlayerPrefs.GetInt("UnlockLevel") + 1);
        }
        PLights.activeLight = false;
        if (StoreInventory.GetItemBalance("REMOVEADS") == 0)
        {
            lanletra_plugin.ShowAdMobInterstitial();
        }
    }

    public void home_LvlComp()
    {
        SceneManager.LoadScene(0);
        Time.timeScale = 1f;
    }

    public void EnableChasebar(bool status)
    {
        ChaseBar.SetActive(status);
    }

    public void EnableGangCar_health(bool status)
    {
        GangCar_HealthBar.SetActive(status);
    }
    public void EnableFireButton(bool status)
    {
        FireButton.SetActive(status);
    }

    public void crossButtonRewardedVideo()
    {
        GameoverScreen();
    }
    public void GameoverScreen()
    {
        // Same time calculation as LevelComp, but only displayed; no score bonus is added on game
        // over.
        remainingtime = ts.totaltime - ts.downtimer;
        remainingtime = mytotaltime - remainingtime;
        int minovertt = (int)(remainingtime / 60);
        int secovertt = (int)(remainingtime % 60);
        timeformat = String.Format("{0:00}:{1:00}", minovertt, secovertt);
        GOTime.text = timeformat;
        GOScore.text = PlayerPrefs.GetInt("Score").ToString();
        GameOver.SetActive(true);
        tp.MuteBikeSounds();

        if (StoreInventory.GetItemBalance("REMOVEADS") == 0)
        {
            lanletra_plugin.ShowAdMobInterstitial();
        }
    }

    public void ControlViaButtons()
    {
        As.PlayOneShot(AC);
        // 0 means on-screen left/right buttons, 1 means tilt; the choice persists in PlayerPrefs
        // between sessions.
        PlayerPrefs.SetInt("Controls", 0);
        LeftControlButton.SetActive(true);
        RightControlButton.SetActive(true);
    }

    public void ControlViatilt()
    {
        As.PlayOneShot(AC);
        PlayerPrefs.SetInt("Controls", 1);
        LeftControlButton.SetActive(false);
        RightControlButton.SetActive(false);
    }

    public void rateUsLink()
    {
        Debug.Log("RateusException");
        string url = "https://play.google.com/store/apps/details?id=" + PACKAGE_NAME + "&hl=en";
        Application.OpenURL(url);
    }
    public void DismissButton()
    {
        As.PlayOneShot(AC);
        RateUs.SetActive(false);
        // Closing the rate prompt continues into LevelComp, which adds the time bonus and unlocks
        // the next level.
        LevelComp();
    }

    /// <summary>
    /// These three handlers open fixed store pages for other games.
    /// </summary>
    public void game1()
    {
        string url = "https://play.google.com/store/apps/details?id=com.example.promogame1";
        Application.OpenURL(url);
    }
    public void game2()
    {
        string url = "https://play.google.com/store/apps/details?id=com.example.promogame2";
        Application.OpenURL(url);
    }
    public void game3()
    {
        string url = "https://play.google.com/store/apps/details?id=com.example.promogame3";
        Application.OpenURL(url);
    }
}
