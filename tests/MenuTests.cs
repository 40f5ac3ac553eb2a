/*
 * Exercises the menu flow through the Game and Engine helpers: launch with two switch values, the
 * splash and menu scenes, sound buttons, truck choice and purchase, level selection, loading, and
 * the paid and unpaid unlock offers. Each test drives the game by tapping named handlers on named
 * objects and advancing simulated time with Engine.Run or Engine.Frame. It then checks scene
 * names, which objects are shown, PlayerPrefs keys and call counts such as PlayAd. Most tests
 * begin from Game.Menus or Game.Start, so their counts and keys build on the state those helpers
 * leave.
 */
using Android;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class MenuTests
{
    [Fact]
    public void StartUpFillsTheSliderReadsTheSwitchesAndReachesTheStartMenu()
    {
        // Both switch values are 1, the pair that RuleTests maps to HEIBAO, which is the type
        // checked at the end.
        Game.Start("1", "1");
        // The timings are cumulative. At 1.5 s the start-up slider is past halfway, at 2.5 s the
        // scene is still Splash, and by 7 s AllScenes is active with the start menu showing.
        Engine.Run(1.5f);
        Assert.True(Game.Get<Slider>("Slider").value > 0.5f);
        Assert.Equal(1, ExternalAndroidController.Inter.GetHbSwitch);
        Engine.Run(1);
        Assert.Equal("Splash", SceneManager.GetActiveScene().name);
        Engine.Run(4.5f);
        Assert.Equal("AllScenes", SceneManager.GetActiveScene().name);
        Assert.True(Game.Shown("StartMenuScene"));
        Assert.Equal(ExternalAndroidController.GameType.HEIBAO, ExternalAndroidController.Inter.G_gameType);
    }

    [Fact]
    public void StartMenuSwitchesSoundSavesItsKeysAndOpensLevelSelectionWithAnAd()
    {
        // The playerCash key already exists once the menus are up, so it is written on load rather
        // than on first purchase.
        Game.Menus();
        Assert.True(PlayerPrefs.HasKey("playerCash"));
        // SoundOff mutes globally through AudioListener.volume, stores 0 under SoundControll and
        // swaps the visible button to SoundOnBtn.
        Game.Tap("Menu", "SoundOff");
        Assert.Equal(0, AudioListener.volume);
        Assert.Equal(0, PlayerPrefs.GetInt("SoundControll"));
        Assert.True(Game.Shown("SoundOnBtn"));
        Game.Tap("Menu", "SoundOn");
        Assert.Equal(1, AudioListener.volume);
        // The link handler is checked only through its log line.
        Assert.Contains("OpenURL: https://example.com", Game.Log(() => Game.Tap("Menu", "openThisLink", "https://example.com")));
        Game.Tap("Menu", "getUserName", "Alice");
        Assert.Equal("Alice", PlayerPrefs.GetString("playerName"));
        // The PlayAd count is read first, so the assertion counts only the ad that gotoShop plays
        // and not any earlier ones.
        int ads = Game.Calls("PlayAd");
        Game.Tap("Menu", "gotoShop");
        Assert.True(Game.Shown("levelSelectionScene"));
        Assert.False(Game.Shown("StartMenuScene"));
        Assert.Equal(ads + 1, Game.Calls("PlayAd"));
        // The quit request is observed through Engine.QuitRequested.
        Game.Tap("Menu", "quitGame");
        Assert.True(Engine.QuitRequested);
    }

    [Fact]
    public void MenuMusicIsKeptOnceAcrossMenuLoadsAndItsButtonsSwitchVolume()
    {
        Game.Menus();
        // A reference is kept to prove that after returning from level selection exactly one Music
        // object exists and that it is the same instance.
        var music = GameObject.Find("Music");
        Game.Tap("Menu", "gotoShop");
        Game.Tap("LevelSelection", "backToShop");
        // The checks wait one frame after backToShop, because the level selection stays shown
        // until then.
        Engine.Frame();
        Assert.False(Game.Shown("levelSelectionScene"));
        Assert.Single(Engine.Objects, o => o.name == "Music");
        Assert.Same(music, GameObject.Find("Music"));
        Game.Tap("Music", "SoundOff");
        Assert.Equal(0, AudioListener.volume);
        Assert.True(Game.Shown("MusicOnBtn"));
        Game.Tap("Music", "SoundOn");
        Assert.Equal(1, AudioListener.volume);
        Assert.False(Game.Shown("MusicOnBtn"));
        // Loading level 0 leaves no Music object, so the menu music does not carry into gameplay.
        Game.Level(0);
        Assert.Null(Game.Find("Music"));
    }

    [Fact]
    public void TruckChoiceWrapsAndOnlyTheChosenTruckDrivesTheLevel()
    {
        Game.Menus();
        Game.Find("ShopScene").SetActive(true);
        // From the first truck, moveLeft wraps around to truck 3 and its description and hides
        // truck 1; moveRight steps back to truck 1.
        Game.Tap("Shop", "moveLeft");
        Assert.True(Game.Shown("Truck3") && Game.Shown("Description3"));
        Assert.False(Game.Shown("Truck1") || Game.Shown("Description1"));
        Game.Tap("Shop", "moveRight");
        Assert.True(Game.Shown("Truck1"));
        Game.Tap("Shop", "backToMain");
        Engine.Frame();
        Assert.False(Game.Shown("ShopScene"));
        Assert.True(Game.Shown("StartMenuScene"));
        Game.Find("ShopScene").SetActive(true);
        // The truck index is passed as text. With "2", SELECTED_TRUCK becomes 2 and the shop gives
        // way to level selection.
        Game.Tap("Shop", "vehiclesSelection", "2");
        Assert.Equal(2, TruckSwitchManager.SELECTED_TRUCK);
        Assert.True(Game.Shown("levelSelectionScene"));
        Assert.False(Game.Shown("ShopScene"));
        Game.Tap("LevelSelection", "startLevel", "0");
        Engine.Run(1.2f);
        // After 1.2 s the level holds p4 while p1 and p3 are gone, which ties SELECTED_TRUCK 2 to
        // the object p4.
        Assert.True(Game.Shown("p4"));
        Assert.Null(Game.Find("p1"));
        Assert.Null(Game.Find("p3"));
    }

    [Fact]
    public void SavedCashBuysEachTruckAfterANewLaunchAndTheTrucksStayBought()
    {
        Game.Start();
        // The cash is saved before the 7 s start-up so that the menus read 55000 when they load.
        PlayerPrefs.SetInt("playerCash", 55000);
        Engine.Run(7);
        Game.Find("ShopScene").SetActive(true);
        Engine.Frame();
        Assert.Equal("55000", Game.Get<Text>("Cash").text);
        // The prices follow from the rows: 55000 minus 5000 is 50000, then minus 10000 is 40000,
        // minus 15000 is 25000, and minus 25000 is 0. Each purchase hides Buy n and shows Play n.
        foreach (var (n, buy, cash) in new[] { (1, "unlockVehicleONE", 50000), (2, "unlockVehicleTWO", 40000), (3, "unlockVehicleThird", 25000), (4, "unlockVehicleForth", 0) })
        {
            Game.Tap("Shop", buy);
            Assert.Equal(cash, PlayerPrefs.GetInt("playerCash"));
            Assert.False(Game.Find("Buy" + n).activeSelf);
            Assert.True(Game.Find("Play" + n).activeSelf);
        }
        Assert.Equal("0", Game.Get<Text>("Cash").text);
        // With 0 cash a further purchase shows OutOfCash in place of TruckHolder, and
        // backToSelection reverses that swap.
        Game.Tap("Shop", "unlockVehicleONE");
        Assert.True(Game.Shown("OutOfCash"));
        Assert.False(Game.Shown("TruckHolder"));
        Game.Tap("Shop", "backToSelection");
        Assert.True(Game.Shown("TruckHolder"));
        Assert.False(Game.Shown("OutOfCash"));
        // After the relaunch the bought state of truck 4 is read back from the saved keys.
        Game.Relaunch();
        Engine.Run(7);
        Game.Find("ShopScene").SetActive(true);
        Engine.Frame();
        Assert.False(Game.Find("Buy4").activeSelf);
        Assert.True(Game.Find("Play4").activeSelf);
    }

    [Fact]
    public void LevelSelectionLocksLevelsLightsSavedStarsAndStartsALevel()
    {
        Game.Start();
        // levelTwo = 1 unlocks level 2. levelOneStars = 2 lights children 1 and 2 of the Level1
        // button and leaves child 3 dark.
        PlayerPrefs.SetInt("levelTwo", 1);
        PlayerPrefs.SetInt("levelOneStars", 2);
        Engine.Run(7);
        Game.Tap("Menu", "gotoShop");
        Assert.True(Game.Get<Button>("Level2").interactable);
        // Child 1 of a level button is Star1, so star k sits at child index k.
        Assert.Equal("Star1", Game.Find("Level2").transform.GetChild(1).name);
        Assert.False(Game.Get<Button>("Level3").interactable);
        var levelOne = Game.Find("Level1").transform;
        Assert.True(levelOne.GetChild(1).gameObject.activeSelf && levelOne.GetChild(2).gameObject.activeSelf);
        Assert.False(levelOne.GetChild(3).gameObject.activeSelf);
        Game.Tap("LevelSelection", "backToMain");
        Assert.True(Game.Shown("StartMenuScene"));
        Assert.False(Game.Shown("levelSelectionScene"));
        Game.Tap("Menu", "gotoShop");
        Game.Tap("LevelSelection", "backToShop");
        Engine.Frame();
        Assert.False(Game.Shown("levelSelectionScene"));
        Game.Tap("Menu", "gotoShop");
        // The level index is passed as text; "4" shows Loading and sets currentLevel to 4 at once.
        Game.Tap("LevelSelection", "startLevel", "4");
        Assert.True(Game.Shown("Loading"));
        Assert.Equal(4, PlayerPositionManager.currentLevel);
    }

    [Fact]
    public void LoadingFollowsProgressThenOpensTheChosenLevelWithoutMenuMusic()
    {
        Game.Menus();
        Game.Tap("Menu", "gotoShop");
        Game.Tap("LevelSelection", "startLevel", "2");
        // The times add up: at 0.2 s the loading slider is between 0.1 and 0.8, at 0.86 s the text
        // reads Almost Ready, and at 0.96 s GamePlay is active.
        Engine.Run(0.2f);
        Assert.InRange(Game.Get<Slider>("LoadingSlider").value, 0.1f, 0.8f);
        Engine.Run(0.66f);
        Assert.Equal("Almost Ready", Game.Get<Text>("LoadingText").text);
        Engine.Run(0.1f);
        Assert.Equal("GamePlay", SceneManager.GetActiveScene().name);
        Assert.Null(Game.Find("Music"));
        // Index "2" gives the objective "Level 3", so the level index counts from zero.
        Assert.StartsWith("Level 3", Game.Get<Text>("objText").text);
    }

    [Fact]
    public void APaidUnlockOpensEveryLevelAndReloadsTheMenus()
    {
        Game.Menus();
        Assert.True(Game.Shown("KAC2") && Game.Shown("icon"));
        // Paid is set before the tap so that KACPay2 succeeds. One frame later levelTen is 1, the
        // offer is hidden and Level10 can be pressed.
        GameActivity.Paid = true;
        Game.Tap("KAC", "KACPay2");
        Engine.Frame();
        Assert.Equal(1, PlayerPrefs.GetInt("levelTen"));
        Assert.False(Game.Shown("icon") || Game.Shown("KAC2"));
        Game.Tap("Menu", "gotoShop");
        Assert.True(Game.Get<Button>("Level10").interactable);
    }

    [Fact]
    public void UnpaidPaymentsReachTheActivityAndGrantNothing()
    {
        Game.Menus();
        // Loading the menus calls readly_pay once.
        Assert.Equal(1, Game.Calls("readly_pay"));
        // Paid is false here, so the tap grants no level and the offer stays shown.
        Game.Tap("KAC", "KACPay2");
        Assert.Equal(0, PlayerPrefs.GetInt("levelTwo"));
        Assert.True(Game.Shown("KAC2"));
        Game.Level(0);
        Game.Tap("GameManager", "readForGame");
        // At 61 s into the level the remaining time is snapshotted, and KACPay1 must leave it
        // unchanged.
        Engine.Run(61);
        float left = TimeManager.maxTime;
        Game.Tap("KAC", "KACPay1");
        Assert.Equal(left, TimeManager.maxTime);
        // After a Water contact, KACPay0 leaves p1 kinematic and KAC0 showing. The three taps give
        // three offical_pay calls.
        Game.Contact("p1", "Water");
        Game.Tap("KAC", "KACPay0");
        Assert.True(Game.Get<Rigidbody>("p1").isKinematic);
        Assert.True(Game.Shown("KAC0"));
        Assert.Equal(3, Game.Calls("offical_pay"));
    }

    [Fact]
    public void PushAdsShowInTheMenusAndAScenePlaysItsAdOnFirstOpenOnly()
    {
        Game.Menus();
        // The menus show one push ad and play one ad. A round trip through level selection adds a
        // second PlayAd, and loading level 0 brings the count to 4.
        Assert.Equal(1, Game.Calls("showPushAd"));
        Assert.Equal(1, Game.Calls("PlayAd"));
        Game.Tap("Menu", "gotoShop");
        Game.Tap("LevelSelection", "backToShop");
        Engine.Run(1);
        Assert.Equal(2, Game.Calls("PlayAd"));
        Game.Level(0);
        Assert.Equal(4, Game.Calls("PlayAd"));
        // Readying the level hides the push ad within 0.3 s.
        Game.Tap("GameManager", "readForGame");
        Engine.Run(0.3f);
        Assert.Equal(1, Game.Calls("hidePushAd"));
    }
}
