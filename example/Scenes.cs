/*
 * Builds the objects of each scene that EngineHost.LoadScene names, and Program installs Build as
 * that SceneBuilder. Each builder makes GameObjects, adds the game's behaviours and fills in their
 * fields, using Object, Text, Button and SceneButton to place objects and attach labels and tap
 * targets. Nothing is parented, so the main menu hides its slot panel's parts one by one and lists
 * them in the panel. LoadScene runs Awake only after Build returns, so every field set here is in
 * place before any behaviour wakes. An unknown name prints a message and leaves the scene empty.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// Builds each scene that the game's code names, as the engine's scene files would hold it. Art is
/// not here: a sprite is a blank placeholder.
/// </summary>
public static class Scenes
{
    public static void Build(string name)
    {
        Console.WriteLine("== scene " + name);
        switch (name)
        {
            case "MainMenu": MainMenu(); break;
            case "LevelMap": LevelMap(); break;
            case "UpgradeScene": UpgradeScene(); break;
            case "Menu": Menu(); break;
            case "SelectScene": SelectScene(); break;
            case "StoryScene":
            // Both names build the same single object.
            case "testscene": new GameObject("Loading").AddComponent<HideLoadingIndicatorOnStart>(); break;
            default: Console.WriteLine("no scene named " + name); break;
        }
    }

    private static void MainMenu()
    {
        var manager = new GameObject("MenuManager");
        manager.AddComponent<MenuManagerBehaviour>();
        manager.AddComponent<NeverSleepManager>();
        manager.AddComponent<PlayerSettingsManagerBehaviour>();
        manager.AddComponent<HideLoadingIndicatorOnStart>();
        manager.AddComponent<MainMenuLoadSettingsBehaviour>();
        // The ads behaviour is kept so each slot's start behaviour below can be handed it;
        // settings and localization are kept for the buttons and texts wired further down.
        var ads = manager.AddComponent<StartQuitInterstitialManager>();
        manager.AddComponent<GPGInit>();
        manager.AddComponent<GPGInitStart>();
        manager.AddComponent<AskForReview>();
        manager.AddComponent<TapJoyManagerBehaviour>();
        manager.AddComponent<SceneLocalization>();
        var settings = manager.AddComponent<MainMenuSettingsBehaviour>();
        var localization = manager.AddComponent<MainMenuLocalization>();

        var logo = new GameObject("Logo");
        // The LogoVanish field gets a sprite on the logo's own object.
        logo.AddComponent<LogoVanish>()._sprite = logo.AddComponent<PackedSprite>();
        Object("Clouds", 0, 300).AddComponent<MoveDownBehaviour>();
        Text("Hint", "Tap Play to start", 0, -300).gameObject.AddComponent<LocalizeOnActivate>();

        var panel = Object("SlotPanel", 0, 0);
        var slotPanel = panel.AddComponent<FadeSlotsBehaviour>();
        // Tapping Play sends FadeIn to the slot panel's FadeSlotsBehaviour.
        var play = Button("Play", "Play", slotPanel, "FadeIn", 0, 100);
        var pressedColor = play.gameObject.AddComponent<PressedButtonTextColorBehaviour>();
        pressedColor._text = play.GetComponent<SpriteText>();
        pressedColor._pressedColor = new Color(1f, 0.8f, 0f);
        // Settings, Achievements and Leaderboards carry the tag inittranslate, while the Play and
        // Close labels are instead listed in localization._texts at the end.
        Button("Settings", "Settings", settings, "ShowSettings", 0, 0).gameObject.tag = "inittranslate";
        Button("Achievements", "Achievements", Object("AchievementsScript", 0, 0).AddComponent<StartSceneBehaviour>(), "ShowAchievements", -200, -100).gameObject.tag = "inittranslate";
        Button("Leaderboards", "Leaderboards", Object("LeaderboardsScript", 0, 0).AddComponent<StartSceneBehaviour>(), "ShowLeaderboards", 200, -100).gameObject.tag = "inittranslate";
        // The Close button is itself the settings overlay: it starts hidden, and its HideSettings
        // goes to the same behaviour as Settings' ShowSettings.
        var close = Button("SettingsOverlay", "Close", settings, "HideSettings", 0, 0);
        close.gameObject.SetActive(false);
        settings._settingsOverlay = close.gameObject;

        var tutorials = Object("Tutorials", 0, 0).AddComponent<TutorialsMainMenuBehaviour>();
        var hint = Text("TutorialHint", "Choose a slot", 0, 250);
        // This hint is hidden further down, after the slots are built.
        tutorials._hints = new[] { hint.gameObject };

        // no parenting: what the panel holds is listed in it, and hidden until it opens
        var slots = new List<SlotActivationBehaviour>();
        var elements = new List<GameObject>();
        var slotElements = new List<GameObject>();
        for (int i = 0; i < 3; i++)
        {
            // Spreads the three slots across the screen: i = 0, 1, 2 give x = -400, 0, 400.
            int x = (i - 1) * 400;
            var slot = Object("Slot" + i, x, 150).AddComponent<SlotActivationBehaviour>();
            slot._slotId = i;
            // New Game and Continue share one spot at (x, 150); Hardcore sits above them at 200.
            slot._newGameElements = Text("Slot" + i + "New", "New Game", x, 150).gameObject;
            slot._continueGameElements = Text("Slot" + i + "Continue", "Continue", x, 150).gameObject;
            slot._hardcoreGameElements = Text("Slot" + i + "Hardcore", "Hardcore", x, 200).gameObject;
            // the four stats show with the continue element
            slot._textStage = slot._continueGameElements.AddComponent<SpriteText>();
            slot._textCoins = slot._continueGameElements.AddComponent<SpriteText>();
            slot._textGas = slot._continueGameElements.AddComponent<SpriteText>();
            slot._textRetries = slot._continueGameElements.AddComponent<SpriteText>();

            var startObject = Object("Slot" + i + "Start", x, -50);
            var start = startObject.AddComponent<SaveSlotAndStartSceneBehaviour>();
            // Starting slot i hands on playerSlot = i, with StoryScene as intro and LevelMap as
            // the scene.
            start._parameters = new List<LevelChangeParameters> { new LevelChangeParameters("playerSlot", i.ToString()) };
            start._introScene = "StoryScene";
            start._scene = "LevelMap";
            start._startQuitAds = ads;
            // The start object is passed in, so the label and UIButton go on the object that holds
            // the start behaviour; the name and position given here go unused.
            Button("Slot" + i + "Start", "Start", start, "OnPressed", x, -50, startObject);
            var delete = Button("Slot" + i + "Delete", "Delete", slot, "DeleteSlot", x, -100);

            slots.Add(slot);
            slotElements.AddRange(new[] { slot._newGameElements, slot._continueGameElements, slot._hardcoreGameElements });
            elements.AddRange(new[] { startObject, delete.gameObject });
        }
        // Per slot this gathers 1 New, 5 Continue, 1 Hardcore, 1 Start and 1 Delete text, so 27
        // texts for three slots.
        var panelTexts = slotElements.Concat(elements).SelectMany(o => o.GetComponents<SpriteText>()).ToArray();
        foreach (var obj in slots.Select(s => s.gameObject).Concat(slotElements).Concat(elements))
        {
            // An inactive object gets no Awake, Start or Update from the host until it is shown
            // again.
            obj.SetActive(false);
        }
        hint.gameObject.SetActive(false);
        slotPanel._slots = slots.ToArray();
        slotPanel._elementsToActivate = elements.ToArray();
        slotPanel._elementsToActivateRecursively = slotElements.ToArray();
        slotPanel._tutorialsToShow = tutorials;
        slotPanel._texts = panelTexts;
        slotPanel._sprites = new[] { panel.AddComponent<PackedSprite>() };
        // Dropping the 12 empty stat texts leaves 15 panel texts; with the Play label, the Close
        // label and the hint, 18 texts are localized.
        localization._texts = panelTexts.Where(t => t.Text != string.Empty)
            .Concat(new[] { play.GetComponent<SpriteText>(), close.GetComponent<SpriteText>(), hint }).ToArray();
    }

    private static void LevelMap()
    {
        var map = new GameObject("LevelMap");
        var lines = map.AddComponent<LevelMapLinesBehaviour>();
        lines._enabledMaterial = new Material("enabled");
        lines._disabledMaterial = new Material("disabled");
        // Only level 1 is set DONE here.
        var levels = new List<LevelMapSetting>
        {
            new LevelMapSetting(1, "Green Valley", "Level1") { _state = LevelMapSettingState.DONE },
            new LevelMapSetting(2, "Old Bridge", "Level2"),
            new LevelMapSetting(3, "Dry Creek", "Level3"),
            new LevelMapSetting(4, "Canyon", "Level4"),
            new LevelMapSetting(5, "Red Rocks", "Level5")
        };
        // The list index is one less than the level id: level 2 and 3 need 1, level 4 needs both 2
        // and 3, and level 5 needs 4.
        levels[1].AddNeededLevel(1);
        levels[2].AddNeededLevel(1);
        levels[3].AddNeededLevels(new List<int> { 2, 3 });
        levels[4].AddNeededLevel(4);
        map.AddComponent<LevelMapBehaviour>()._levels = levels;

        Node("Node1", -300, 0, 1);
        Node("Node2", -100, 100, 2);
        // Levels 3 and 4 share this node, so five levels sit on four nodes.
        Node("Node3", -100, -100, 3, 4);
        Node("Node5", 200, 0, 5);
        new GameObject("MenuManager").AddComponent<MenuManagerBehaviour>();
        SceneButton("Upgrades", "UpgradeScene", 400, -250);
        SceneButton("MainMenu", "MainMenu", -400, -250);
    }

    private static void UpgradeScene()
    {
        new GameObject("Ads").AddComponent<FullScreenAdBehaviour>();
        var manager = new GameObject("UpgradeManager");
        manager.AddComponent<PlayerSettingsManagerBehaviour>();
        manager.AddComponent<MenuManagerBehaviour>();
        manager.AddComponent<HideLoadingIndicatorOnStart>();
        new GameObject("Weapon").AddComponent<WeaponSettingsBehaviour>();
        SceneButton("Back", "LevelMap", -400, -250);
    }

    private static void Menu()
    {
        var menu = new GameObject("Menu").AddComponent<MenuBehaviour>();
        for (int i = 0; i < 3; i++)
        {
            // The labels read Savegame 0 to 2, at y = 100, 0 and -100, and the buttons call
            // OnLoadSavegame0 to OnLoadSavegame2.
            Button("Savegame" + i, "Savegame " + i, menu, "OnLoadSavegame" + i, 0, 100 - i * 100);
        }
    }

    private static void SelectScene()
    {
        Button("Start", "Start", new GameObject("Select").AddComponent<SelectBehaviour>(), "OnStart", 0, 0);
    }

    private static GameObject Object(string name, float x, float y)
    {
        var obj = new GameObject(name);
        obj.transform.position = new Vector3(x, y, 0);
        return obj;
    }

    private static SpriteText Text(string name, string text, float x, float y)
    {
        var sprite = Object(name, x, y).AddComponent<SpriteText>();
        sprite.Text = text;
        return sprite;
    }

    /// <summary>A button with its label that calls that method of the script when tapped.</summary>
    private static UIButton Button(string name, string label, MonoBehaviour script, string method, float x, float y, GameObject obj = null)
    {
        // When an object is passed in, the name and position are ignored.
        obj = obj ?? Object(name, x, y);
        // Each call adds one more SpriteText, even to an object that already has some.
        obj.AddComponent<SpriteText>().Text = label;
        var button = obj.AddComponent<UIButton>();
        button._script = script;
        // A tap sends this method name to the script by reflection; the method must take no
        // parameters, and a name with no match does nothing.
        button._method = method;
        return button;
    }

    private static void SceneButton(string name, string scene, float x, float y)
    {
        var obj = Object(name, x, y);
        var start = obj.AddComponent<StartSceneBehaviour>();
        start._scene = scene;
        start._parameters = new List<LevelChangeParameters>();
        // The name serves as the label too.
        Button(name, name, start, "OnPressed", x, y, obj);
    }

    private static void Node(string name, float x, float y, params int[] levelIds)
    {
        var node = Object(name, x, y);
        node.AddComponent<PackedSprite>();
        // Node3 gets the ids [3, 4] from its two extra arguments.
        node.AddComponent<LevelNodeBehaviour>()._levelIds = levelIds.ToList();
    }
}
