/*
 * Checks the rules behind the switches and ads: the game type each ad and hb switch pair yields,
 * what SHENHEBAO hides and how it fails a level, the star thresholds, when the unlock offer shows,
 * and the conditions for ad calls.
 */
using System.Reflection;
using UnityEngine;
using Xunit;
using static ExternalAndroidController.GameType;

public class RuleTests
{
    [Fact]
    public void TheGameTypeFollowsBothSwitchesAndAdsOffWithHbOnKeepsTheLast()
    {
        Game.Start();
        var ads = ExternalAndroidController.Inter;
        // Row order matters. After (1, 0) gives GUANGGAOBAO, the pair (0, 1) keeps that last type
        // instead of setting a new one.
        foreach (var (ad, hb, type) in new[] { (1, 1, HEIBAO), (0, 0, SHENHEBAO), (1, 0, GUANGGAOBAO), (0, 1, GUANGGAOBAO) })
        {
            ads.SetAdSwitch = ad;
            ads.SetHbSwitch = hb;
            Assert.Equal(type, ads.G_gameType);
        }
    }

    [Fact]
    public void ShenhebaoShowsNoOffersOrPushAdsAndFailsOnlyOnItsTagsAtOnce()
    {
        Game.Menus("0", "0");
        Assert.False(Game.Shown("KAC2"));
        Game.Level(0);
        Game.Tap("GameManager", "readForGame");
        // A CymeVoStudio contact does not fail the level.
        Game.Contact("p1", "CymeVoStudio");
        Assert.False(Game.Shown("levelFailedMenu"));
        // The failure menu is hidden before each row, so each contact is shown to open it at once
        // by itself, with no KAC0 offer.
        foreach (var (other, trigger) in new[] { ("Water", true), ("Water", false), ("Pedestrian", false), ("FemalePedestrian", false) })
        {
            Game.Find("levelFailedMenu").SetActive(false);
            Game.Contact("p1", other, trigger);
            Assert.True(Game.Shown("levelFailedMenu"));
            Assert.False(Game.Shown("KAC0"));
        }
        Assert.Equal(0, Game.Calls("showPushAd"));
    }

    [Fact]
    public void StarsFollowTheTimeLeftOfTheLevel()
    {
        Game.Menus();
        Game.Level(0);
        var clock = Game.Get<TimeManager>("TimeManager");
        // The bounds are strict. Above 60 s left gives 3 stars, exactly 60 or above 20 gives 2,
        // and 20 or less, including negative values, gives 1.
        foreach (var (left, stars) in new[] { (60.5f, 3), (60f, 2), (20.5f, 2), (20f, 1), (-1f, 1) })
        {
            TimeManager.maxTime = left;
            Assert.Equal(stars, clock.givingStars());
        }
    }

    [Fact]
    public void TheUnlockOfferShowsOnlyWhileSomeLevelIsLocked()
    {
        Game.Start();
        // Each case starts again with Game.Start and hides the offer in its own way: first by
        // unlocking all levels, then by the UnlockAllLevel key.
        _GetAllLevel.UnlockAllLevel();
        Engine.Run(7);
        Assert.False(Game.Shown("icon") || Game.Shown("KAC2"));
        Game.Start();
        PlayerPrefs.SetInt("UnlockAllLevel", 1);
        Engine.Run(7);
        Assert.False(Game.Shown("icon") || Game.Shown("KAC2"));
    }

    [Fact]
    public void AdCallsFollowTheAdSwitchTheOddsAndTheDay()
    {
        Game.Start();
        var ads = ExternalAndroidController.Inter;
        // AndroidSingle runs first. ObAd plays an ad only when AdSwitch is 1.
        ads.AndroidSingle();
        ads.SetAdSwitch = 0;
        ads.ObAd();
        Assert.Equal(0, Game.Calls("PlayAd"));
        ads.SetAdSwitch = 1;
        ads.ObAd();
        Assert.Equal(1, Game.Calls("PlayAd"));
        var odds = typeof(ExternalAndroidController).GetField("odds0", BindingFlags.Instance | BindingFlags.NonPublic);
        // odds0 is private, so it is set through reflection; 0 makes ObOdds0 false and 10 makes it
        // true.
        odds.SetValue(ads, 0);
        Assert.False(ads.ObOdds0);
        odds.SetValue(ads, 10);
        Assert.True(ads.ObOdds0);
        // isNewDay reports true on its first call and false when called again.
        Assert.True(ExternalAndroidController.isNewDay());
        Assert.False(ExternalAndroidController.isNewDay());
    }
}
