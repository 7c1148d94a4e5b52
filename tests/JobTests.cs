/*
 * Plays the example game through the host's command input (tap, wait, back, answer) and checks
 * what it prints, which objects are active, which scene is loaded, the scene parameters and what
 * ends up in the prefs file. Tests that need saved data write it with Prefs before Start, so the
 * game reads it on first use. Printed() empties the capture, so each call sees only the output
 * since the one before. Static state that GameTest leaves alone, such as the debug flag and the
 * unlocked achievements, is set, cleared or restored inside the test that uses it.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Prime31;
using UnityEngine;
using Xunit;

/// <summary>One test a job of shared/jobs.md, through the example's scenes and input.</summary>
public class JobTests : GameTest
{
    [Fact]
    public void SlotPanelFadesInWithEachSlotAndBackFadesItOut()
    {
        // The count is read before the prefs are written so that slot 2 can sit at the last level;
        // in that case the test expects slot 2's Hardcore entry to show.
        int levelCount = GoogleLevelManager.GetLevelSettings()._levelSettings.Count;
        Prefs("playerSlot1_level=3", "playerSlot1_coins=40", "playerSlot1_gas=7", "playerSlot1_retries=2", "playerSlot2_level=" + levelCount);
        Start("MainMenu");
        Assert.False(Object("SlotPanel").activeInHierarchy);

        // Tapping Play starts the panel's fade: after 0.2 s the Slot0New text must be partly
        // see-through, and after 0.7 s in all it must be fully opaque.
        Input("tap Play", "wait 0.2");
        float alpha = Object("Slot0New").GetComponent<SpriteText>().Color.a;
        Assert.InRange(alpha, 0.01f, 0.99f);
        Input("wait 0.5");
        Assert.Equal(1f, Object("Slot0New").GetComponent<SpriteText>().Color.a);
        Assert.True(Object("Slot0New").activeInHierarchy);
        Assert.False(Object("Slot0Continue").activeInHierarchy);
        Assert.False(Object("Slot1New").activeInHierarchy);
        // These are the Continue entry's texts in component order: its label, then level, coins,
        // gas and retries as written for slot 1 (3, 40, 7, 2).
        Assert.Equal(new[] { "Continue", "3", "40", "7", "2" }, Object("Slot1Continue").GetComponents<SpriteText>().Select(t => t.Text));
        Assert.False(Object("Slot1Hardcore").activeInHierarchy);
        Assert.True(Object("Slot2Hardcore").activeInHierarchy);
        Assert.True(Object("TutorialHint").activeInHierarchy);

        // Back with the panel open fades the panel out and hides its entries, without the exit
        // alert that back on the bare menu raises.
        Input("back", "wait 1");
        Assert.False(Object("SlotPanel").activeInHierarchy);
        Assert.False(Object("Slot1Continue").activeInHierarchy);
        Assert.False(Object("Slot0Start").activeInHierarchy);
        Assert.DoesNotContain("[alert]", Printed());

        // A level sheet with no levels yet still lets every slot show.
        string sheet = _prefsFile + ".csv";
        // A header row only. The address is a file Uri, which WWW reads at once; the sheet is
        // deleted right after LoadGoogleDocs(false) returns, and the saved level 3 must still
        // show.
        File.WriteAllText(sheet, "id,name,scene,needs\n");
        Prefs("playerSlot1_level=3", "GOOGLE_DOCS_LEVELS_URL=" + new Uri(sheet));
        GoogleLevelManager.LoadGoogleDocs(false);
        File.Delete(sheet);
        Start("MainMenu");
        Input("tap Play", "wait 1");
        // Index 1 is the level text, in the same component order as checked above.
        Assert.Equal("3", Object("Slot1Continue").GetComponents<SpriteText>()[1].Text);
    }

    [Fact]
    public void NewSlotBecomesLevelOneAndOpensTheIntroAfterTheWait()
    {
        Start("MainMenu");
        // Slot0Start is tapped twice. One second later the scene must still be MainMenu, with the
        // panel mid-fade and no progress dialog printed yet.
        Input("tap Play", "wait 1", "tap Slot0Start", "tap Slot0Start", "wait 1");
        Assert.Equal("MainMenu", Application.loadedLevelName);
        Assert.True(Object("SlotPanel").GetComponent<PackedSprite>().Color.a < 1f);
        Assert.DoesNotContain("[progress dialog]", Printed());

        // Another 1.5 s, 2.5 s after the taps in all, brings the load.
        Input("wait 1.5");
        Assert.Equal("StoryScene", Application.loadedLevelName);
        // Only progress and scene lines are kept, in order: the dialog opens before the scene line
        // and hides after it. The two spaces come from an empty title in "[progress dialog] " +
        // title + " " + message.
        Assert.Equal("[progress dialog]  Loading...|== scene StoryScene|[progress dialog hidden]",
            string.Join("|", Printed().Split('\n').Select(l => l.TrimEnd('\r')).Where(l => l.StartsWith("[progress") || l.StartsWith("=="))));
        // Slot 0 had no data before; reading the file shows that level 1 reached the disk, not
        // only the cached values.
        Assert.Contains("playerSlot0_level=1", File.ReadAllLines(_prefsFile));
        // The slot is recorded as the string "0", along with the scene in which the choice was
        // made.
        Assert.Equal("0", SceneChangeParameters._parameters["playerSlot"]);
        Assert.Equal("MainMenu", SceneChangeParameters._parameters["fromScene"]);
    }

    [Fact]
    public void YesDeletesTheSlotForGood()
    {
        Prefs("playerSlot1_level=4", "playerSlot1_coins=9");
        Start("MainMenu");
        // In this alert No is the first button and Yes the second, the reverse of the exit alert.
        Input("tap Play", "wait 1", "tap Slot1Delete");
        Assert.Contains("[alert] Warning: Are you sure you want to delete this Settings? [No] [Yes]", Printed());
        // answer presses a button by its label; the clicked event fires only for a label of the
        // open alert.
        Input("answer Yes");
        Assert.True(Object("Slot1New").activeInHierarchy);
        Assert.False(Object("Slot1Continue").activeInHierarchy);

        // A fresh engine with the same prefs file: setting FilePath drops the cached values, so
        // the menu reads only what the game saved.
        EngineHost.Reset();
        PlayerPrefs.FilePath = _prefsFile;
        Start("MainMenu");
        Input("tap Play");
        Assert.True(Object("Slot1New").activeInHierarchy);
        Assert.DoesNotContain(File.ReadAllLines(_prefsFile), l => l.StartsWith("playerSlot1"));
    }

    [Fact]
    public void BackAsksToExitAndYesQuits()
    {
        Start("MainMenu");
        // Back on the bare menu only asks; QuitRequested stays false until Yes, since
        // Application.Quit just sets that flag.
        Input("back");
        Assert.Contains("[alert] Exit Game: Do you really want to exit the game? [Yes] [No]", Printed());
        Assert.False(EngineHost.QuitRequested);
        Input("answer Yes");
        Assert.True(EngineHost.QuitRequested);
    }

    [Fact]
    public void SceneButtonsStartTheirSceneAndOpenTheScreens()
    {
        Start("LevelMap");
        // The Upgrades button waits before loading; 2.5 s is enough to reach UpgradeScene, and
        // fromScene names the map it left.
        Input("tap Upgrades", "wait 2.5");
        Assert.Equal("UpgradeScene", Application.loadedLevelName);
        Assert.Equal("LevelMap", SceneChangeParameters._parameters["fromScene"]);

        Start("MainMenu");
        Input("tap Achievements", "tap Leaderboards");
        string printed = Printed();
        Assert.Contains("[Play Games] achievements screen", printed);
        Assert.Contains("[Play Games] leaderboards screen", printed);
    }

    [Fact]
    public void SettingsOverlayShowsAfterTheSignInCheckAndHides()
    {
        Start("MainMenu");
        // The overlay is up and sign-in is done within the same step, because
        // PlayGameServices.authenticate signs in at once.
        Input("tap Settings");
        Assert.True(Object("SettingsOverlay").activeInHierarchy);
        Assert.Contains("[Play Games] signed in", Printed());
        Input("tap SettingsOverlay");
        Assert.False(Object("SettingsOverlay").activeInHierarchy);
    }

    [Fact]
    public void PlayGamesSignsInLoadsThePlayerAndUnlocksTheAchievements()
    {
        // The unlocked set is static and GameTest does not reset it, so it is cleared here.
        PlayGameServices.unlockedAchievements.Clear();
        Start("MainMenu");
        string printed = Printed();
        Assert.Contains("[Play Games] silent sign-in: no stored account", printed);
        Assert.Contains("[Play Games] loading avatar image", printed);
        Assert.Contains("[Play Games] achievement and leaderboard data reloaded", printed);
        // All 27 ids, ACHIEVEMENT_ID_01 to ACHIEVEMENT_ID_27, each once (format "00" turns 1 into
        // "01"); they are sorted because a HashSet keeps no order.
        Assert.Equal(Enumerable.Range(1, 27).Select(i => "ACHIEVEMENT_ID_" + i.ToString("00")), PlayGameServices.unlockedAchievements.OrderBy(id => id));
    }

    [Fact]
    public void TheMenuIsGermanUnderAGermanLocale()
    {
        // "de_DE.UTF-8" splits at '_' and '.' into "de", which systemLanguage maps to German; the
        // next test's GameTest sets English again.
        Environment.SetEnvironmentVariable("LANG", "de_DE.UTF-8");
        Start("MainMenu");
        Assert.Equal("Spielen", Text("Play"));
        Assert.Equal("Einstellungen", Text("Settings"));
        Assert.Equal("Tippe auf Spielen, um zu beginnen", Text("Hint"));
        // The review prompt text follows the locale too, with the same counts as in English.
        Assert.Contains("[review prompt] after 2 launches and 2 hours, then every 100 hours: Bitte bewerten / Möchtest du dieses Spiel bewerten?", Printed());
        Input("back");
        // Here the buttons are Ja and Nein, and answer takes the German label.
        Assert.Contains("[alert] Spiel beenden: Willst du das Spiel wirklich beenden? [Ja] [Nein]", Printed());
        Input("answer Ja");
        Assert.True(EngineHost.QuitRequested);
    }

    [Fact]
    public void LevelMapShowsEachNodesStateAndItsLines()
    {
        Start("LevelMap");
        // The PlayingAnim of each node's sprite names its state: node 1 done, nodes 2 and 3
        // active, node 5 locked.
        Assert.Equal(new[] { "done", "active", "active", "locked" },
            new[] { "Node1", "Node2", "Node3", "Node5" }.Select(n => Object(n).GetComponent<PackedSprite>().PlayingAnim));
        // Each match runs to the end of its line; '.' also matches a carriage return, hence
        // TrimEnd.
        var lines = Regex.Matches(Printed(), @"\[line\] .*").Select(m => m.Value.TrimEnd('\r')).ToList();
        Assert.Equal(5, lines.Count);
        // Each line prints its name, first and last point, material and width, and the texture
        // scale only when above zero: done lines show none, while notdone lines show scale 1 and
        // width 20.
        Assert.Contains("[line] done (-100.0, 100.0, 0.0) -> (-300.0, 0.0, 0.0) material enabled width 15", lines);
        Assert.Contains("[line] notdone (-100.0, -100.0, 0.0) -> (-100.0, 100.0, 0.0) material disabled width 20 texture scale 1", lines);
        Assert.Contains("[line] notdone (200.0, 0.0, 0.0) -> (-100.0, -100.0, 0.0) material disabled width 20 texture scale 1", lines);
    }

    [Fact]
    public void UpgradeSceneRequestsTheInterstitialOnceAndShowsIt()
    {
        // Below the level, then eligible for AdMob in another scene: the kept component goes without a request.
        Prefs("playerSlot0_level=1");
        Start("UpgradeScene");
        // The component is held in a local so it can still be reached after the scene changes.
        var ads = (FullScreenAdBehaviour)UnityEngine.Object.FindObjectOfType(typeof(FullScreenAdBehaviour));
        Start("LevelMap");
        // Printed() empties the capture each round, so the loop stops at the first call whose
        // output lacks the vungle text.
        do ads.OnChanceShowAd(2); while (Printed().Contains("chance show vungle"));
        Input("wait 1");
        Assert.DoesNotContain("interstitial requested", Printed());
        // Null means no active FullScreenAdBehaviour is left.
        Assert.Null(UnityEngine.Object.FindObjectOfType(typeof(FullScreenAdBehaviour)));

        Prefs("playerSlot0_level=2");
        Start("UpgradeScene");
        Input("wait 1");
        string printed = Printed();
        // Exactly one request is made on the second visit.
        Assert.Single(Regex.Matches(printed, "interstitial requested"));
        // There are two spaces because the remote logger joins game, level, user, message and
        // details with single spaces, and the user is empty.
        Assert.Contains("[remote log] DinoDefender info  Interstitional Event Received", printed);
        Assert.Contains("[AdMob] interstitial shown", printed);
    }

    [Fact]
    public void StartInterstitialUnlessPurchased()
    {
        Start("MainMenu");
        // With no PURCHASE_DONE key, the menu loads the StartApp ad, which arrives at once, and
        // shows it.
        Assert.Contains("[StartApp] ad shown", Printed());

        // PURCHASE_DONE=1 turns StartApp off entirely: not even the load is printed.
        Prefs("PURCHASE_DONE=1");
        Start("MainMenu");
        Assert.DoesNotContain("[StartApp]", Printed());
    }

    [Fact]
    public void AskForReviewAtStart()
    {
        Start("MainMenu");
        Assert.Contains("[review prompt] after 2 launches and 2 hours, then every 100 hours: Please review / Do you want to rate this game?", Printed());
    }

    [Fact]
    public void DebugStartUpSyncLoadsTheSheets()
    {
        // SampleSheets is looked up beside the test binaries, and both sheets are given as file
        // Uris.
        string sheets = Path.Combine(AppContext.BaseDirectory, "SampleSheets");
        Prefs("GOOGLE_DOCS_LEVELS_URL=" + new Uri(Path.Combine(sheets, "levels.csv")), "GOOGLE_DOCS_BALANCE_URL=" + new Uri(Path.Combine(sheets, "balance.csv")));
        // A static flag that GameTest does not reset, so finally puts it back even if Start
        // throws.
        GardaDexDebugSettings._isDebug = true;
        try
        {
            Start("MainMenu");
        }
        finally
        {
            GardaDexDebugSettings._isDebug = false;
        }
        var toasts = Regex.Matches(Printed(), @"\[toast\] .*").Select(m => m.Value.TrimEnd('\r'));
        // The toasts come in order, each load announced and then its count: the sample sheets hold
        // 5 levels and 3 balance values.
        Assert.Equal(new[] { "[toast] Loading Levels from Google Docs", "[toast] Loaded 5 levels",
            "[toast] Loading Balance Settings from Google Docs", "[toast] Loaded 3 balance values" }, toasts);
        // Index 3, the fourth level, is named Sample Pass, and balance values stay strings.
        Assert.Equal("Sample Pass", GoogleLevelManager.GetLevelSettings()._levelSettings[3]._name);
        Assert.Equal("100", BalanceManager._balanceValues["startCoins"]);
    }

    [Fact]
    public void ClassicMenuLoadsASaveIntoTheSelectScene()
    {
        // The saved car choice for index 0 must survive the trip through SelectScene.
        Prefs("_selectedCar0=3");
        Start("Menu");
        Input("tap Savegame1");
        Assert.Equal("SelectScene", Application.loadedLevelName);
        // On this path the slot parameter is the int 1, whereas the main menu path stores the
        // string "0".
        Assert.Equal(1, SceneChangeParameters._parameters["playerSlot"]);
        Input("tap Start");
        Assert.Equal("testscene", Application.loadedLevelName);
        var saved = File.ReadAllLines(_prefsFile);
        Assert.Contains("_selectedCar0=3", saved);
        // Starting writes the level choice, 0, next to the untouched car choice.
        Assert.Contains("_selectedLevel0=0", saved);

        Start("SelectScene");
        // Back in SelectScene quits at once, with no answer needed, unlike the main menu's alert.
        Input("back");
        Assert.True(EngineHost.QuitRequested);
    }

    [Fact]
    public void PressingColoursThePlayLabelAndTheTapRestoresIt()
    {
        Start("MainMenu");
        Input("tap Play");
        // The press tints the label (1, 0.8, 0) and the release sets it white again; carriage
        // returns are stripped so the \n in the expected text matches on any system.
        Assert.Contains("[Play] colour RGBA(1.00, 0.80, 0.00, 1.00)\n[Play] colour RGBA(1.00, 1.00, 1.00, 1.00)", Printed().Replace("\r", ""));
        // Color compares its four fields, and the three-argument constructor gives alpha 1.
        Assert.Equal(new Color(1f, 1f, 1f), Object("Play").GetComponent<SpriteText>().Color);
    }

    [Fact]
    public void LogoFadesInCloudsMoveDownAndTheScreenNeverSleeps()
    {
        Start("MainMenu");
        var logo = Object("Logo").GetComponent<PackedSprite>();
        // After the first frame, the logo is at alpha 0.04.
        Assert.Equal(new Color(1f, 1f, 1f, 0.04f), logo.Color);
        Assert.Equal(SleepTimeout.NeverSleep, Screen.sleepTimeout);
        Assert.Equal(25, Application.targetFrameRate);

        // 2.1 s later the LogoVanish script is gone from the logo, the logo is opaque and the
        // clouds have reached y = -100.
        Input("wait 2.1");
        Assert.Null(Object("Logo").GetComponent<LogoVanish>());
        Assert.True(logo.Color.a >= 1f);
        Assert.Equal(-100f, Object("Clouds").transform.position.y);
    }

    [Fact]
    public void UpgradeHelperReadsAndSavesTheSlotNamedByPlayerSlot()
    {
        Prefs("playerSlot0_level=1", "playerSlot2_level=5");
        Start("UpgradeScene");
        // With no playerSlot parameter, the helper reads slot 0.
        Assert.Equal(1, UpgradeHelper.GetPlayerSlotSettings()._level);

        // A string parameter, as the main menu stores it, switches the helper to slot 2.
        SceneChangeParameters._parameters["playerSlot"] = "2";
        var slot = UpgradeHelper.GetPlayerSlotSettings();
        Assert.Equal(5, slot._level);
        slot._coins = 9;
        UpgradeHelper.SaveSlot();
        // SaveSlot writes to disk: the coins appear in the file under the slot 2 key.
        Assert.Contains("playerSlot2_coins=9", File.ReadAllLines(_prefsFile));
    }
}
