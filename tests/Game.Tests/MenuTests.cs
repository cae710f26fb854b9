/*
 * Checks the menu scene from the logo screen onward: the world map and its star totals, world
 * unlocking, level cards, language choice, the back key, quitting, coin videos, banner scaling and
 * the menu clock sound. Tests drive the menu with typed clicks and keys through Run.Type. They
 * preset progress in PlayerPrefs and Restart so that the settings reload it. They read results
 * from the printed panel dump, from GameObjects and from static settings.
 */
using UnityEngine;
using Xunit;

public class MenuTests
{
    [Fact]
    public void StartShowsTheLogoThenTheWorldMapAndAnInterstitialFromTheSecondStartOn()
    {
        using (Run run = new Run())
        {
            // Fresh data opens on the logo panel with English labels.
            string logo = run.Type("show");
            Assert.Contains("panels: logo", logo);
            Assert.Contains("logo/gameText: Halloween", logo);
            Assert.Contains("logo/startButton: Start", logo);
            Assert.Contains("logo/freeSimilarGames: Free similar games", logo);

            string worlds = run.Type("click GameControllerMenu.LogoHolderStartBtn", "wait 1", "show");
            // The first start shows no interstitial; after a Restart on the same data, the second
            // start does.
            Assert.DoesNotContain("interstitial", worlds);
            Assert.Contains("panels: worldMenu", worlds);
            // Star totals are out of 45 for world one and out of 50 for world two.
            Assert.Contains("worldOneStars: 0/45", worlds);
            Assert.Contains("worldTwoStars: 0/50", worlds);
            run.Type("quit");

            run.Restart();
            Assert.Contains("interstitial", run.Type("click GameControllerMenu.LogoHolderStartBtn"));
        }
    }

    [Fact]
    public void WorldTwoOpensAtThirtyFiveStarsInWorldOne()
    {
        using (Run run = new Run())
        {
            run.Type("click GameControllerMenu.LogoHolderStartBtn", "wait 3");
            // The lock of world two shows while world one has too few stars.
            Assert.True(GameObject.Find("world_2").transform.Find("lockInfo").gameObject.activeSelf);
            Assert.Contains("panels: levelMenu_1", run.Type("click GameControllerMenu.LoadWorld 0", "show"));
            // Seven levels are unlocked; six get fifth-star points and level four's time attack
            // only fourth-star points, so world one holds 6 × 5 + 4 = 34 stars.
            PlayerPrefs.SetInt("numberOfUnlockedLevelInWorldOne", 7);
            PlayerPrefs.SetInt("pointsInLevelOne", GeneralSettings.pointsForFifthStarInLevel[0]);
            PlayerPrefs.SetInt("pointsInLevelTwo", GeneralSettings.pointsForFifthStarInLevel[1]);
            PlayerPrefs.SetInt("pointsInLevelTwoTA", GeneralSettings.pointsForFifthStarInLevel[2]);
            PlayerPrefs.SetInt("pointsInLevelThree", GeneralSettings.pointsForFifthStarInLevel[3]);
            PlayerPrefs.SetInt("pointsInLevelThreeTA", GeneralSettings.pointsForFifthStarInLevel[4]);
            PlayerPrefs.SetInt("pointsInLevelFour", GeneralSettings.pointsForFifthStarInLevel[5]);
            PlayerPrefs.SetInt("pointsInLevelFourTA", GeneralSettings.pointsForFourthStarInLevel[6]);
            run.Type("quit");

            run.Restart();
            string shown = run.Type("click GameControllerMenu.LogoHolderStartBtn", "wait 3", "show");
            // At 34 stars the lock remains.
            Assert.Contains("worldOneStars: 34/45", shown);
            Assert.True(GameObject.Find("world_2").transform.Find("lockInfo").gameObject.activeSelf);
            // Raising the last level to five stars makes 35, which removes the lock, shows the
            // play button and saves worldTwoUnlocked.
            PlayerPrefs.SetInt("pointsInLevelFourTA", GeneralSettings.pointsForFifthStarInLevel[6]);
            run.Type("quit");

            run.Restart();
            shown = run.Type("click GameControllerMenu.LogoHolderStartBtn", "wait 3", "show");
            Assert.Contains("worldOneStars: 35/45", shown);
            Assert.False(GameObject.Find("world_2").transform.Find("lockInfo").gameObject.activeSelf);
            Assert.True(GameObject.Find("world_2").transform.Find("playButton").gameObject.activeSelf);
            Assert.Equal(1, PlayerPrefs.GetInt("worldTwoUnlocked"));
        }
    }

    [Fact]
    public void LevelCardsShowPointsAndStarsUnlockAtThreeStarsAndLoadTheirLevel()
    {
        using (Run run = new Run())
        {
            // Level one gets 5,000 points past its third star, and level six exactly its
            // second-star points.
            PlayerPrefs.SetInt("pointsInLevelOne", GeneralSettings.pointsForThirdStarInLevel[0] + 5000);
            PlayerPrefs.SetInt("pointsInLevelSix", GeneralSettings.world2PointsForSecondStarInLevel[0]);
            run.Type("quit");
            run.Restart();

            string cards = run.Type("click GameControllerMenu.LogoHolderStartBtn", "click GameControllerMenu.LoadWorld 0", "wait 3", "show");
            Assert.Contains("card_1/starsInfo/numberOfStars: 3/5", cards);
            // With three stars, the card shows the points still needed for the next star, with
            // thousands separators.
            Assert.Contains("card_1/nextStarInfo/pointsToNextStar: Points to next star: 145,000", cards);
            Assert.Contains("card_2/starsInfo/numberOfStars: 0/5", cards);
            // Card 3 asks for three stars, while card 4 stays plainly locked.
            Assert.Contains("card_3/lock/unlockNextLevel: Get 3 stars to unlock", cards);
            Assert.Contains("card_4/lock/unlockNextLevel: Locked", cards);
            // The orb fills 0.2 per star, so three stars give 0.6; bigStar_3 is shown and
            // bigStar_4 is not.
            Assert.Equal(0.6f, GameObject.Find("card_1").transform.Find("starsInfo/orb").GetComponent<UnityEngine.UI.Image>().fillAmount);
            Assert.True(GameObject.Find("card_1").transform.Find("starsInfo/bigStar_3").gameObject.activeSelf);
            Assert.False(GameObject.Find("card_1").transform.Find("starsInfo/bigStar_4").gameObject.activeSelf);
            // The run itself saves level two as unlocked and raises the world-one unlocked count
            // to 2.
            Assert.Equal(1, PlayerPrefs.GetInt("levelTwoUnlocked"));
            Assert.Equal(2, PlayerPrefs.GetInt("numberOfUnlockedLevelInWorldOne"));

            // Escape returns to the world map, and world two's cards load from there.
            cards = run.Type("key Escape", "click GameControllerMenu.LoadWorld 1", "wait 3", "show");
            Assert.Contains("levelMenu_2/card_1/starsInfo/numberOfStars: 2/5", cards);
            Assert.Contains("levelMenu_2/card_2/lock/unlockNextLevel: Get 1 stars to unlock", cards);

            // Level 8 is registered with an empty setup so that its load can be checked by scene
            // name; card 5 of world two leads there and is kept in world2CurrentLevel.
            Engine.RegisterScene("Level 8", () => { });
            run.Type("click GameControllerMainMenu2.LoadLevelWorldTwo 5");
            Assert.Equal("Level 8", Engine.CurrentScene);
            Assert.Equal(5, GeneralSettings.world2CurrentLevel);
        }
    }

    [Fact]
    public void LanguageChosenInSettingsRelabelsTheMenuAndIsTheNextStartsLanguage()
    {
        using (Run run = new Run())
        {
            run.Type("click GameControllerMenu.LogoHolderStartBtn", "click GameControllerMenu.SettingsFromWorldsOrLevels");
            // The French labels come from the French language file.
            string french = run.Type("click GameControllerMenu.SetLanguageInMenu _fra", "show");
            Assert.Contains("settings/settings: Paramètres", french);
            Assert.Contains("settings/languageBtn: Langue", french);
            // Switching to English and straight back to French must still relabel the menu.
            Assert.Contains("Paramètres", run.Type("click GameControllerMenu.SetLanguageInMenu _eng", "click GameControllerMenu.SetLanguageInMenu _fra", "show"));
            Assert.Contains("settings/settings: Settings", run.Type("click GameControllerMenu.SetLanguageInMenu _eng", "show"));
            run.Type("click GameControllerMenu.SetLanguageInMenu _fra", "quit");

            run.Restart();
            // The next start begins in French, and the game title is scaled to 0.8.
            Assert.Contains("logo/startButton: Commencer", run.Type("show"));
            Assert.Equal(new Vector3(0.8f, 0.8f, 0.8f), GameObject.Find("gameText").transform.localScale);
        }
    }

    [Fact]
    public void BackKeyGoesOneStepUpFromEachPanel()
    {
        using (Run run = new Run())
        {
            run.Type("click GameControllerMenu.LogoHolderStartBtn", "click GameControllerMenu.LoadWorld 0");
            // Escape goes from a level menu to the world map, from the map to the quit dialog, and
            // from the quit dialog back to the map.
            Assert.Contains("panels: worldMenu", run.Type("key Escape", "show"));
            Assert.Contains("panels: quitMenu", run.Type("key Escape", "show"));
            Assert.Contains("panels: worldMenu", run.Type("key Escape", "show"));
            // From the language panel Escape leads to settings, and from there to the world map
            // where settings were opened.
            run.Type("click GameControllerMenu.SettingsFromWorldsOrLevels", "click MenuManager.ShowMenu language");
            Assert.Contains("panels: settings", run.Type("key Escape", "show"));
            Assert.Contains("panels: worldMenu", run.Type("key Escape", "show"));
            // Settings opened from a level menu return to it, and so does the coins video dialog.
            run.Type("click GameControllerMenu.LoadWorld 0", "click GameControllerMenu.SettingsFromWorldsOrLevels");
            Assert.Contains("panels: levelMenu_1", run.Type("key Escape", "show"));
            run.Type("click GameControllerMenu.VideoForCoinsBtn");
            Assert.Contains("panels: levelMenu_1", run.Type("key Escape", "show"));
        }
    }

    [Fact]
    public void QuitEndsThePlayerAfterTheExitAdOrReturnsToTheWorldMap()
    {
        using (Run run = new Run())
        {
            run.Type("click GameControllerMenu.LogoHolderStartBtn", "key Escape");
            // Answer 1 cancels and returns to the map without quitting; answer 0 prints the exit
            // ad and asks the engine to quit.
            Assert.Contains("panels: worldMenu", run.Type("click GameControllerMenu.QuitGameButton 1", "show"));
            Assert.False(Engine.QuitRequested);
            Assert.Contains("exit ad", run.Type("key Escape", "click GameControllerMenu.QuitGameButton 0"));
            Assert.True(Engine.QuitRequested);
        }
    }

    [Fact]
    public void VideoForCoinsAddsTheRewardOrReturnsWithout()
    {
        using (Run run = new Run())
        {
            run.Type("click GameControllerMenu.LogoHolderStartBtn", "click GameControllerMenu.VideoForCoinsBtn");
            // Declining keeps the starting 50 coins; accepting raises them to 100, shown in the
            // settings sub-menu and saved.
            Assert.Contains("panels: worldMenu", run.Type("click GameControllerMenu.VideoForCoinsNo", "show"));
            Assert.Equal(50, GeneralSettings.coins);
            string shown = run.Type("click GameControllerMenu.VideoForCoinsBtn", "click GameControllerMenu.VideoForCoinsYes", "show");
            Assert.Contains("panels: worldMenu", shown);
            Assert.Contains("settingsSubMenu/coins: 100", shown);
            Assert.Equal(100, PlayerPrefs.GetInt("coins"));
        }
    }

    [Fact]
    public void BannerShrinksTheMenusOnEveryMenuLoad()
    {
        using (Run run = new Run())
        {
            // On a fresh start the banner is flagged as shown and the logo is scaled to 0.8; a
            // direct reload of Menu scales the level menu too and places rectLevel_1 at (0, −65).
            Assert.True(GeneralSettings.bannerShown);
            Assert.Equal(new Vector3(0.8f, 0.8f, 0.8f), GameObject.Find("logo").transform.localScale);
            Engine.LoadSceneNow("Menu");
            Assert.Equal(new Vector3(0.8f, 0.8f, 0.8f), GameObject.Find("levelMenu_1").transform.localScale);
            Assert.Equal(new Vector2(0, -65f), GameObject.Find("AdManager").GetComponent<AdManager>().rectLevel_1.anchoredPosition);
        }
    }

    [Fact]
    public void ClockInTheMenuPlaysItsSound()
    {
        using (Run run = new Run())
        {
            // A second click while the sound plays must leave it playing.
            run.Type("click GameControllerMenu.ClickOnClockInMenuSound");
            Assert.True(SoundManager.Instance.soundClickOnClockInMenu.isPlaying);
            run.Type("click GameControllerMenu.ClickOnClockInMenuSound");
            Assert.True(SoundManager.Instance.soundClickOnClockInMenu.isPlaying);
        }
    }
}
