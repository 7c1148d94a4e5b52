/*
 * Checks the game's level, save, scene, alert, ad, sound, button, language and sheet-loading rules
 * in two ways: by calling components directly, or by starting scenes and driving them with the
 * scripted helpers inherited from GameTest (Prefs, Start, Input, Object, Printed). Most tests
 * assert on three things: the scene name, the lines of the prefs file, or the printed log. Several
 * tests write static state directly, such as SavedProgress._saveIndex,
 * SceneChangeParameters._parameters, PlayerPrefs.FilePath and the LANG variable, instead of
 * setting it through the game.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using Prime31;
using UnityEngine;
using Xunit;

/// <summary>The rules, branches and error paths that the jobs rest on.</summary>
public class RuleTests : GameTest
{
    /// <summary>
    /// Builds a level named "L" + id with scene "Level" + id and the given start state, needing the
    /// listed ids; for example, Level(4, LOCKED, 1) is level 4 needing level 1.
    /// </summary>
    private static LevelMapSetting Level(int id, LevelMapSettingState state, params int[] needed)
    {
        var level = new LevelMapSetting(id, "L" + id, "Level" + id) { _state = state };
        level.AddNeededLevels(needed.ToList());
        return level;
    }

    [Fact]
    public void EvaluateStateKeepsDoneAndNeedsEveryNeededLevelDone()
    {
        // This list is where EvaluateState looks up needed ids: level 1 is done and level 2 is
        // active.
        var levels = new List<LevelMapSetting> { Level(1, LevelMapSettingState.DONE), Level(2, LevelMapSettingState.ACTIVE) };
        var done = Level(3, LevelMapSettingState.DONE, 2);
        var allDone = Level(4, LevelMapSettingState.LOCKED, 1);
        var noneNeeded = Level(5, LevelMapSettingState.LOCKED);
        var oneNotDone = Level(6, LevelMapSettingState.ACTIVE, 1, 2);
        // Expected results: level 3 stays DONE even though level 2 is only active; level 4 needs
        // only done level 1, so it becomes ACTIVE; level 5 needs nothing, so it becomes ACTIVE;
        // level 6 drops from ACTIVE to LOCKED because level 2 is not done.
        foreach (var level in new[] { done, allDone, noneNeeded, oneNotDone }) level.EvaluateState(levels);
        Assert.Equal(LevelMapSettingState.DONE, done._state);
        Assert.Equal(LevelMapSettingState.ACTIVE, allDone._state);
        Assert.Equal(LevelMapSettingState.ACTIVE, noneNeeded._state);
        Assert.Equal(LevelMapSettingState.LOCKED, oneNotDone._state);
    }

    /// <summary>
    /// Each case names the expected animation, then the states of the levels on one node. With no
    /// states the node shows "locked"; any ACTIVE level wins over DONE, and DONE wins over LOCKED.
    /// </summary>
    [Theory]
    [InlineData("locked")]
    [InlineData("done", LevelMapSettingState.LOCKED, LevelMapSettingState.DONE)]
    [InlineData("active", LevelMapSettingState.ACTIVE, LevelMapSettingState.DONE)]
    [InlineData("active", LevelMapSettingState.DONE, LevelMapSettingState.ACTIVE, LevelMapSettingState.LOCKED)]
    public void NodeShowsActiveOverDoneOverLocked(string animation, params LevelMapSettingState[] states)
    {
        var obj = new GameObject("Node");
        var sprite = obj.AddComponent<PackedSprite>();
        var node = obj.AddComponent<LevelNodeBehaviour>();
        // Fills the node's existing _levelInfos array by index, so that array must hold at least
        // as many entries as the longest case, which is three.
        for (int i = 0; i < states.Length; i++) node._levelInfos[i] = Level(i, states[i]);
        node.Initialize();
        Assert.Equal(animation, sprite.PlayingAnim);
    }

    [Fact]
    public void SavedProgressKeepsEachSlotApartAndReadsZeroWhenUnsaved()
    {
        // Slot 1 saves ten values, and a read from slot 2 gives zeros for level, car and power,
        // which shows the values are kept per save index.
        SavedProgress._saveIndex = 1;
        SavedProgress.saveSelects(1, 2, 3, 4, 5, 6, 7, 8, 9, 10);
        SavedProgress._saveIndex = 2;
        SavedProgress.readSelects(out int level, out int car, out _, out _, out _, out _, out _, out _, out _, out int power);
        Assert.Equal(new[] { 0, 0, 0 }, new[] { level, car, power });
        SavedProgress._saveIndex = 1;
        PlayerPrefs.FilePath = _prefsFile;
        // Reading slot 1 again after pointing PlayerPrefs at the test's prefs file returns the
        // first, second and tenth saved values: 1, 2 and 10.
        SavedProgress.readSelects(out level, out car, out _, out _, out _, out _, out _, out _, out _, out power);
        Assert.Equal(new[] { 1, 2, 10 }, new[] { level, car, power });
    }

    [Fact]
    public void SlotManagerSavesReloadsAndDeletesOneSlot()
    {
        var manager = new GameObject("Settings").AddComponent<PlayerSettingsManagerBehaviour>();
        // An unsaved slot reads level 0.
        Assert.Equal(0, manager.GetSlot(1)._level);
        manager.GetSlot(1)._level = 4;
        manager.GetSlot(1)._gas = 3;
        manager.GetSlot(2)._level = 7;
        manager.SaveSlot(1);
        manager.SaveSlot(2);

        PlayerPrefs.FilePath = _prefsFile;
        // A second manager, created after PlayerPrefs is pointed at the file, must load slot 1
        // with level 4 and gas 3. Deleting slot 1 must zero only slot 1 and leave slot 2 at level
        // 7.
        var reloaded = new GameObject("Settings").AddComponent<PlayerSettingsManagerBehaviour>();
        Assert.Equal(new[] { 4, 3 }, new[] { reloaded.GetSlot(1)._level, reloaded.GetSlot(1)._gas });
        reloaded.DeleteSlot(1);
        Assert.Equal(0, reloaded.GetSlot(1)._level);
        Assert.Equal(7, reloaded.GetSlot(2)._level);
    }

    [Fact]
    public void SavedSlotKeepsItsLevelAndOpensTheLevelMap()
    {
        // Prefs seeds lines of the form key=value; the same line must still be in the file after
        // the slot is started.
        Prefs("playerSlot2_level=3");
        Start("MainMenu");
        Input("tap Play", "wait 1", "tap Slot2Start", "wait 2.5");
        Assert.Equal("LevelMap", Application.loadedLevelName);
        Assert.Contains("playerSlot2_level=3", File.ReadAllLines(_prefsFile));
    }

    [Fact]
    public void StartSceneTakesOnlyTheFirstCallAndItsParameters()
    {
        Start("LevelMap");
        var manager = (MenuManagerBehaviour)UnityEngine.Object.FindObjectOfType(typeof(MenuManagerBehaviour));
        // Two StartScene calls back to back: after the 2.5 second wait, only the first call's
        // scene and its parameter "a" = "1" have taken effect.
        manager.StartScene("UpgradeScene", new List<LevelChangeParameters> { new LevelChangeParameters("a", "1") });
        manager.StartScene("MainMenu", new List<LevelChangeParameters> { new LevelChangeParameters("a", "2") });
        Input("wait 2.5");
        Assert.Equal("UpgradeScene", Application.loadedLevelName);
        Assert.Equal("1", SceneChangeParameters._parameters["a"]);
    }

    [Theory]
    [InlineData("answer No")]
    [InlineData("cancel")]
    public void ExitAlertNoOrCancelStays(string answer)
    {
        Start("MainMenu");
        // Opens the exit alert twice with back, dismissing it each time, so no quit is requested
        // and the menu stays loaded.
        Input("back", answer, "back", answer);
        Assert.False(EngineHost.QuitRequested);
        Assert.Equal("MainMenu", Application.loadedLevelName);
    }

    [Theory]
    [InlineData("answer No")]
    [InlineData("cancel")]
    public void DeleteAlertNoOrCancelKeepsTheSlot(string answer)
    {
        Prefs("playerSlot0_level=2");
        Start("MainMenu");
        Input("tap Play", "wait 1", "tap Slot0Delete", answer);
        // The slot's continue button staying active shows the delete was not carried out.
        Assert.True(Object("Slot0Continue").activeInHierarchy);
        // Leaves the menu and answers Yes to the next alert, then checks that the slot's level
        // line is unchanged.
        Input("back", "wait 1", "back", "answer Yes");
        Assert.Contains("playerSlot0_level=2", File.ReadAllLines(_prefsFile));
    }

    [Theory]
    [InlineData("playerSlot0_level=1")]
    [InlineData("playerSlot0_level=2", "PURCHASE_DONE=1")]
    public void NoInterstitialBelowLevelTwoOrAfterAPurchase(params string[] prefs)
    {
        // Level 1 alone, or level 2 with PURCHASE_DONE=1, must not request an interstitial on
        // entering UpgradeScene.
        Prefs(prefs);
        Start("UpgradeScene");
        Input("wait 1");
        Assert.DoesNotContain("interstitial requested", Printed());
    }

    [Fact]
    public void NoInterstitialJustBackFromTheShopAndOnlyThatVisit()
    {
        Prefs("playerSlot0_level=2");
        // The COMING_FROM_SHOP parameter suppresses the ad for this entry and is removed, so it
        // cannot suppress a later visit.
        SceneChangeParameters._parameters["COMING_FROM_SHOP"] = "1";
        Start("UpgradeScene");
        Input("wait 1");
        Assert.DoesNotContain("interstitial requested", Printed());
        Assert.False(SceneChangeParameters._parameters.ContainsKey("COMING_FROM_SHOP"));
    }

    [Fact]
    public void InterstitialArrivingInTheStoryIsDroppedFailuresAreLoggedAndUnsubscribingStopsIt()
    {
        Start("UpgradeScene");
        // The ad component found in UpgradeScene is kept, so it can be disabled at the end of the
        // test.
        var ads = (FullScreenAdBehaviour)UnityEngine.Object.FindObjectOfType(typeof(FullScreenAdBehaviour));
        Start("StoryScene");
        AdMobAndroid.requestInterstital("id");
        Assert.DoesNotContain("interstitial shown", Printed());

        Start("UpgradeScene");
        AdMobAndroid.requestInterstital("id");
        Assert.Contains("[AdMob] interstitial shown", Printed());
        // The failure event is a private static field, so it is read by reflection and raised
        // directly with "no fill".
        var failed = (Delegate)typeof(AdMobAndroidManager).GetField("interstitialFailedToReceiveAdEvent", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null);
        failed.DynamicInvoke("no fill");
        Assert.Contains("Interstitional Event Error: no fill", Printed());

        ads.DisableAdmob();
        // Disables every FullScreenAdBehaviour, not just the first one found, before checking that
        // a request is no longer shown.
        foreach (var other in UnityEngine.Object.FindObjectsOfType(typeof(FullScreenAdBehaviour))) ((FullScreenAdBehaviour)other).DisableAdmob();
        AdMobAndroid.requestInterstital("id");
        Assert.DoesNotContain("interstitial shown", Printed());
    }

    [Fact]
    public void ChanceRuleNeedsTheLevelAndNoPurchaseAndPicksEitherAdOrNone()
    {
        var ads = new GameObject("Ads").AddComponent<FullScreenAdBehaviour>();
        // Level 1 prints no chance pick.
        ads.OnChanceShowAd(1);
        Assert.DoesNotContain("chance show", Printed());
        for (int i = 0; i < 300; i++) ads.OnChanceShowAd(2);
        // In .NET regex the "." also matches '\r', so each match is trimmed to compare equal on
        // CRLF logs.
        var picks = Regex.Matches(Printed(), "chance show.*").Select(m => m.Value.TrimEnd('\r')).ToList();
        Assert.Contains("chance show vungle", picks);
        Assert.Contains("chance show admob not vungle", picks);
        // Both picks must occur across 300 calls, and the count must fall between 150 and 260, so
        // at least half of the calls print a pick and some print none.
        Assert.InRange(picks.Count, 150, 260);

        Prefs("PURCHASE_DONE=1");
        // Once a purchase is saved, even level 5 only logs "++purchase done".
        ads.OnChanceShowAd(5);
        Assert.Contains("++purchase done", Printed());
    }

    [Fact]
    public void SoundIsOnOnlyWhenBothVolumesAreSetAndNotOff()
    {
        var ads = new GameObject("Ads").AddComponent<FullScreenAdBehaviour>();
        // With neither volume saved, sound is off. Both at 0.5 turns it on; setting sound to
        // _VOLOFF turns it off again.
        Assert.False(ads.CheckEnableSound());
        PlayerPrefs.SetFloat("_musicVolume", 0.5f);
        PlayerPrefs.SetFloat("_soundVolume", 0.5f);
        Assert.True(ads.CheckEnableSound());
        PlayerPrefs.SetFloat("_soundVolume", VolumeControllerBehaviour._VOLOFF);
        Assert.False(ads.CheckEnableSound());
    }

    [Theory]
    [InlineData(POINTER_INFO.INPUT_EVENT.RELEASE)]
    [InlineData(POINTER_INFO.INPUT_EVENT.RELEASE_OFF)]
    public void AReleaseRestoresThePressedLabel(POINTER_INFO.INPUT_EVENT release)
    {
        Start("MainMenu");
        var pressed = Object("Play").GetComponent<PressedButtonTextColorBehaviour>();
        // The same pointer struct is passed by ref twice, first with PRESS and then with the
        // release event changed in place.
        var ptr = new POINTER_INFO { evt = POINTER_INFO.INPUT_EVENT.PRESS };
        pressed.OnPressed(ref ptr);
        // Pressing turns the label to (1, 0.8, 0); either kind of release restores white.
        Assert.Equal(new Color(1f, 0.8f, 0f), Object("Play").GetComponent<SpriteText>().Color);
        ptr.evt = release;
        pressed.OnPressed(ref ptr);
        Assert.Equal(new Color(1f, 1f, 1f), Object("Play").GetComponent<SpriteText>().Color);
    }

    [Fact]
    public void LanguageGivesTheKeyInEnglishAndForAMissingEntry()
    {
        // In English the lookup gives the key itself. Setting LANG to de_DE gives "Ja", and a key
        // with no entry falls back to the key.
        Assert.Equal("Yes", Language.Get("Yes"));
        Environment.SetEnvironmentVariable("LANG", "de_DE.UTF-8");
        Assert.Equal("Ja", Language.Get("Yes"));
        Assert.Equal("Hardcore", Language.Get("Hardcore"));
    }

    [Fact]
    public void LevelSheetParsesItsRowsAndNeededLevels()
    {
        // The header row is skipped, "\r\n" and blank trailing lines are dropped, an empty needed
        // column gives an empty list, and "2 3" splits on the space into [2, 3], so the sheet
        // yields two levels.
        var levels = GoogleLevelManager.ParseLevels("id,name,scene,needed\n1,A,Level1,\r\n4,Canyon,Level4,2 3\n\n")._levelSettings;
        Assert.Equal(2, levels.Count);
        Assert.Equal(new object[] { 4, "Canyon", "Level4" }, new object[] { levels[1]._id, levels[1]._name, levels[1]._sceneName });
        Assert.Empty(levels[0]._neededLevels);
        Assert.Equal(new[] { 2, 3 }, levels[1]._neededLevels);
    }

    [Theory]
    [InlineData("GOOGLE_DOCS_LEVELS_URL=file:///no/such/sheet.csv", "ERROR: Google Docs download failed: Could not find")]
    [InlineData("GOOGLE_DOCS_LEVELS_URL=", "ERROR: Google Docs download failed: no address in GOOGLE_DOCS_LEVELS_URL")]
    public void AFailedLoadIsLoggedAndChangesNothing(string pref, string logged)
    {
        // The level URL is either an unreachable file or empty, and the balance URL is unreachable
        // in both cases.
        Prefs(pref, "GOOGLE_DOCS_BALANCE_URL=file:///no/such/balance.csv");
        var levels = GoogleLevelManager.GetLevelSettings();
        var balance = BalanceManager._balanceValues;
        GoogleLevelManager.LoadGoogleDocs(true);
        BalanceManager.LoadGoogleDocs(false);
        string printed = Printed();
        Assert.Contains(logged, printed);
        // Although both loads fail, exactly one "Loading failed" toast is printed; the two calls
        // differ only in their bool argument.
        Assert.Single(Regex.Matches(printed, @"\[toast\] Loading failed"));
        // Assert.Same checks that the failed loads kept the very same level list and balance
        // objects rather than replacing them.
        Assert.Same(levels, GoogleLevelManager.GetLevelSettings());
        Assert.Same(balance, BalanceManager._balanceValues);
    }
}
