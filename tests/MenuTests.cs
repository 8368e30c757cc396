/*
 * Drives the main menu and level-select scenes through the shared test harness, then checks stored
 * preferences, which objects are shown, printed log lines and the loaded level. Each test starts a
 * scene by index and feeds click and wait commands in order before asserting. The store tests
 * either seed the inventory before the scene starts or rely on the store's unpaid purchase path.
 */
using Soomla.Store;
using UnityEngine;
using Xunit;

public class MenuTests : GameTest
{
    [Fact]
    public void Main_menu_stores_settings_opens_links_and_plays()
    {
        // Scene 0 is the main menu, and starting it alone shows one native ad and one
        // interstitial.
        Start(0);
        Assert.Equal(1, Count("Ad: native ad shown"));
        Assert.Equal(1, Count("Ad: interstitial shown"));
        Assert.True(Shown("RemoveAds"));
        Do("click Menu settingbutton");
        Assert.True(Shown("Settings"));
        // Turning sounds off and picking tilt each store 1 and close the settings panel, and the
        // audio listener ends up disabled.
        Do("click Menu SoundsoffButton", "click Menu tilt");
        Assert.Equal(1, Pref("SoundValue"));
        Assert.Equal(1, Pref("Controls"));
        Assert.False(Shown("Settings"));
        Assert.True(Shown("Soundon") && !Shown("SoundOff"));
        Assert.False(GameObject.Find("Listener").GetComponent<AudioListener>().enabled);
        // These clicks reverse both settings, so a sum of zero proves each one went back to 0.
        Do("click Menu SoundsonButton", "click Menu Button");
        Assert.Equal(0, Pref("SoundValue") + Pref("Controls"));
        Assert.True(Shown("SoundOff") && !Shown("Soundon"));
        // The rate and more-apps links are checked through their printed "Open URL" lines.
        Do("click Menu RateUsbutton", "click Menu rateUsLink", "click Menu moreAppsLink", "click Menu DismissButton");
        Assert.False(Shown("RateUs"));
        Assert.Contains("Open URL: https://play.google.com/store/apps/details?id=com.Police.Bike.Crime.Gun.Simulator&hl=en", Printed);
        Assert.Contains("Open URL: https://play.google.com/store/apps/developer?id=", Printed);
        Do("click Menu exit");
        Assert.True(Shown("ExitScreen") && !Shown("MainMenu"));
        Do("click Menu No_Exit");
        Assert.True(Shown("MainMenu") && !Shown("ExitScreen"));
        // The short wait comes before the level check, since the load is only seen after it.
        Do("click Menu play", "wait 0.1");
        Assert.Equal(1, Application.loadedLevel);
    }

    [Fact]
    public void Exit_yes_quits()
    {
        Start(0);
        Do("click Menu exit", "click Menu Yes_Exit");
        Assert.True(Engine.QuitRequested);
    }

    [Fact]
    public void Store_starts_with_the_goods_and_answers_unpaid()
    {
        Start(0);
        // The store starts with exactly these two goods, in this order.
        Assert.Equal(new[] { MyStore.abc, MyStore.xyz }, SoomlaStore.Goods);
        // Both buy buttons fail as unpaid, and two restore lines are expected after the two
        // attempts.
        Do("click RemoveAds Buy", "click RemoveAds Buy1", "wait 0.1");
        Assert.Contains("Store: remove_ads not bought (unpaid)", Printed);
        Assert.Equal(2, Count("Store: restore found no purchases"));
        Assert.Equal(0, StoreInventory.GetItemBalance("REMOVEADS"));
        Assert.True(Shown("RemoveAds"));
        // Show repeats both ads, taking each count from one to two.
        Do("click RemoveAds Show");
        Assert.Equal(2, Count("Ad: native ad shown"));
        Assert.Equal(2, Count("Ad: interstitial shown"));
        // Raising the purchase event directly hides the native ad, so its hidden line is the last
        // one logged.
        StoreEvents.OnItemPurchased(MyStore.abc, "payload");
        Assert.EndsWith("Ad: native ad hidden\n", Printed);
    }

    [Fact]
    public void Remove_ads_owned_stops_interstitials_hides_the_button_and_the_revive()
    {
        // The item is given before the scene starts, so the menu already sees it as owned at
        // startup.
        StoreInventory.GiveItem("REMOVEADS", 1);
        Start(0);
        Assert.False(Shown("RemoveAds"));
        Level(0);
        // Five bike-on-traffic hits end the run; with the item owned, no rewarded video,
        // interstitial or native ad line appears anywhere in the log.
        Do(Hits("Bike", "TrafficCar", 5));
        Assert.True(Shown("GameOver"));
        Assert.DoesNotContain("rewarded video loaded", Printed);
        Assert.DoesNotContain("interstitial", Printed);
        Assert.DoesNotContain("native ad shown", Printed);
    }

    [Fact]
    public void Level_select_hides_unlocked_overlays_stores_the_choice_and_loads_the_level()
    {
        // With UnlockLevel 3, the overlays for levels 0 to 2 are hidden and the one for 3 is
        // shown; SoundValue 1 keeps the listener off here as well.
        PlayerPrefs.SetInt("UnlockLevel", 3);
        PlayerPrefs.SetInt("SoundValue", 1);
        Start(1);
        Assert.False(Shown("Lock0") || Shown("Lock2"));
        Assert.True(Shown("Lock3"));
        Assert.False(GameObject.Find("Listener").GetComponent<AudioListener>().enabled);
        Assert.Equal(1, Count("Ad: interstitial shown"));
        Do("wait 0.1");
        // After the wait, the rotation animation has moved z above zero.
        Assert.True(GameObject.Find("LevelSelect").GetComponent<LvlSelScreen>().Animations.eulerAngles.z > 0);
        // Choosing 4 and confirming shows the loading screen; the bike then spawns at x 4000 in
        // scene 2.
        Do("click LevelSelect LvlSelection 4", "click LevelSelect Lvlselect");
        Assert.True(Shown("LoadingScreen") && !Shown("LvlScreen"));
        Do("wait 0.1");
        Assert.Equal(2, Application.loadedLevel);
        Assert.Equal(4000, GameObject.Find("Bike").transform.position.x);
    }

    [Fact]
    public void Level_select_ignores_choices_outside_0_to_9_caps_overlays_at_9_and_goes_back()
    {
        // UnlockLevel 12 is over the cap, so overlay 9 still shows while overlay 8 hides.
        PlayerPrefs.SetInt("UnlockLevel", 12);
        Start(1);
        Assert.False(Shown("Lock8"));
        Assert.True(Shown("Lock9"));
        // Choosing 9 is stored, while 10 and -1 are ignored, so level_Slt stays 9.
        Do("click LevelSelect LvlSelection 9", "click LevelSelect LvlSelection 10", "click LevelSelect LvlSelection -1");
        Assert.Equal(9, Pref("level_Slt"));
        Do("click LevelSelect backbutton", "wait 0.1");
        Assert.Equal(0, Application.loadedLevel);
    }
}
