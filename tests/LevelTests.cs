/*
 * Plays scripted sessions of the game through the Game helpers and checks what the scenes show,
 * the clock and time scale, PlayerPrefs and the calls counted on GameActivity. Each test begins
 * with a fresh launch through Game.Menus, which clears PlayerPrefs and resets the scripts'
 * statics; because that state is shared, Game.cs turns off parallel test runs. Game time moves
 * only through Engine.Run, Engine.Frame and the frame each Tap or Contact runs, so every assertion
 * is tied to the seconds elapsed since the previous step.
 */
using Android;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class LevelTests
{
    /// <summary>
    /// Brings a level into play: a fresh launch with the given ad and HB switches, then the level
    /// is opened, and readForGame dismisses its objective and lets time run.
    /// </summary>
    static void Play(int level, string ad = "1", string hb = "0")
    {
        Game.Menus(ad, hb);
        Game.Level(level);
        Game.Tap("GameManager", "readForGame");
    }

    [Fact]
    public void ALevelOpensFrozenOnItsObjectiveThenPlacesTheTruck()
    {
        Game.Menus();
        // Level index 5 shows as "Level 6" because the objective text counts from one, while
        // LevelItems objects are numbered from zero.
        Game.Level(5);
        Assert.True(Game.Shown("objectiveMenu"));
        Assert.StartsWith("Level 6", Game.Get<Text>("objText").text);
        // A second after opening, the level is still frozen at time scale 0 and waits for
        // readForGame. Only this level's LevelItems5 exists, not level 0's.
        Engine.Run(1);
        Assert.Equal(0, Time.timeScale);
        Assert.Equal(120, TimeManager.maxTime);
        Assert.True(Game.Shown("blockOut"));
        Assert.NotNull(Game.Find("LevelItems5"));
        Assert.Null(Game.Find("LevelItems0"));
        Game.Tap("GameManager", "readForGame");
        Assert.False(Game.Shown("objectiveMenu"));
        Assert.Equal(1, Time.timeScale);
        Engine.Run(0.2f);
        Assert.False(Game.Shown("blockOut") || Game.Shown("StartPoint0"));
        Assert.Equal(500, Game.Find("p1").transform.position.x);
    }

    [Fact]
    public void TheClockCountsDownLosesAMinuteOnQAndRunsOutIntoTimesUp()
    {
        Play(0);
        // The full clock is 120 seconds, so after 1.5 seconds 118.5 remain, shown as 00:01:58. Q
        // then takes 60 off, and the following frame's time brings maxTime to just under 58.5.
        Engine.Run(1.5f);
        Assert.Equal("00:01:58", Game.Get<Text>("timeText").text);
        Engine.PressKey(KeyCode.Q);
        Engine.Frame();
        Assert.InRange(TimeManager.maxTime, 58.4f, 58.5f);
        // With under a minute left, the extra-time offer KAC1 is up and holds time at scale 0 (see
        // BelowAMinute), so it is closed first; the remaining 58.5 seconds can then run out within
        // the 59.
        Game.Tap("KAC", "CloseKAC1");
        Engine.Run(59);
        Assert.True(Game.Shown("timesUp"));
        Assert.Equal("时间到", Game.Get<Text>("timeText").text);
        Assert.Equal(0.1f, Time.timeScale);
    }

    [Fact]
    public void PauseSlowsTheGameAndSettingsSwitchMusicSoundAndQuality()
    {
        Play(0);
        // The ad count is read after the level has started, so only the ad that pauseGame plays is
        // counted.
        int ads = Game.Calls("PlayAd");
        Game.Tap("GameManager", "pauseGame");
        Assert.True(Game.Shown("pauseMenu") && TimeManager.isTimerPaused);
        Assert.Equal(0.1f, Time.timeScale);
        Assert.Equal(ads + 1, Game.Calls("PlayAd"));
        Game.Tap("GameManager", "resumeGame");
        Assert.False(Game.Shown("pauseMenu") || TimeManager.isTimerPaused);
        Assert.Equal(1, Time.timeScale);
        Game.Tap("GameManager", "Setting");
        Assert.True(Game.Shown("SettingManu"));
        Game.Tap("GameManager", "SettingMusicOff");
        Assert.False(Game.Shown("backgroundMusic"));
        Assert.True(Game.Shown("MusicOffBtn"));
        Game.Tap("GameManager", "SoundOff");
        Assert.Equal(0, AudioListener.volume);
        Assert.Equal(0, PlayerPrefs.GetInt("SoundControll"));
        // The three quality buttons map to Fastest, Fast and Simple. The High marker hides on low
        // and returns on high, and Medium is highlighted yellow.
        Game.Tap("GameManager", "LowQuality");
        Assert.Equal(QualityLevel.Fastest, QualitySettings.currentLevel);
        Assert.False(Game.Shown("High"));
        Game.Tap("GameManager", "MediumQuality");
        Assert.Equal(QualityLevel.Fast, QualitySettings.currentLevel);
        Assert.Equal(Color.yellow, Game.Get<Image>("Medium").color);
        Game.Tap("GameManager", "HighQuality");
        Assert.Equal(QualityLevel.Simple, QualitySettings.currentLevel);
        Assert.True(Game.Shown("High"));
        Game.Tap("GameManager", "SettingBackBtn");
        Assert.False(Game.Shown("SettingManu"));
    }

    [Fact]
    public void ACompletedLevelPaysSavesStarsUnlocksTheNextAndMovesOn()
    {
        // Completing level index 1 pays 2000 into a wallet that Game.Start emptied, so playerCash
        // equals the earning. Three stars are saved under levelTwoStars, and the next level is
        // unlocked under levelThere.
        Play(1);
        Game.Tap("GameManager", "levelComplete");
        Assert.Equal("现金收入2000", Game.Get<Text>("cashEarn").text);
        Assert.Equal(2000, PlayerPrefs.GetInt("playerCash"));
        Assert.Equal(3, PlayerPrefs.GetInt("levelTwoStars"));
        Assert.True(Game.Shown("Star3"));
        Assert.Equal(1, PlayerPrefs.GetInt("levelThere"));
        // nextLevel and restartGame both reload GamePlay, and 1.2 seconds is waited for the
        // objective. After nextLevel from index 1 it reads Level 3, and a restart keeps Level 3.
        Game.Tap("GameManager", "nextLevel");
        Engine.Run(1.2f);
        Assert.Equal("GamePlay", SceneManager.GetActiveScene().name);
        Assert.StartsWith("Level 3", Game.Get<Text>("objText").text);
        Game.Tap("GameManager", "restartGame");
        Engine.Run(1.2f);
        Assert.Equal("GamePlay", SceneManager.GetActiveScene().name);
        Assert.StartsWith("Level 3", Game.Get<Text>("objText").text);
        Game.Tap("GameManager", "backToMain");
        Engine.Frame();
        Assert.True(Game.Shown("StartMenuScene"));
        Assert.False(Game.Shown("loadingScene"));
        // From level 9, nextLevel returns to the start menu instead of loading a level, and
        // currentLevel stays 9.
        Game.Level(9);
        Game.Tap("GameManager", "levelComplete");
        Game.Tap("GameManager", "nextLevel");
        Engine.Frame();
        Assert.True(Game.Shown("StartMenuScene"));
        Assert.Equal(9, PlayerPositionManager.currentLevel);
    }

    [Fact]
    public void ACrashOffersARevivalThatReturnsTheTruckToItsOldestRecordedPoint()
    {
        Play(0);
        // The Transform is taken before the crash so that positions can be read after the revival.
        // Drive from 0 ends at x 20, and the revival puts the truck at 16, four units back.
        var truck = Game.Find("p1").transform;
        Engine.Run(0.5f);
        Drive(truck, 0);
        Game.Contact("p1", "Pedestrian");
        Assert.True(Game.Shown("KAC0") && Game.Get<Rigidbody>("p1").isKinematic);
        Assert.Equal(0.1f, Time.timeScale);
        // Game.Start resets Paid to false on each launch, so it is set here before the pay tap.
        GameActivity.Paid = true;
        Game.Tap("KAC", "KACPay0");
        Assert.Equal(16, truck.position.x);
        Assert.False(Game.Shown("KAC0") || Game.Get<Rigidbody>("p1").isKinematic);
        Assert.Equal(1, Time.timeScale);
        // This pay tap comes while no offer is showing; the next revival still lands four units
        // behind the drive's end, at 116.
        Game.Tap("KAC", "KACPay0");
        Drive(truck, 100);
        Game.Contact("p1", "Water");
        Game.Tap("KAC", "KACPay0");
        Assert.Equal(116, truck.position.x);
        // Closing the offer instead of paying ends in the level-failed menu.
        Game.Contact("p1", "FemalePedestrian");
        Game.Tap("KAC", "CloseKAC0");
        Assert.True(Game.Shown("levelFailedMenu"));
        Game.Tap("GameManager", "backToMain");
        Engine.Frame();
        // On level 4 the truck is placed at 7 and crashes at once, with no driving in between, and
        // the revival leaves it at 7.
        Game.Level(4);
        Game.Tap("GameManager", "readForGame");
        truck = Game.Find("p1").transform;
        truck.position = new Vector3(7, 0, 0);
        Game.Contact("p1", "Water");
        Game.Tap("KAC", "KACPay0");
        Assert.Equal(7, truck.position.x);
        Assert.False(Game.Shown("KAC0"));
    }

    /// <summary>
    /// Moves the truck one unit a second for 21 seconds, starting at x.
    /// </summary>
    static void Drive(Transform truck, int x)
    {
        // Each step sets the position and then runs a second, so the last position is x+20; with x
        // 0 the truck passes 0 to 20.
        for (int second = 0; second < 21; second++)
        {
            truck.position = new Vector3(x + second, 0, 0);
            Engine.Run(1);
        }
    }

    [Fact]
    public void BelowAMinuteTheClockStopsForTheExtraTimeOffer()
    {
        Play(0);
        // 61 seconds off 120 leaves 59, under a minute, which brings up KAC1 and stops time.
        // Paying adds a minute, giving about 119.
        Engine.Run(61);
        Assert.True(Game.Shown("KAC1"));
        Assert.Equal(0, Time.timeScale);
        GameActivity.Paid = true;
        Game.Tap("KAC", "KACPay1");
        Assert.InRange(TimeManager.maxTime, 119, 120);
        Assert.False(Game.Shown("KAC1"));
        // After another 61 seconds the offer returns. Closing it lets the clock run on at scale 1
        // below 59 without offering again.
        Engine.Run(61);
        Assert.True(Game.Shown("KAC1"));
        Game.Tap("KAC", "CloseKAC1");
        Engine.Run(1);
        Assert.Equal(1, Time.timeScale);
        Assert.True(TimeManager.maxTime < 59);
    }

    [Fact]
    public void UnderHeibaoTheAwardPopupFreezesTheGameFifteenSecondsIn()
    {
        // With HB_SWITCH set to 1, Award2 appears between 14.5 and 15.5 seconds into play and
        // freezes time until it is closed.
        Play(0, "1", "1");
        Engine.Run(14.5f);
        Assert.False(Game.Shown("Award2"));
        Engine.Run(1);
        Assert.True(Game.Shown("Award2"));
        Assert.Equal(0, Time.timeScale);
        Game.Tap("HbUiManager", "CloseAward2");
        Assert.False(Game.Shown("Award2"));
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void ControlButtonsSwitchLayoutsAndPower()
    {
        Play(0);
        // Each layout button leaves visible only the next layout's switch: steering shows tlit,
        // buttons show streeing and tilt shows btns. From tilt, two toggles reach the streeing
        // state, and changePower swaps btn6x for btn4x.
        Game.Tap("TruckSwitchManager", "useStreeingNow");
        Assert.True(Game.Shown("tlit"));
        Assert.False(Game.Shown("streeing") || Game.Shown("btns"));
        Game.Tap("TruckSwitchManager", "useBTNnow");
        Assert.True(Game.Shown("streeing"));
        Assert.False(Game.Shown("tlit") || Game.Shown("btns"));
        Game.Tap("TruckSwitchManager", "useTiltNow");
        Assert.True(Game.Shown("btns"));
        Assert.False(Game.Shown("tlit") || Game.Shown("streeing"));
        Game.Tap("TruckSwitchManager", "toggleControls");
        Game.Tap("TruckSwitchManager", "toggleControls");
        Assert.True(Game.Shown("streeing"));
        Assert.False(Game.Shown("btns"));
        Assert.False(Game.Shown("btn4x"));
        Game.Tap("TruckSwitchManager", "changePower");
        Assert.True(Game.Shown("btn4x"));
        Assert.False(Game.Shown("btn6x"));
    }

    [Fact]
    public void IntroCutscenesStepThroughTheirClipsAndGiveBackCameraAndUi()
    {
        // In level 0's intro, Video1 plays at 0.2 seconds with camera and traffic held back,
        // Video2 follows by 3.2, and by 13.2 Video3 is up with camera, traffic and UI restored.
        Play(0);
        Engine.Run(0.2f);
        Assert.True(Game.Shown("Video1"));
        Assert.False(Game.Shown("RccCarCamera") || Game.Shown("trafficSpawner"));
        Engine.Run(3);
        Assert.True(Game.Shown("Video2"));
        Assert.False(Game.Shown("Video1"));
        Engine.Run(10);
        Assert.True(Game.Shown("Video3") && Game.Shown("RccCarCamera") && Game.Shown("trafficSpawner") && Game.Shown("UICanvas"));
        // Level 1's intro reaches Video2 by 3.2 seconds after readForGame, and by 8.2 Video3 is up
        // with the joystick and RCC UI back.
        Game.Tap("GameManager", "nextLevel");
        Engine.Run(1.2f);
        Game.Tap("GameManager", "readForGame");
        Engine.Run(3.2f);
        Assert.True(Game.Shown("Video2"));
        Assert.False(Game.Shown("HelicopterJoyStick"));
        Engine.Run(5);
        Assert.True(Game.Shown("Video3") && Game.Shown("HelicopterJoyStick") && Game.Shown("RCCUi"));
    }

    [Fact]
    public void MiddleCutscenesHandBackThePlayerAndTheTriggerHoldsTheTruck()
    {
        // Level 2 opens on a cutscene with the truck hidden: GoTowardsPatient by 1.1 seconds,
        // CarryPatient by 3.6, and the truck, camera and next destination back by 6.3.
        Play(2);
        Engine.Run(1.1f);
        Assert.False(Game.Shown("p1"));
        Assert.True(Game.Shown("GoTowardsPatient"));
        Engine.Run(2.5f);
        Assert.True(Game.Shown("CarryPatient"));
        Engine.Run(2.7f);
        Assert.True(Game.Shown("p1") && Game.Shown("Accident") && Game.Shown("nextDestination") && Game.Shown("RccCarCamera"));
        Assert.False(Game.Shown("previousDestination"));
        var truck = Game.Find("p1").transform;
        Drive(truck, 0);
        Game.Contact("p1", "Water");
        GameActivity.Paid = true;
        Game.Tap("KAC", "KACPay0");
        Assert.Equal(16, truck.position.x);
        Game.Tap("GameManager", "nextLevel");
        Engine.Run(1.2f);
        Game.Tap("GameManager", "readForGame");
        Assert.False(Game.Shown("MidleVideo"));
        // Level 3's middle trigger, touched as a trigger contact, starts MidleVideo and hides
        // itself. It holds the truck kinematic past 1.3 seconds and releases it by 1.4.
        Game.Contact("p1", "MidleTrigger", true);
        Assert.True(Game.Shown("MidleVideo") && Game.Get<Rigidbody>("p1").isKinematic);
        Assert.False(Game.Shown("MidleTrigger"));
        Engine.Run(1.3f);
        Assert.True(Game.Get<Rigidbody>("p1").isKinematic);
        Engine.Run(0.1f);
        Assert.False(Game.Get<Rigidbody>("p1").isKinematic || Game.Shown("StartingVideo"));
    }

    [Fact]
    public void AnOpponentsWinSlowsTheGameOnlyBeforeThePlayerFinishes()
    {
        Play(0);
        // An opponent's win slows the game to 0.3 only while the player is still racing. timeScale
        // is reset to 1 so that a second win after levelComplete would show any change.
        Game.Tap("GameManager", "oppnentWon");
        Assert.Equal(0.3f, Time.timeScale);
        Time.timeScale = 1;
        Game.Tap("GameManager", "levelComplete");
        Game.Tap("GameManager", "oppnentWon");
        Assert.Equal(1, Time.timeScale);
    }
}
