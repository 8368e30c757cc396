using Soomla.Store;
using UnityEngine;
using Xunit;

public class LevelTests : GameTest
{
    /// <summary>
    /// Indexed by level number: the object each level 0 to 9 must show as its opponent. Levels 0
    /// and 1 both start at the parking pointer.
    /// </summary>
    static readonly string[] Opponents = { "Parking_Position_Pointer", "Parking_Position_Pointer", "TheifBike", "Gangster_Car 1",
        "TheifBike", "Gangster_Car 2", "Prisoner Man", "Gangster_Car 1", "TheifBike", "Prisoner Man" };

    static T Get<T>(string name)
    {
        return GameObject.Find(name).GetComponent<T>();
    }

    [Fact]
    public void Briefing_shows_the_objective_of_the_selected_level()
    {
        PlayerPrefs.SetInt("level_Slt", 5);
        Start(2);
        Assert.Equal(" Chase Gangster Car and Shoot it down", TextOf("Briefing"));
    }

    [Fact]
    public void Each_level_places_the_bike_and_its_opponent_behind_a_frozen_objective_screen()
    {
        for (int level = 0; level < 10; level++)
        {
            // Reset between iterations so each level starts from a fresh scene and fresh state.
            Engine.Reset();
            PlayerPrefs.SetInt("level_Slt", level);
            Start(2);
            // The bike starts at x = level * 1000, e.g. level 4 at 4000.
            Assert.Equal(level * 1000, GameObject.Find("Bike").transform.position.x);
            Assert.True(Shown(Opponents[level]), "level " + level);
            Assert.True(Shown("ObjectiveScreen") && Shown("LeftButton") && Shown("Bikesoundss"));
            // The objective screen holds the game at timeScale 0 until it is dismissed.
            Assert.Equal(0, Time.timeScale);
        }
        Assert.True(Shown("Armour"));
    }

    [Fact]
    public void Level_mutes_and_hides_steering_from_the_stored_settings()
    {
        // A stored 1 means muted for SoundValue and tilt steering for Controls, so all on-screen
        // steering buttons stay hidden.
        PlayerPrefs.SetInt("SoundValue", 1);
        PlayerPrefs.SetInt("Controls", 1);
        Start(2);
        Assert.True(Get<AudioSource>("Game").mute);
        Assert.False(Shown("Bikesoundss") || Shown("PlightButton") || Shown("LeftButton") || Shown("RightButton"));
    }

    [Fact]
    public void Timer_counts_down_as_minutes_and_seconds_then_shows_times_up()
    {
        PlayerPrefs.SetInt("Score", 40);
        Level(0);
        // The clock reads 01:29 after 60 s and 00:00 after 150 s in all. The stored score is
        // copied to the times-up screen.
        Do("wait 60");
        Assert.Equal("01:29", TextOf("TText"));
        Do("wait 90");
        Assert.Equal("00:00", TextOf("TText"));
        Assert.Equal("40", TextOf("TimesUpScore"));
        Assert.Equal(0, Time.timeScale);
    }

    [Fact]
    public void Time_scale_zero_freezes_the_timer_and_invoke()
    {
        Level(0);
        // Pausing right after parking sets timeScale to 0, so five seconds pass without moving the
        // clock or the 2 s completion Invoke. After continuing, 2.1 s is enough to finish.
        Do("enter Parking_Position_Pointer Bike", "click Game PauseButtonclick", "wait 5");
        Assert.True(Shown("PauseScreen"));
        Assert.Equal("02:29", TextOf("TText"));
        Assert.False(Shown("LevelComplete"));
        Do("click Game continuee", "wait 2.1");
        Assert.False(Shown("PauseScreen"));
        Assert.True(Shown("LevelComplete"));
    }

    [Fact]
    public void In_level_buttons_steer_link_retry_advance_and_go_home()
    {
        Level(0);
        Do("click Game ControlViatilt");
        Assert.False(Shown("LeftButton") || Shown("RightButton"));
        Assert.Equal(1, Pref("Controls"));
        Do("click Game ControlViaButtons");
        Assert.True(Shown("LeftButton") && Shown("RightButton"));
        Do("click Game rateUsLink", "click Game game1", "click Game game2", "click Game game3");
        // The rate-us link and the three game links each open one Play Store URL, four in total.
        Assert.Equal(4, Count("Open URL: https://play.google.com/store/apps/details?id="));
        // Retry reloads the level, so the objective screen returns. Continue advances level_Slt
        // from 0 to 1, which places the bike at x = 1000.
        Do("click Game retrybutton", "wait 0.1");
        Assert.True(Shown("ObjectiveScreen"));
        Do("click Game Continue_button", "wait 0.1");
        Assert.Equal(1, Pref("level_Slt"));
        Assert.Equal(1000, GameObject.Find("Bike").transform.position.x);
        Do("click Game home_LvlComp", "wait 0.1");
        Assert.Equal(0, Application.loadedLevel);
        // Going home from level complete restores timeScale to 1.
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void Level_complete_adds_the_time_bonus_by_band_and_unlocks_only_from_the_highest_level()
    {
        Level(0);
        TimerScripts timer = Get<TimerScripts>("TText");
        // Bonus bands: 75 s or more left adds 100, under 75 adds 50 (100 -> 150), and 0 adds
        // nothing. 75 s shows as 01:15.
        timer.downtimer = 75;
        Do("click Game DismissButton");
        Assert.Equal("01:15", TextOf("TimeLeft"));
        Assert.Equal("100", TextOf("Score"));
        // UnlockLevel rises only when the completed level is the highest unlocked one, so
        // replaying level 0 leaves it at 1.
        Assert.Equal(1, Pref("UnlockLevel"));
        Assert.True(Shown("Next"));
        timer.downtimer = 74.9f;
        Do("click Game DismissButton");
        Assert.Equal(150, Pref("Score"));
        Assert.Equal(1, Pref("UnlockLevel"));
        timer.downtimer = 0;
        Do("click Game DismissButton");
        Assert.Equal(150, Pref("Score"));
    }

    [Fact]
    public void Level_9_complete_hides_next()
    {
        // At the last level the unlock still rises to 10, but there is no next level to offer.
        PlayerPrefs.SetInt("UnlockLevel", 9);
        Level(9);
        Do("click Game DismissButton");
        Assert.False(Shown("Next"));
        Assert.Equal(10, Pref("UnlockLevel"));
    }

    [Fact]
    public void Parking_completes_level_0_after_2_seconds()
    {
        Level(0);
        // Completion fires 2 s after the bike reaches the pointer: not yet at 1.9 s, shown by 2.1
        // s.
        Do("enter Parking_Position_Pointer Bike", "wait 1.9");
        Assert.False(Shown("LevelComplete"));
        Do("wait 0.2");
        Assert.True(Shown("LevelComplete"));
        Assert.False(Get<PoliceLights>("Bike").activeLight);
    }

    [Fact]
    public void Parking_on_level_1_brings_the_prisoner_and_catching_him_completes_it()
    {
        Level(1);
        // Only the bike counts as parking. A traffic car entering the pointer does nothing.
        Do("enter Parking_Position_Pointer TrafficCar", "enter Parking_Position_Pointer Bike");
        Assert.False(Shown("Parking"));
        // Compared as strings because Vector3.ToString rounds each component, which absorbs float
        // noise in the placed position.
        Assert.Equal(new Vector3(1000, 0, 80).ToString(), GameObject.Find("Prisoner Man").transform.position.ToString());
        Do("wait 3", "hit \"Prisoner Man\" Bike");
        Assert.False(Shown("Prisoner Man"));
        Do("wait 2.1");
        Assert.True(Shown("LevelComplete"));
    }

    [Fact]
    public void Catching_the_prisoner_on_level_6_lets_the_thief_bike_go_and_ramming_it_five_times_shows_rate_us()
    {
        Level(6);
        // Only a hit from the bike catches the prisoner, not one from a traffic car.
        Do("hit \"Prisoner Man\" TrafficCar");
        Assert.True(Shown("Prisoner Man"));
        Do("hit \"Prisoner Man\" Bike", "wait 0.1");
        Assert.True(Shown("TheifBike") && Shown("FireButton") && Shown("ThiefHealthBar"));
        Assert.False(Get<thiefBike>("TheifBike").lvl9_Select);
        // Each ram takes a fifth of the thief's health: four leave 0.2, and the fifth empties it.
        Do(Hits("TheifBike", "Bike", 4));
        Assert.Equal(0.2f, Fill("ThiefHealthBar"), 3);
        Do(Hits("TheifBike", "Bike", 1));
        // On level 6 the rate-us prompt appears first, and dismissing it reveals the
        // level-complete screen.
        Do("wait 0.6");
        Assert.True(Shown("RateUs"));
        Assert.False(Shown("LevelComplete"));
        Do("click Game DismissButton");
        Assert.True(Shown("LevelComplete"));
    }

    [Fact]
    public void Thief_bike_on_level_4_takes_bullets_only_and_completes_the_level()
    {
        Level(4);
        // Here rams leave the health bar full and only bullets count. Fire is clicked first so a
        // Bullet(Clone) exists to hit with.
        Do(Hits("TheifBike", "Bike", 5));
        Assert.True(Shown("TheifBike"));
        Assert.Equal(1f, Fill("ThiefHealthBar"));
        Do("click Bike Fire");
        Do(Hits("TheifBike", "Bullet(Clone)", 5));
        Do("wait 0.6");
        Assert.True(Shown("LevelComplete"));
    }

    [Fact]
    public void Thief_bike_on_level_8_takes_bullets_only_and_the_second_gang_car_follows()
    {
        Level(8);
        Do("click Bike Fire");
        Do(Hits("TheifBike", "Bike", 5));
        Assert.True(Shown("TheifBike"));
        Do(Hits("TheifBike", "Bullet(Clone)", 5));
        Do("wait 0.6");
        Assert.False(Shown("TheifBike"));
        Assert.True(Shown("Gangster_Car 2") && Shown("GangCarHealthBar"));
    }

    [Fact]
    public void Gang_car_chase_completes_after_10_seconds_in_range_and_restarts_after_leaving_it()
    {
        Level(3);
        // The chase bar fills only while the bike stays close. At z 200 it is out of range and
        // progress drops. Back in range it restarts, reaching 0.1 after one second, so a full
        // chase takes 10 s.
        Do("move Bike 3000 0 40", "wait 5", "move Bike 3000 0 200", "wait 1");
        Assert.True(Fill("ChaseBar") < 0.5f);
        Do("move Bike 3000 0 45", "wait 1");
        Assert.Equal(0.1f, Fill("ChaseBar"), 1);
        Do("wait 9.1");
        Assert.False(Shown("ChaseBar"));
        Do("wait 3.1");
        Assert.True(Shown("LevelComplete"));
        // Pausing and continuing after completion must not award the score again, so it stays at
        // 100.
        Do("click Game PauseButtonclick", "click Game continuee", "wait 3.1");
        Assert.Equal(100, Pref("Score"));
    }

    [Fact]
    public void Gang_car_on_level_7_falls_to_seven_bullets_and_the_second_car_to_ten()
    {
        Level(7);
        Assert.True(Shown("GangCarHealthBar") && Shown("FireButton"));
        Do("click Bike Fire");
        // Six bullets leave the first car standing. The seventh destroys it, and 0.8 s later the
        // second car appears with a full bar.
        Do(Hits("Gangster_Car 1", "Bullet(Clone)", 6));
        Assert.False(Shown("Gangster_Car 2"));
        Do(Hits("Gangster_Car 1", "Bullet(Clone)", 1));
        Do("wait 0.8");
        Assert.False(Shown("Gangster_Car 1"));
        Assert.True(Shown("Gangster_Car 2"));
        Assert.Equal(1f, Fill("GangCarHealthBar"));
        // Nine bullets are not enough for the second car.
        Do(Hits("Gangster_Car 2", "Bullet(Clone)", 9));
        Do("wait 2.1");
        Assert.False(Shown("LevelComplete"));
        Do(Hits("Gangster_Car 2", "Bullet(Clone)", 2));
        Do("wait 2.1");
        Assert.True(Shown("LevelComplete"));
        Assert.Equal(100, Pref("Score"));
    }

    [Fact]
    public void Level_9_goes_from_prisoner_to_thief_to_both_gang_cars_and_ends_on_the_last_level_screen()
    {
        Level(9);
        Do("hit \"Prisoner Man\" Bike", "wait 0.1", "click Bike Fire");
        // Level 9 marks the thief with lastlvl and ends on the LastLevel screen instead of
        // LevelComplete.
        Assert.True(Get<thiefBike>("TheifBike").lastlvl);
        Do(Hits("TheifBike", "Bike", 5));
        Assert.True(Shown("TheifBike"));
        Do(Hits("TheifBike", "Bullet(Clone)", 5));
        Do("wait 0.6");
        Do(Hits("Gangster_Car 1", "Bullet(Clone)", 7));
        Do("wait 0.8");
        Do(Hits("Gangster_Car 2", "Bullet(Clone)", 10));
        Do("wait 2.1");
        Assert.True(Shown("LastLevel"));
        Assert.False(Shown("LevelComplete"));
    }

    [Fact]
    public void Fire_spawns_a_bullet_at_the_bike()
    {
        Level(5);
        // The bullet spawns at the bike's position, so its z matches the bike's 12.
        Do("move Bike 5000 0 12", "click Bike Fire");
        GameObject bullet = GameObject.Find("Bullet(Clone)");
        Assert.Equal("Bullet", bullet.tag);
        Assert.Equal(12, bullet.transform.position.z);
    }

    [Fact]
    public void Crashes_empty_health_and_the_revive_is_offered_only_while_a_video_is_loaded()
    {
        Level(0);
        // Each traffic car crash removes a fifth of health: four leave 0.2, and the fifth opens
        // the revive offer.
        Do(Hits("Bike", "TrafficCar", 4));
        Assert.Equal(0.2f, Fill("HealthBar"), 3);
        Assert.False(Shown("YouRDead"));
        Do(Hits("Bike", "TrafficCar", 1));
        Assert.True(Shown("YouRDead"));
        Do("click Game showRewardedVideo");
        Assert.False(Shown("YouRDead"));
        // Reviving refills health to 10. After one revive, the next death skips the offer and
        // shows game over.
        Assert.Equal(1f, Fill("HealthBar"));
        Assert.Equal(10f, Get<Collision_Health>("Bike").player_health);
        Do(Hits("Bike", "TrafficCar", 5));
        Assert.False(Shown("YouRDead"));
        Assert.True(Shown("GameOver"));
    }

    [Fact]
    public void Revive_still_works_after_ads_are_removed_while_a_video_is_loaded()
    {
        Level(0);
        // The level is started once before the item is granted, so the revive video is already
        // loaded when ads are removed. The revive must still work.
        StoreInventory.GiveItem("REMOVEADS", 1);
        Level(0);
        Do(Hits("Bike", "TrafficCar", 5));
        Do("click Game showRewardedVideo");
        Assert.False(Shown("YouRDead"));
        Assert.Equal(10f, Get<Collision_Health>("Bike").player_health);
    }

    [Fact]
    public void Closing_the_revive_screen_goes_to_game_over()
    {
        PlayerPrefs.SetInt("Score", 7);
        Level(0);
        Do(Hits("Bike", "TrafficCar", 5));
        // Declining the revive shows game over with the stored score.
        Do("click Game crossButtonRewardedVideo");
        Assert.True(Shown("GameOver"));
        Assert.Equal("7", TextOf("GameOverScore"));
    }
}
