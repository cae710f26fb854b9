/*
 * Builds the Intro scene's persistent sound and ad objects and the whole Menu scene. BuildMenu
 * puts the menu controller scripts on one GameController object and makes one inactive panel per
 * field of MenusInMenuScene. It then assigns the logo, settings, quit and video parts, the
 * two-world map, and the level cards of both worlds, which come from Cards. The texts from both
 * card sets are merged into one LevelsTexts object. Explicit assignments come before each `Fill`
 * call, because `Fill` only sets null fields, and SetFonts runs last so it reaches every Text
 * made.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
    /// <summary>
    /// The persistent sound and ad objects of the first scene; they are kept across loads.
    /// </summary>
    static void BuildPersistent()
    {
        // The SoundManager's own fields get new objects under its own transform.
        SoundManager sounds = Add<SoundManager>("SoundManager");
        Fill(sounds, sounds.transform);
        Add<BannerAndInterstital>("BannerAndInterstital");
    }

    /// <summary>
    /// The menu: logo, world map, the level cards of both worlds, settings, language, quit and
    /// coins-for-a-video panels, and the bar with the coins.
    /// </summary>
    static void BuildMenu()
    {
        Transform canvas = new GameObject("Canvas").transform;
        GameObject controller = new GameObject("GameController");
        MenuManager menuManager = controller.AddComponent<MenuManager>();
        GameControllerMenu menu = controller.AddComponent<GameControllerMenu>();
        GameControllerWorlds worlds = controller.AddComponent<GameControllerWorlds>();
        GameControllerMainMenu world1 = controller.AddComponent<GameControllerMainMenu>();
        GameControllerMainMenu2 world2 = controller.AddComponent<GameControllerMainMenu2>();

        MenusInMenuScene panels = new MenusInMenuScene();
        foreach (FieldInfo field in typeof(MenusInMenuScene).GetFields())
        {
            // Every panel starts inactive. Only settingsSubMenu gets no Menu component, so
            // Player.Show never lists it as a panel.
            GameObject panel = Child(field.Name, canvas, false);
            if (field.Name != "settingsSubMenu")
            {
                panel.AddComponent<Menu>();
            }
            field.SetValue(panels, panel);
        }
        menu.menus = panels;
        panels.logo.AddComponent<Animator>();
        // The logo event component lives on the logo panel itself, next to the logo's Animator.
        menu.startElements = new StartBtnElements { logoEvent = panels.logo.AddComponent<LogoAnimationAnimEvent>() };
        GameObject cross = Child("crossPromotion", panels.logo.transform);
        cross.AddComponent<Animator>();
        menu.startElements.crossEvent = cross.AddComponent<CrossPromotionAnimEvent>();
        menu.logoTexts = new Logo();
        Fill(menu.logoTexts, panels.logo.transform);
        menu.menuSettingsTexts = new MenuSettingsTexts();
        Fill(menu.menuSettingsTexts, panels.language.transform);
        // `Fill` created these texts under the language panel. The settings and language-button
        // texts move to the settings panel, and the three quit texts move to the quit panel.
        menu.menuSettingsTexts.settings.transform.SetParent(panels.settings.transform);
        menu.menuSettingsTexts.languageBtn.transform.SetParent(panels.settings.transform);
        foreach (Text text in new[] { menu.menuSettingsTexts.quitGame, menu.menuSettingsTexts.quitYes, menu.menuSettingsTexts.quitNo })
        {
            text.transform.SetParent(panels.quitMenu.transform);
        }
        menu.videoElements = new VideoForCoinsElements();
        Fill(menu.videoElements, panels.videoForCoinsMenu.transform);
        menu.settingsCoinsScript = panels.settingsSubMenu.AddComponent<SettingsCoinsSubMenu>();
        // The back button of the settings sub-menu starts hidden.
        menu.settingsCoinsScript.backButton = Child("backButton", panels.settingsSubMenu.transform, false);
        menu.coins = Add<Text>("coins", panels.settingsSubMenu.transform);
        menu.normalFonts = new[] { new Font("normal0"), new Font("normal1"), new Font("normal2") };
        menu.thaiFonts = new[] { new Font("thai0"), new Font("thai1"), new Font("thai2") };

        // The world map: world 1 open, world 2 behind its lock card.
        worlds.menus = new MenusInWorlds
        {
            worldMenu = panels.worldMenu, settings = panels.settings, language = panels.language,
            levelMenu_1 = panels.levelMenu_1, levelMenu_2 = panels.levelMenu_2, settingsSubMenu = panels.settingsSubMenu
        };
        worlds.starsInWorlds = new StarsInWorlds();
        Fill(worlds.starsInWorlds, panels.worldMenu.transform);
        worlds.worlds = new GameObject[2];
        List<Text> worldPlayTexts = new List<Text>();
        for (int i = 0; i < 2; i++)
        {
            // Worlds are placed 1200 apart horizontally: world_1 at x 0 and world_2 at x 1200.
            worlds.worlds[i] = Child("world_" + (i + 1), panels.worldMenu.transform);
            ((RectTransform)worlds.worlds[i].transform).anchoredPosition = new Vector2(1200 * i, 0);
        }
        // World 1's play text is added first, so in `worldPlayTexts` index 0 is world 1 and index
        // 1 is world 2.
        worldPlayTexts.Add(Add<Text>("play", Child("playButton", worlds.worlds[0].transform).transform));
        GameObject worldTwo = worlds.worlds[1];
        // These arrays have one element because only world 2 has a stars card, a hidden play
        // button and a lock.
        worlds.starsCard = new[] { Child("starsCard", worldTwo.transform, false) };
        worlds.playButtons = new[] { Child("playButton", worldTwo.transform, false) };
        worldPlayTexts.Add(Add<Text>("play", worlds.playButtons[0].transform));
        worlds.lockInfo = new[] { Child("lockInfo", worldTwo.transform) };
        worlds.lockAnimation = new[] { worlds.lockInfo[0].AddComponent<Animation>() };
        worlds.imageAnimator = new[] { worldTwo.AddComponent<Animator>() };
        worlds.scrollTransform = (RectTransform)Child("scroll", panels.worldMenu.transform).transform;
        menu.worldsTexts = new WorldsTexts
        {
            lockTexts = new[] { Add<Text>("unlockNextWorld", worlds.lockInfo[0].transform) },
            playButtons = worldPlayTexts.ToArray()
        };

        // World 1 has 9 cards and world 2 has 10, each built through Cards on its own script.
        LevelCards cards1 = Cards(world1, panels.levelMenu_1, 9);
        LevelCards cards2 = Cards(world2, panels.levelMenu_2, 10);
        world1.levelMenu = panels.levelMenu_1;
        world1.mainMenuStarsInLevel = cards1.orbs;
        world2.levelMenu_2 = panels.levelMenu_2;
        world2.mainMenu2StarsInLevel = cards2.orbs;
        // World 1 comes first in each merged array. That gives 8 + 9 = 17 lock texts, and 9 + 10 =
        // 19 point texts and play texts.
        menu.levelsTexts = new LevelsTexts
        {
            lockTexts = cards1.unlockTexts.Concat(cards2.unlockTexts).ToArray(),
            pointsToNextStars = cards1.pointsTexts.Concat(cards2.pointsTexts).ToArray(),
            playButtons = cards1.playTexts.Concat(cards2.playTexts).ToArray()
        };

        AdManager adManager = Add<AdManager>("AdManager");
        // These references are set before `Fill`, so `Fill` keeps them and only creates the
        // AdManager's remaining fields.
        adManager.logo = panels.logo;
        adManager.worldMenu = panels.worldMenu;
        adManager.levelMenu_1 = panels.levelMenu_1;
        adManager.levelMenu_2 = panels.levelMenu_2;
        adManager.crossPromo = (RectTransform)cross.transform;
        Fill(adManager, adManager.transform);

        // `Fill` runs after all explicit assignments. When a field's type is a script already in
        // the scene, `Fresh` reuses that script.
        Fill(menuManager, controller.transform);
        Fill(menu, controller.transform);
        Fill(worlds, controller.transform);
        // SetFonts must come after every Text above has been created.
        SetFonts(menu.normalFonts[0]);
    }

    /// <summary>Every Text of the scene starts in the first normal font.</summary>
    static void SetFonts(Font font)
    {
        // `Resources.FindObjectsOfTypeAll` also returns inactive objects, so texts on hidden
        // panels get the font too.
        foreach (Text text in Resources.FindObjectsOfTypeAll<Text>())
        {
            text.font = font;
        }
    }

    /// <summary>
    /// Collects the UI elements of one world's cards for merging. `unlockTexts` has no entry for
    /// the first card, which is never locked.
    /// </summary>
    class LevelCards
    {
        public Image[] orbs;
        public Text[] unlockTexts, pointsTexts, playTexts;
    }

    /// <summary>
    /// The level cards of one world. Card 1 is always open; every later card starts locked, its
    /// star and play parts hidden until the script opens them.
    /// </summary>
    static LevelCards Cards(MonoBehaviour world, GameObject levelMenu, int count)
    {
        // `world1` and `world2` are different types with same-named fields, so those fields are
        // bound at runtime. A missing field throws when it is assigned below.
        dynamic script = world;
        // Per-card arrays have `count` entries. Lock-related arrays have `count - 1`, because card
        // i+1 (i ≥ 1) is stored at i-1. With count 9, card_2 lands at index 0 and card_9 at index
        // 7.
        LevelCards cards = new LevelCards { orbs = new Image[count], unlockTexts = new Text[count - 1], pointsTexts = new Text[count], playTexts = new Text[count] };
        GameObject[] levels = new GameObject[count], starsInfo = new GameObject[count - 1], nextStarInfo = new GameObject[count - 1], play = new GameObject[count - 1], locks = new GameObject[count - 1];
        Text[] numberOfStars = new Text[count];
        Animator[] animators = new Animator[count - 1];
        Animation[] lockAnimations = new Animation[count - 1];
        // Card i receives the i-th field whose name ends in "BigStars". A script with fewer than
        // `count` such fields makes `bigStars[i]` throw.
        FieldInfo[] bigStars = world.GetType().GetFields().Where(f => f.Name.EndsWith("BigStars")).ToArray();
        for (int i = 0; i < count; i++)
        {
            bool locked = i > 0;
            levels[i] = Child("card_" + (i + 1), levelMenu.transform);
            ((RectTransform)levels[i].transform).anchoredPosition = new Vector2(600 * i, 0);
            // The star, next-star and play parts start active only on the first card.
            GameObject stars = Child("starsInfo", levels[i].transform, !locked);
            GameObject next = Child("nextStarInfo", levels[i].transform, !locked);
            GameObject playButton = Child("playButton", levels[i].transform, !locked);
            numberOfStars[i] = Add<Text>("numberOfStars", stars.transform);
            cards.orbs[i] = Add<Image>("orb", stars.transform);
            cards.pointsTexts[i] = Add<Text>("pointsToNextStar", next.transform);
            cards.playTexts[i] = Add<Text>("play", playButton.transform);
            GameObject[] big = new GameObject[5];
            for (int s = 0; s < 5; s++)
            {
                // Each card has five big stars, all starting hidden.
                big[s] = Child("bigStar_" + (s + 1), stars.transform, false);
            }
            bigStars[i].SetValue(world, big);
            if (locked)
            {
                starsInfo[i - 1] = stars;
                nextStarInfo[i - 1] = next;
                play[i - 1] = playButton;
                // Each locked card gets a lock with an unlock text and an Animation, plus an
                // Animator on the card itself.
                locks[i - 1] = Child("lock", levels[i].transform);
                cards.unlockTexts[i - 1] = Add<Text>("unlockNextLevel", locks[i - 1].transform);
                lockAnimations[i - 1] = locks[i - 1].AddComponent<Animation>();
                animators[i - 1] = levels[i].AddComponent<Animator>();
            }
        }
        script.levels = levels;
        script.starsInfoCards = starsInfo;
        script.nextStarInfoCards = nextStarInfo;
        script.playButtons = play;
        script.locks = locks;
        script.pointsToNextStarText = cards.pointsTexts;
        script.unlockNextLevelText = cards.unlockTexts;
        script.numberOfStars = numberOfStars;
        script.imageAnimator = animators;
        script.lockAnimation = lockAnimations;
        script.scrollTransform = (RectTransform)Child("scroll", levelMenu.transform).transform;
        // `Fill` comes after the dynamic assignments, so it only adds the fields still null.
        Fill(world, world.transform);
        return cards;
    }
}
