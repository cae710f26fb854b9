/*
 * Runs the menu scene. On load it counts the launch, starts the banner and picks the first visible
 * menu: the logo on the first entry, otherwise the current world's level menu. It then fills every
 * label from LanguageManager and swaps fonts when the saved language is "_th". Each frame it
 * refreshes the coin label and maps Escape to a back step through the menus. Button handlers move
 * between the world, level, settings, quit and video-for-coins menus through MenuManager. The
 * flags Variables.settingsWorlds and settingsLevels record where settings or the video prompt was
 * opened from, so closing returns there.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

/// <summary>
/// Labels for the settings, language and quit menus, filled in the inspector. SetLanguageInMenu
/// writes every field on each call, so none may be left unassigned.
/// </summary>
[System.Serializable]
public class MenuSettingsTexts
{
    public Text lngEnglish;
    public Text lngFrench;
    public Text lngGerman;
    public Text lngRussian;
    public Text lngItalian;
    public Text lngSpanish;
    public Text lngPortuguese;
    public Text lngTurkish;
    public Text lngPolish;
    public Text lngSerbian;
    public Text lngGreek;
    public Text lngDutch;
    public Text lngDanish;
    public Text lngNorwegian;
    public Text lngFinnish;
    public Text lngSwedish;
    public Text lngChinese;
    public Text lngJapanese;
    public Text lngKorean;
    public Text lngIndonesian;
    public Text lngThai;
    public Text lngMalay;
    public Text lngVietnamese;
    public Text selectYourLanguage;
    public Text settings;
    public Text languageBtn;
    public Text quitGame;
    public Text quitYes;
    public Text quitNo;
}

/// <summary>
/// Root objects of the menus in this scene. QuitGame checks their active state in a fixed order to
/// decide what Escape does, and the handlers switch between them through MenuManager.
/// </summary>
[System.Serializable]
public class MenusInMenuScene
{
    public GameObject logo;
    public GameObject worldMenu;
    public GameObject settings;
    public GameObject language;
    public GameObject levelMenu_1;
    public GameObject levelMenu_2;
    public GameObject settingsSubMenu;
    public GameObject quitMenu;
    public GameObject videoForCoinsMenu;

}

/// <summary>
/// Animation event components on the logo and cross-promotion panels. LogoHolderStartBtn calls
/// their close methods when Start is pressed.
/// </summary>
[System.Serializable]
public class StartBtnElements
{
    public LogoAnimationAnimEvent logoEvent;
    public CrossPromotionAnimEvent crossEvent;
}

/// <summary>
/// Labels of the video-for-coins prompt. Its yes/no labels reuse the quit menu strings rather than
/// strings of their own.
/// </summary>
[System.Serializable]
public class VideoForCoinsElements
{
    public Text videoTitle;
    public Text videoYes;
    public Text videoNo;
}

public class GameControllerMenu : MonoBehaviour
{
    public Logo logoTexts;
    public WorldsTexts worldsTexts;
    public LevelsTexts levelsTexts;
    public MenuSettingsTexts menuSettingsTexts;
    public MenusInMenuScene menus;
    public StartBtnElements startElements;
    public VideoForCoinsElements videoElements;
    public GameControllerWorlds gameControllerWorlds;
    public GameControllerMainMenu gameControllerMainMenu;
    public GameControllerMainMenu2 gameControllerMainMenu2;

    public MenuManager menuManagerScript;
    public SettingsCoinsSubMenu settingsCoinsScript;

    public Text coins;

    /// <summary>
    /// Paired by index with thaiFonts. ChangeFontForThai maps normalFonts[k] to thaiFonts[k] and
    /// back for k from 0 to 2.
    /// </summary>
    public Font[] normalFonts;
    public Font[] thaiFonts;
    /// <summary>
    /// True while labels use thaiFonts. It lets ChangeFontForThai tell a first switch from a
    /// repeat, and a switch back from a call that needs no change.
    /// </summary>
    public bool usingThaiFont;

    void Awake()
    {
        // The launch counter is stored at once. The PlayerPrefs.Save in SetLanguageInMenu, reached
        // from Start, writes it to disk along with the other changed keys.
        GeneralSettings.numberOfStarts++;
        PlayerPrefs.SetInt("numberOfStarts", GeneralSettings.numberOfStarts);

        Input.multiTouchEnabled = false;

        BannerAndInterstital.Instance.ShowBanner();

        // The AdManager is looked up by object name, so the scene must contain an object named
        // AdManager that carries that component.
        if (GeneralSettings.bannerShown)
        {
            GameObject.Find("AdManager").GetComponent<AdManager>().BannerLoadedMessageFromAndroid("true");
        }

        // For these three language codes the logo title is scaled to 80 percent. Every other code
        // keeps whatever scale the object already has.
        switch (LanguageManager.choosenLanguage)
        {
            case "_fra":
                logoTexts.gameText.gameObject.transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);
                break;

            case "_srb":
                logoTexts.gameText.gameObject.transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);
                break;

            case "_pol":
                logoTexts.gameText.gameObject.transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);
                break;
        }

         // The first entry in a session shows the logo and clears the flag. Any later entry into
         // this scene skips the logo and opens the level menu of the stored world.
         if (Variables.firstRun)
        {
            Variables.firstRun = false;
            
            if (!menus.logo.activeSelf)
            {
                menus.logo.SetActive(true);
            }
            menuManagerScript.CurrentMenu = menus.logo.GetComponent<Menu>();
        }
        else
        {
            if (menus.logo.activeSelf)
            {
                menus.logo.SetActive(false);
            }

            // Only worlds 0 and 1 have level menus. For any other currentWorld, CurrentMenu is
            // left unset and the settings sub menu is not enabled here.
            if (GeneralSettings.currentWorld == 0)
            {
                if (!menus.levelMenu_1.activeSelf)
                {
                    menus.levelMenu_1.SetActive(true);
                }
                menuManagerScript.CurrentMenu = menus.levelMenu_1.GetComponent<Menu>();
                menuManagerScript.EnableObject(menus.settingsSubMenu);
            }
            else if (GeneralSettings.currentWorld == 1)
            {
                if (!menus.levelMenu_2.activeSelf)
                {
                    menus.levelMenu_2.SetActive(true);
                }
                menuManagerScript.CurrentMenu = menus.levelMenu_2.GetComponent<Menu>();
                menuManagerScript.EnableObject(menus.settingsSubMenu);
            }
        }

        // The label is set here as well as in Update, so it is filled before the first frame.
        coins.text = GeneralSettings.coins.ToString();
    }

    void Start()
    {
        SoundManager.Instance.BackgroundMenuMusicPlay();
        SoundManager.Instance.BackgroundMusicStop();
        // Passing the stored language re-saves it and fills every label once the scene is up,
        // including the Thai font check at the end.
        SetLanguageInMenu(LanguageManager.choosenLanguage);
    }

    public void SetLanguageInMenu(string choosenLanguage)
    {
        // The code is saved and flushed at once. ChangeFontForThai reads the language back from
        // PlayerPrefs rather than from this parameter, so this save must come first.
        LanguageManager.choosenLanguage = choosenLanguage;
        PlayerPrefs.SetString("choosenLanguage", LanguageManager.choosenLanguage);
        PlayerPrefs.Save();
        // The reload happens before any LanguageManager string below is read, so the labels take
        // values from the newly chosen language.
        LanguageManager.RefreshJSON();

        logoTexts.hiddenObjectText.text = LanguageManager.hiddenObject;
        logoTexts.gameText.text = LanguageManager.HALLOWEEN;
        logoTexts.startButton.text = LanguageManager.startButton;
        logoTexts.freeSimilarGames.text = LanguageManager.freeSimilarGames;

        // Every lock label and play button gets the same string. An empty array just skips its
        // loop.
        for (int i = 0; i < worldsTexts.lockTexts.Length; i++)
        {
            worldsTexts.lockTexts[i].text = LanguageManager.unlockNextWorld;
        }
        for (int j = 0; j < worldsTexts.playButtons.Length; j++)
        {
            worldsTexts.playButtons[j].text = LanguageManager.playBtn;
        }


        for (int i = 0; i < levelsTexts.lockTexts.Length; i++)
        {
            levelsTexts.lockTexts[i].text = LanguageManager.unlockNextLevel;
        }
        for (int j = 0; j < levelsTexts.pointsToNextStars.Length; j++)
        {
            levelsTexts.pointsToNextStars[j].text = LanguageManager.pointsToNextStar;
        }
        for (int j = 0; j < levelsTexts.playButtons.Length; j++)
        {
            levelsTexts.playButtons[j].text = LanguageManager.playBtn;
        }

        menuSettingsTexts.lngEnglish.text = LanguageManager.lngEnglish;
        menuSettingsTexts.lngFrench.text = LanguageManager.lngFrench;
        menuSettingsTexts.lngGerman.text = LanguageManager.lngGerman;
        menuSettingsTexts.lngRussian.text = LanguageManager.lngRussian;
        menuSettingsTexts.lngItalian.text = LanguageManager.lngItalian;
        menuSettingsTexts.lngSpanish.text = LanguageManager.lngSpanish;
        menuSettingsTexts.lngPortuguese.text = LanguageManager.lngPortuguese;
        menuSettingsTexts.lngTurkish.text = LanguageManager.lngTurkish;
        menuSettingsTexts.lngPolish.text = LanguageManager.lngPolish;
        menuSettingsTexts.lngSerbian.text = LanguageManager.lngSerbian;
        menuSettingsTexts.lngGreek.text = LanguageManager.lngGreek;
        menuSettingsTexts.lngDutch.text = LanguageManager.lngDutch;
        menuSettingsTexts.lngDanish.text = LanguageManager.lngDanish;
        menuSettingsTexts.lngNorwegian.text = LanguageManager.lngNorwegian;
        menuSettingsTexts.lngFinnish.text = LanguageManager.lngFinnish;
        menuSettingsTexts.lngSwedish.text = LanguageManager.lngSwedish;
        menuSettingsTexts.lngChinese.text = LanguageManager.lngChinese;
        menuSettingsTexts.lngJapanese.text = LanguageManager.lngJapanese;
        menuSettingsTexts.lngKorean.text = LanguageManager.lngKorean;
        menuSettingsTexts.lngIndonesian.text = LanguageManager.lngIndonesian;
        menuSettingsTexts.lngThai.text = LanguageManager.lngThai;
        menuSettingsTexts.lngMalay.text = LanguageManager.lngMalay;
        menuSettingsTexts.lngVietnamese.text = LanguageManager.lngVietnamese;
        menuSettingsTexts.selectYourLanguage.text = LanguageManager.selectYourLanguage;
        menuSettingsTexts.settings.text = LanguageManager.settings;
        menuSettingsTexts.languageBtn.text = LanguageManager.languageBtn;
        menuSettingsTexts.quitGame.text = LanguageManager.quitGame;
        menuSettingsTexts.quitYes.text = LanguageManager.quitYes;
        menuSettingsTexts.quitNo.text = LanguageManager.quitNo;

        videoElements.videoTitle.text = LanguageManager.videoTitle;
        videoElements.videoYes.text = LanguageManager.quitYes;
        videoElements.videoNo.text = LanguageManager.quitNo;

        // Both level menus then recompute their own points and unlock labels after the shared
        // strings above are written.
        gameControllerMainMenu.SetPointsToNextStars();
        gameControllerMainMenu.SetUnlockNextLevelText();
        
        gameControllerMainMenu2.SetPointsToNextStars();
        gameControllerMainMenu2.SetUnlockNextLevelText();

        // This runs last so the font swap and ThaiFontAdjuster act on the text written above.
        ChangeFontForThai();        
    }
    
    /// <summary>
    /// Swaps fonts by matching index: normalFonts[k] with thaiFonts[k] for k 0 to 2, so both arrays
    /// need at least three entries. usingThaiFont keeps a repeated call from switching twice.
    /// </summary>
    public void ChangeFontForThai()
    {
        // The value read here is the one SetLanguageInMenu has just saved, so the saved value and
        // the chosen language agree.
        if (PlayerPrefs.GetString("choosenLanguage") == "_th")
        {
            if (usingThaiFont == false)
            {
                usingThaiFont = true;

                // FindObjectsOfTypeAll also returns Text components on inactive objects, so labels
                // in hidden menus switch fonts too.
                Text[] affectedText = Resources.FindObjectsOfTypeAll<Text>();

                for (int i = 0; i < affectedText.Length; i++)
                {
                        if (affectedText[i].font == normalFonts[0])
                        {
                            affectedText[i].font = thaiFonts[0];
                        }
                        else if (affectedText[i].font == normalFonts[1])
                        {
                            affectedText[i].font = thaiFonts[1];
                        }
                        else if (affectedText[i].font == normalFonts[2])
                        {
                            affectedText[i].font = thaiFonts[2];
                        }
                        else
                        {
                            affectedText[i].font = thaiFonts[0];
                        }

                        // Each label's text goes through ThaiFontAdjuster once, on the switch. The
                        // switch back below changes fonts only; the text was already rewritten by
                        // SetLanguageInMenu.
                        affectedText[i].text = ThaiFontAdjuster.Adjust(affectedText[i].text);
                }
            }
            else
            {
                // Thai picked again: the fonts stay, the labels just written are adjusted.
                HelperClass.AdjustThaiLanguageForAllTextComponents();
            }
        }
        // The two language checks exclude each other, so at most one branch changes fonts per
        // call. A non-Thai language with usingThaiFont already false does nothing.
        if (PlayerPrefs.GetString("choosenLanguage") != "_th")
        {
            if (usingThaiFont == true)
            {
                usingThaiFont = false;
                Text[] affectedText = Resources.FindObjectsOfTypeAll<Text>();

                for (int i = 0; i < affectedText.Length; i++)
                {
                        if (affectedText[i].font == thaiFonts[0])
                        {
                            affectedText[i].font = normalFonts[0];
                        }
                        else if (affectedText[i].font == thaiFonts[1])
                        {
                            affectedText[i].font = normalFonts[1];
                        }
                        else if (affectedText[i].font == thaiFonts[2])
                        {
                            affectedText[i].font = normalFonts[2];
                        }
                        else
                        {
                            affectedText[i].font = normalFonts[0];
                        }
                }
            }
        }
    }

    void Update()
    {

        // The coin count is polled every frame, so a change made anywhere to GeneralSettings.coins
        // shows up without an event.
        coins.text = GeneralSettings.coins.ToString();
        QuitGame();
    }

    void QuitGame()
    {
        // Only the first active menu in this order handles the key. The world menu opens the quit
        // prompt, and a level menu goes back to worlds. Language returns to settings, and settings
        // returns to where it was opened. The quit prompt closes, and the video prompt acts as No.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            if (menus.worldMenu.activeSelf)
            {
                menuManagerScript.ShowMenu(menus.quitMenu);
                menuManagerScript.DisableObject(menus.settingsSubMenu);
            }
            else if (menus.levelMenu_1.activeSelf || menus.levelMenu_2.activeSelf)
            {
                menuManagerScript.ShowMenu(menus.worldMenu);
                settingsCoinsScript.RemoveBackButton();
            }
            else if (menus.language.activeSelf)
            {
                menuManagerScript.ShowMenu(menus.settings);
            }
            else if (menus.settings.activeSelf)
            {
                // If neither origin flag is set, Escape on the settings menu does nothing.
                if (Variables.settingsWorlds)
                {
                    menuManagerScript.ShowMenu(menus.worldMenu);
                    menuManagerScript.EnableObject(menus.settingsSubMenu);
                }
                else if (Variables.settingsLevels)
                {
                    ShowMainMenu();
                }
            }
            else if (menus.quitMenu.activeSelf)
            {
                menuManagerScript.ShowMenu(menus.worldMenu);
                menuManagerScript.EnableObject(menus.settingsSubMenu);
            }
            else if (menus.videoForCoinsMenu.activeSelf)
            {
                VideoForCoinsNo();
            }
        }
    }

    public void QuitGameButton(int yesNo)
    {
        // 0 means yes and starts the exit coroutine. Any other value clears the exit flag and
        // returns to the world menu. The click sound plays in both cases.
        if (yesNo == 0)
        {
            Debug.LogError("Before coroutine");
            StartCoroutine(QuitGameButtonYes());
            Debug.LogError("After coroutine");
        }
        else
        {
            BannerAndInterstital.Instance.exitButtonClickedYes = false;
            menuManagerScript.ShowMenu(menus.worldMenu);
            menuManagerScript.EnableObject(menus.settingsSubMenu);
        }
        SoundManager.Instance.SoundClickPlay();
    }

    IEnumerator QuitGameButtonYes()
    {
        Debug.LogError("Starting AdsOnExit");
        BannerAndInterstital.Instance.exitButtonClickedYes = true;
        // canExitApp is cleared before AdsOnExit, so the loop below waits until it is set true
        // again after that call.
        BannerAndInterstital.Instance.canExitApp = false;
        BannerAndInterstital.Instance.AdsOnExit();
        Debug.LogError("BEFORE while, canExitApp: " + BannerAndInterstital.Instance.canExitApp);
        // The flag is polled once a second. Application.Quit is reached only after canExitApp
        // becomes true; while it stays false, the app stays open.
        while (BannerAndInterstital.Instance.canExitApp == false)
        {           
            Debug.LogError("Waiting for canExitApp... " + BannerAndInterstital.Instance.canExitApp);
            yield return new WaitForSeconds(1.0f);
            Debug.LogError("Waiting for canExitApp... +0.5" + BannerAndInterstital.Instance.canExitApp); 
        }
        Debug.LogError("AFTER while");
        Application.Quit();
    }

    public void LogoHolderStartBtn()
    {     
        // The interstitial is requested only when numberOfStarts, incremented in Awake, is at
        // least 2.
        if (GeneralSettings.numberOfStarts >= 2)
        {
            BannerAndInterstital.Instance.ShowInterstitialChartboostAdMob();
        }
        menuManagerScript.ShowMenu(menus.worldMenu);
        menuManagerScript.EnableObject(menus.settingsSubMenu);

        startElements.logoEvent.CloseLogoMenu();
        startElements.crossEvent.CloseCrossMenu();
        // The logo stays active for 0.45 s after the close calls above, then DisableLogoHolder
        // turns it off through MenuManager.
        StartCoroutine(DisableLogoHolder(menus.logo, 0.45f));
        SoundManager.Instance.SoundClickPlay();
    }

    IEnumerator DisableLogoHolder(GameObject logo, float delay)
    {
        yield return new WaitForSeconds(delay);
        menuManagerScript.DisableObject(logo);
    }

    public void ShowMainMenu()
    {
        // Opens the level menu of currentWorld and hides the other one. For any other world value,
        // only the settings sub menu is enabled.
        if (GeneralSettings.currentWorld == 0)
        {
            menuManagerScript.ShowMenu(menus.levelMenu_1);
            menuManagerScript.DisableObject(menus.levelMenu_2);
        }
        else if (GeneralSettings.currentWorld == 1)
        {
            menuManagerScript.ShowMenu(menus.levelMenu_2);
            menuManagerScript.DisableObject(menus.levelMenu_1);
        }
        menuManagerScript.EnableObject(menus.settingsSubMenu);       
    }

    public void SettingsFromWorldsOrLevels()
    {
        // Records where settings was opened from, so Escape in QuitGame can return there. If
        // neither menu is active in the hierarchy, the flags keep their previous values.
        if (menus.worldMenu.activeInHierarchy)
        {
            Variables.settingsWorlds = true;
            Variables.settingsLevels = false;
        }
        else if (menus.levelMenu_1.activeInHierarchy || menus.levelMenu_2.activeInHierarchy)
        {
            Variables.settingsWorlds = false;
            Variables.settingsLevels = true;
        }

        menuManagerScript.ShowMenu(menus.settings);
        menuManagerScript.DisableObject(menus.settingsSubMenu);
        SoundManager.Instance.SoundClickPlay();
    }

    public void LoadWorld(int currentWorld)
    {
        SoundManager.Instance.SoundClickPlay();
        // The back button is added before the switch. The world is saved and flushed at once, so
        // the choice persists in PlayerPrefs.
        menus.settingsSubMenu.GetComponent<SettingsCoinsSubMenu>().AddBackButton();
        GeneralSettings.currentWorld = currentWorld;
        PlayerPrefs.SetInt("world", GeneralSettings.currentWorld);
        PlayerPrefs.Save();

        ShowMainMenu();        
    }

    public void VideoForCoinsBtn()
    {
        // This uses the same origin bookkeeping as SettingsFromWorldsOrLevels. VideoForCoinsYes
        // and VideoForCoinsNo read these flags to decide where to return.
        if (menus.worldMenu.activeInHierarchy)
        {
            Variables.settingsWorlds = true;
            Variables.settingsLevels = false;
        }
        else if (menus.levelMenu_1.activeInHierarchy || menus.levelMenu_2.activeInHierarchy)
        {
            Variables.settingsWorlds = false;
            Variables.settingsLevels = true;
        }
        menuManagerScript.ShowMenu(menus.videoForCoinsMenu);
        menuManagerScript.DisableObject(menus.settingsSubMenu);
        SoundManager.Instance.SoundClickPlay();
    }

    public void VideoForCoinsYes()
    {
        // The video is requested and the menu switches back in the same call. This method does not
        // wait for the video to finish.
        BannerAndInterstital.Instance.WatcUnityAdsVideoForCoins();
        if (Variables.settingsWorlds)
        {
            menuManagerScript.ShowMenu(menus.worldMenu);
            menuManagerScript.EnableObject(menus.settingsSubMenu);
        }
        else if (Variables.settingsLevels)
        {
            ShowMainMenu();
        }
        SoundManager.Instance.SoundClickPlay();
    }

    public void VideoForCoinsNo()
    {
        // Also reached from Escape while the video prompt is open, so it must not depend on a
        // button press.
        if (Variables.settingsWorlds)
        {
            menuManagerScript.ShowMenu(menus.worldMenu);
            menuManagerScript.EnableObject(menus.settingsSubMenu);
        }
        else if (Variables.settingsLevels)
        {
            ShowMainMenu();
        }
        SoundManager.Instance.SoundClickPlay();
    }

    public void ClickOnClockInMenuSound()
    {
        // A clip that is playing is stopped first, so a tap during playback calls
        // SoundClickOnClockInMenu from a stopped state.
        if (SoundManager.Instance.soundClickOnClockInMenu.isPlaying)
        {
            SoundManager.Instance.soundClickOnClockInMenu.Stop();
            SoundManager.Instance.SoundClickOnClockInMenu();
        }
        else
        {
            SoundManager.Instance.SoundClickOnClockInMenu();
        }

    }

  
}
