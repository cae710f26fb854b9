/*
 * Runs one hidden-object round. After a short start delay it turns play on and runs a count-up
 * clock on level 4 or a 30-second countdown on level 5; each live frame it also manages hint
 * timing and a window of quick wrong answers. Found objects go through ChangeObjectInList, which
 * refills one of four list slots from hiddenObjectsDictionary and enables the collider of the next
 * object to find, so RaycastFunct2D can then hit it. AddScore reads the combo flags that FillCombo
 * raises and ComboByTime drains. The static Variables.startGame and Variables.pauseOn flags gate
 * everything: pause, penalty and the coin-video menu clear startGame and stop coroutines, and each
 * resume path sets it again and restarts the level's timer.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Keeps the round's state in instance fields and in static GeneralSettings and Variables. Awake
/// must run before any other method, because it resets the scores, hint timers and menus that the
/// rest of the class reads.
/// </summary>
public class GameControllerLevelEight : MonoBehaviour
{
    /// <summary>
    /// Groups of scene references assigned in the Inspector. Awake already uses items, bingos,
    /// hints, menus, games and menuManager, so these must be set in the scene before it runs.
    /// </summary>
    public ScriptsL8 scripts;
    public ItemsL8 items;
    public CombosL8 combos;
    public GamesL8 games;
    public MenusL8 menus;
    public HintL8 hints;
    public BingoL8 bingos;
    public MenuManager menuManager;

    //play time
    private int playTime;
    /// <summary>
    /// Shared by Playtimer and CountdownTimer as the last clock parts shown. StartGame zeroes them,
    /// but resuming does not; playTime counts whole elapsed seconds for the count-up clock.
    /// </summary>
    private int minutes, seconds;
    /// <summary>
    /// Receives the clock as mm:ss from whichever timer the level runs.
    /// </summary>
    public Text timeText;

    //items in menu
    private GameObject item1, item2, item3, item4;
    private Text item1text, item2text, item3text, item4text;

    /// <summary>
    /// Running score for the round. AddScore adds to it and copies it into
    /// GeneralSettings.world2PointsSum, so the total can also be read there.
    /// </summary>
    [HideInInspector]
    public int pointsSum;
    /// <summary>
    /// Zeroed in Awake and never raised in this class. FillCombo advances the combo only while this
    /// is above zero.
    /// </summary>
    [HideInInspector]
    public int numberOfHiddenObjects;
    /// <summary>
    /// The key picks which scene object's collider EnableCollider turns on, and the value is the
    /// text shown in a list slot. This class never creates the dictionary, so it must be assigned
    /// before ChangeObjectInList runs. Each entry is removed once it is used.
    /// </summary>
    [HideInInspector]
    public Dictionary<string, string> hiddenObjectsDictionary;

    /// <summary>
    /// Seconds StartGame waits before play begins; Awake sets it to 1.25.
    /// </summary>
    [HideInInspector]
    public float startGameTime;

    /// <summary>
    /// Seconds left in the wrong-answer window. Each WrongAnswer sets it to 2 and Update counts it
    /// down, so misses less than 2 seconds apart add to the same streak.
    /// </summary>
    [HideInInspector]
    public float timerForWrongAnswers;
    /// <summary>
    /// True while that window is running; Update counts the timer down only while this is set.
    /// </summary>
    private bool isWrongAnswer;
    /// <summary>
    /// Misses in the current streak. Reaching 5 triggers the penalty pause, and the count drops
    /// back to 0 when the window expires.
    /// </summary>
    [HideInInspector]
    public int numberOfWrongAnswers;

    //CountdownTimer from Level 5
    private int timeInt;
    /// <summary>
    /// Exposes the countdown's remaining seconds. Awake starts it at 30 and CountdownTimer lowers
    /// it by one each second. Nothing here resets it on resume, so a paused countdown continues
    /// from where it stopped.
    /// </summary>
    public int TimeInt
    {
        get { return timeInt; }
        set { timeInt = value; }
    }

    /// <summary>
    /// Parallel font sets: ChangeFontForThai maps index 0, 1 and 2 of one array to the same index
    /// of the other, so both arrays need at least three entries.
    /// </summary>
    public Font[] normalFonts, thaiFonts;
    /// <summary>
    /// Records which font set is applied, so ChangeFontForThai swaps only when the saved language
    /// differs from it.
    /// </summary>
    public bool usingThaiFont;


    private void Awake()
    {
        // Saves the current world-2 level to PlayerPrefs right away, so it is stored as soon as
        // the scene loads.
        PlayerPrefs.SetInt("world2Level", GeneralSettings.world2CurrentLevel);
        PlayerPrefs.Save();

        print("game in level " + GeneralSettings.world2CurrentLevel + ": " + GeneralSettings.world2GameNumberInLevel[GeneralSettings.world2CurrentLevel]);

        startGameTime = 1.25f;

        // Clears the score in both places AddScore writes, so a new round never starts from an
        // earlier total.
        numberOfHiddenObjects = pointsSum = GeneralSettings.world2PointsSum = 0;
        // Empties all four list slots; ChangeObjectInList later finds slots by comparing their
        // text.
        items.item1text.text = items.item2text.text = items.item3text.text = items.item4text.text = string.Empty;


        timerForWrongAnswers = 0f;
        numberOfWrongAnswers = 0;

        bingos.bingoStateHash = Animator.StringToHash("Base Layer.Bingo2Animation");


        // The level-5 countdown always starts at 30 seconds; StartGame shows 00:30 before the
        // first tick.
        timeInt = 30;
        // These are the defaults every hint reset in this class restores: 1.5 seconds of hint
        // display, and 10 seconds of inactivity before the hint button is nudged.
        hints.hintDisableTime = 1.5f;
        hints.hintInactivityTime = 10f;

        // The state hashes are computed once; Hint plays lostCoinsState by this hash.
        hints.lostCoinsState = Animator.StringToHash("Base Layer.LoseCoins");
        hints.buyCoinsState = Animator.StringToHash("Base Layer.BuyHints");

        //SetObjectsParent - pause, highscore and penalty menu
        menuManager.disabledObjects = new GameObject[5];
        // Registers the five menus with the menu manager, then runs DisableObject on each one
        // before the start delay begins.
        menuManager.disabledObjects[0] = menus.pauseMenu;
        menuManager.disabledObjects[1] = menus.highScoreMenu;
        menuManager.disabledObjects[2] = menus.penaltyPauseMenu;
        menuManager.disabledObjects[3] = menus.gamePlayMenu;
        menuManager.disabledObjects[4] = menus.videoForCoinsMenu;

        menuManager.DisableObject(menus.pauseMenu);
        menuManager.DisableObject(menus.highScoreMenu);
        menuManager.DisableObject(menus.penaltyPauseMenu);
        menuManager.DisableObject(menus.gamePlayMenu);
        menuManager.DisableObject(menus.videoForCoinsMenu);

        // Makes sure the playfield object is active, since several paths below deactivate it.
        if (!games.game1.activeSelf)
            games.game1.SetActive(true);


        // Enables the hint button only when the player can afford a hint. It never disables the
        // button, so when coins are short the button keeps its scene state.
        CheckCoinsForHint();
        SoundManager.Instance.BackgroundMenuMusicStop();
        SoundManager.Instance.BackgroundMusicPlay();
        // Play begins in StartGame once startGameTime seconds have passed.
        StartCoroutine(StartGame(startGameTime));
        ChangeFontForThai();
    }

    /// <summary>
    /// Swaps every Text component between the normal and Thai font sets to match the language saved
    /// under choosenLanguage, where "_th" selects the Thai set.
    /// </summary>
    public void ChangeFontForThai()
    {
        if (PlayerPrefs.GetString("choosenLanguage") == "_th")
            if (!usingThaiFont)
            {
                //do the thai font change
                usingThaiFont = true;

                // FindObjectsOfTypeAll also returns inactive objects, so texts in hidden menus are
                // switched as well.
                Text[] texts = Resources.FindObjectsOfTypeAll<Text>();

                for (int i = 0; i < texts.Length; i++)
                {
                    // A text whose font is none of the three known ones falls back to index 0, so
                    // after the swap every text uses the Thai set.
                    if (texts[i].font == normalFonts[0])
                    {
                        texts[i].font = thaiFonts[0];
                    }
                    else if (texts[i].font == normalFonts[1])
                    {
                        texts[i].font = thaiFonts[1];
                    }
                    else if (texts[i].font == normalFonts[2])
                    {
                        texts[i].font = thaiFonts[2];
                    }
                    else
                    {
                        texts[i].font = thaiFonts[0];
                    }

                    // Only the switch to Thai rewrites the text content, through ThaiFontAdjuster.
                    // Switching back changes the fonts but leaves the adjusted text as it is.
                    texts[i].text = ThaiFontAdjuster.Adjust(texts[i].text);
                }

            }


        // The reverse swap, guarded the same way: it runs only when a language other than "_th" is
        // saved and Thai fonts are still marked as in use.
        if (PlayerPrefs.GetString("choosenLanguage") != "_th")
            if (usingThaiFont)
            {
                //do the normal font change
                usingThaiFont = false;

                Text[] textsNormal = Resources.FindObjectsOfTypeAll<Text>();

                for (int i = 0; i < textsNormal.Length; i++)
                {
                    if (textsNormal[i].font == thaiFonts[0])
                    {
                        textsNormal[i].font = normalFonts[0];
                    }
                    else if (textsNormal[i].font == thaiFonts[1])
                    {
                        textsNormal[i].font = normalFonts[1];
                    }
                    else if (textsNormal[i].font == thaiFonts[2])
                    {
                        textsNormal[i].font = normalFonts[2];
                    }
                    else
                    {
                        textsNormal[i].font = normalFonts[0];
                    }
                }
            }
    }

    private IEnumerator StartGame(float startGameTime)
    {
        yield return new WaitForSeconds(startGameTime);

        HelperClass.AdjustThaiLanguageForAllTextComponents();
        menuManager.ShowMenu(menus.gamePlayMenu);
        // Setting startGame here turns on Update's hint, wrong-answer and penalty checks and lets
        // the timer loops run.
        Variables.startGame = true;
        // The round starts with an empty combo bar and no multiplier active.
        combos.comboFull.fillAmount = 0f;
        combos.combo2x = combos.combo3x = combos.combo4x = combos.combo5x = combos.combo6x = false;


        // Both clocks start from zero; timeInt is left alone and keeps the 30 set in Awake.
        playTime = 0;
        seconds = 0;
        minutes = 0;


        // Only level 4 counts up and only level 5 counts down. Other levels run no clock and leave
        // timeText unchanged.
        if (GeneralSettings.world2CurrentLevel == 4)
            StartCoroutine(Playtimer());
        else if (GeneralSettings.world2CurrentLevel == 5)
        {

            // Shows 00:30 at once, because CountdownTimer first writes the text only after its
            // first one-second wait.
            timeText.text = string.Format("{0:00}:{1:00}", minutes, 30);
            StartCoroutine(CountdownTimer());
        }
    }

    private void Update()
    {
        // Every play check runs only while a round is live. Pause, penalty and the coin menu clear
        // startGame, which freezes the hint timers and the wrong-answer window.
        if (Variables.startGame)
        {
            HintBtnInactivity();
            DisableHintAfterSeconds();

            //if there were any wrong answers and timer has expired, turn isWrongAnswer to false 
            //and numberOfWrongAnswers to 0
            if (isWrongAnswer)
                timerForWrongAnswers -= Time.deltaTime;
            // This runs every live frame, also when no miss is pending, which keeps the timer
            // pinned at zero. Once a 2-second window runs out, the streak is forgotten.
            if (timerForWrongAnswers <= 0f)
            {
                timerForWrongAnswers = 0f;
                numberOfWrongAnswers = 0;
                isWrongAnswer = false;
            }
            // Checked every live frame, so the fifth miss of a streak pauses the game on the next
            // Update.
            PauseGameOnFiveWrongAnswers();
        }

        // Kept outside the startGame check so the key can also resume from a pause.
        PauseGameOnBackspace();
    }

    /// <summary>
    /// Reacts to the Escape key, which Unity also reports for the Android back button. It pauses a
    /// live round or resumes a paused one, and does nothing while neither flag is set, such as
    /// during the start delay. BuyCoins also sets pauseOn, so Escape in the coin-video menu calls
    /// ResumeGame too.
    /// </summary>
    private void PauseGameOnBackspace()
    {
        if (Input.GetKeyUp(KeyCode.Escape))
        {
            if (Variables.startGame)
                PauseGame();
            else if (Variables.pauseOn)
                ResumeGame();
        }
    }


    /// <summary>
    /// Counts elapsed play seconds while startGame is true. Only StartGame resets playTime, so the
    /// count survives pauses. Example: playTime 125 gives 125 % 60 = 5 seconds and 125 / 60 = 2
    /// minutes, shown as 02:05. The % 60 on minutes wraps the display to 00:00 at one hour.
    /// </summary>
    private IEnumerator Playtimer()
    {
        while (Variables.startGame)
        {
            yield return new WaitForSeconds(1f);

            playTime++;

            seconds = playTime % 60;
            minutes = (playTime / 60) % 60;

            timeText.text = string.Format("{0:00}:{1:00}", minutes, seconds);
        }
    }

    private IEnumerator CountdownTimer()
    {
        while (Variables.startGame)
        {
            yield return new WaitForSeconds(1f);

            // Each tick lowers timeInt by one until it reaches zero. Example: starting from 30,
            // the first tick shows 00:29. Ticks that begin at 5, 4, 3, 2 or 1 play the clock
            // sound, and the last of them shows 00:00.
            if (timeInt > 0)
            {
                if (timeInt <= 5 && timeInt > 0)
                {
                    SoundManager.Instance.ClockPlay();
                }

                timeInt--;

                seconds = timeInt % 60;
                minutes = (timeInt / 60) % 60;

                timeText.text = string.Format("{0:00}:{1:00}", minutes, seconds);

            }
            else
            {
                // At zero the loop keeps going while startGame holds. Each further second redraws
                // 00:00 from minutes and timeInt and plays the stop and end sounds again.
                timeText.text = string.Format("{0:00}:{1:00}", minutes, timeInt);
                
                SoundManager.Instance.ClockPlayStop();
                SoundManager.Instance.ClockEndPlay();
            }
        }
    }

    private void HintBtnInactivity()
    {
        // The 10-second idle timer counts down only while no hint is showing and a hint is
        // affordable. If a hint is on, or coins are short, the last branch holds the timer at 10.
        if (hints.hintInactivityTime >= 0f && !hints.hintOn && GeneralSettings.coins >= GeneralSettings.coinsForHint)
        {
            hints.hintInactivityTime -= Time.deltaTime;
        }
        else if (!hints.hintOn && GeneralSettings.coins >= GeneralSettings.coinsForHint)
        {
            // When the timer has dropped below zero, the hint button's Animation plays with a
            // sound and the timer restarts at 10. An idle player is therefore nudged about every
            // 10 seconds; FillCombo also restarts the timer on each find.
            hints.buttonHintAnimHolder.GetComponent<Animation>().Play();
            SoundManager.Instance.SoundHintInactivity();
            hints.hintInactivityTime = 10f;
        }
        else if (hints.hintOn || (GeneralSettings.coins < GeneralSettings.coinsForHint))
        {
            hints.hintInactivityTime = 10f;
        }
    }

    private void DisableHintAfterSeconds()
    {
        if (hints.hintOn)
        {
            // A shown hint lasts hintDisableTime (1.5 seconds) of live play; pausing freezes this
            // countdown because Update skips it.
            hints.hintDisableTime -= Time.deltaTime;

            if (hints.hintDisableTime <= 0f)
            {
                // hintOn is known to be true here, so the toggle clears it.
                hints.hintOn = !hints.hintOn;

                //disable hints
                GameObject[] hintsArray = GameObject.FindGameObjectsWithTag("Hint");
                for (int i = 0; i < hintsArray.Length; i++)
                {
                    hintsArray[i].SetActive(false);
                }


                hints.hintInactivityTime = 10f;
                hints.hintDisableTime = 1.5f;

                // Unlike DisableHint, this re-enables the button that HintTheObject disabled only
                // if the player can still afford another hint.
                CheckCoinsForHint();
            }
        }
    }

    /// <summary>
    /// Waits one frame at a time until layer 0 of the given animator reports normalized time 1 or
    /// more, meaning its current state has played through once. It then takes the round down for
    /// the pause screen: it hides the playfield, resets the combo and hint, and switches to menu
    /// music.
    /// </summary>
    public IEnumerator WaitForAnimation(Animator animator)
    {
        do
        {
            yield return null; // this will make Unity wait until the next frame
        }
        while (animator.GetCurrentAnimatorStateInfo(0).normalizedTime < 1.0f);

        games.game1.SetActive(false);
        StopAllCoroutines();
        ResetCombo();
        DisableHint();
        SoundManager.Instance.BackgroundMusicStop();
        SoundManager.Instance.BackgroundMenuMusicPlay();
        SoundManager.Instance.SoundClickPlay();
    }

    public void PauseGame()
    {
        menuManager.ShowMenu(menus.pauseMenu);
        // Clearing startGame stops Update's play checks. Setting pauseOn marks the round as paused
        // for Escape and the resume paths.
        Variables.startGame = false;
        Variables.pauseOn = true;
        // The running timer stops at once; this then waits for the pause menu animation to
        // finish. ResumeGame starts a new timer.
        StopAllCoroutines();
        StartCoroutine(WaitForAnimation(menus.pauseMenu.GetComponent<Animator>()));
        // The banner shows during the pause, and ResumeGame hides it again.
        BannerAndInterstital.Instance.ShowBanner();
    }

    public void ResumeGame()
    {
        BannerAndInterstital.Instance.HideBanner();
        menuManager.ShowMenu(menus.gamePlayMenu);
        // The play flags are not set here. WaitForPauseMenuToClose sets them only once both the
        // pause and penalty menus are inactive, so timers and checks stay frozen while a menu is
        // still open.
        StartCoroutine(WaitForPauseMenuToClose());
        // Reactivates the playfield that WaitForAnimation or BuyCoins hid.
        if (!games.game1.activeSelf)
            games.game1.SetActive(true);
        SoundManager.Instance.BackgroundMenuMusicStop();
        SoundManager.Instance.BackgroundMusicPlay();
        SoundManager.Instance.SoundClickPlay();

    }

    private IEnumerator WaitForPauseMenuToClose()
    {

        // Polls once per frame; if either menu stays active, the round stays paused.
        do
        {
            yield return null;
        } while (menus.pauseMenu.activeSelf || menus.penaltyPauseMenu.activeSelf);

        Variables.startGame = true;
        Variables.pauseOn = false;

        // Restarts the level's timer from its kept state, so playTime or timeInt continue from
        // their values at the pause.
        if (GeneralSettings.world2CurrentLevel == 4)
            StartCoroutine(Playtimer());
        else if (GeneralSettings.world2CurrentLevel == 5)
        {
            StartCoroutine(CountdownTimer());
        }
    }

    /// <summary>
    /// Checks the list slots in order 1 to 4 and refills the first one whose text equals value;
    /// with duplicate texts only that first slot changes. If no slot shows value, nothing changes
    /// and no dictionary entry is used.
    /// </summary>
    public void ChangeObjectInList(string key, string value)
    {
        if (items.item1text.text.Equals(value))
            SetAndRemoveText(items.item1text, items.item1AnimHolder);

        else if (items.item2text.text.Equals(value))
            SetAndRemoveText(items.item2text, items.item2AnimHolder);

        else if (items.item3text.text.Equals(value))
            SetAndRemoveText(items.item3text, items.item3AnimHolder);

        else if (items.item4text.text.Equals(value))
            SetAndRemoveText(items.item4text, items.item4AnimHolder);
    }

    void SetAndRemoveText(Text itemText, GameObject itemAnimationHolder)
    {
        // Fills the freed slot with the value of the entry the dictionary enumerates first. When
        // no entries are left, it clears the slot and plays the disappear animation instead.
        if (hiddenObjectsDictionary.Count > 0)
        {
            itemText.text = hiddenObjectsDictionary.First().Value;
            itemAnimationHolder.GetComponent<Animation>().Play("ItemsAnimation");
        }
        else
        {
            itemText.text = string.Empty;
            itemAnimationHolder.GetComponent<Animation>().Play("ItemsDisapearAnimation");
        }

        // This must come after the text is set. EnableCollider uses that same first entry,
        // enabling its object's collider and then removing the entry, so the slot text and the
        // newly clickable object come from one entry. Calling it first would show the following
        // entry's value instead.
        EnableCollider();
    }

    public void EnableCollider()
    {
        // Does nothing once the dictionary is empty.
        if (hiddenObjectsDictionary.Count > 0)
        {
            // Maps the first entry's key to a scene object named Object_1 through Object_41.
            // GameObject.Find sees only active objects, and the object it finds must carry a
            // Collider2D. A key not listed matches no case and enables nothing, but it is still
            // removed below.
            switch (hiddenObjectsDictionary.First().Key)
            {
                case "Sesir":
                    GameObject.Find("Object_1").GetComponent<Collider2D>().enabled = true;
                    break;
                case "Dart board":
                    GameObject.Find("Object_2").GetComponent<Collider2D>().enabled = true;
                    break;
                case "Chest":
                    GameObject.Find("Object_3").GetComponent<Collider2D>().enabled = true;
                    break;
                case "Alarm clock":
                    GameObject.Find("Object_4").GetComponent<Collider2D>().enabled = true;
                    break;
                case "Potkovica":
                    GameObject.Find("Object_5").GetComponent<Collider2D>().enabled = true;
                    break;
                case "Slika":
                    GameObject.Find("Object_6").GetComponent<Collider2D>().enabled = true;
                    break;
                case "Case":
                    GameObject.Find("Object_7").GetComponent<Collider2D>().enabled = true;
                    break;
                case "Dvogled":
                    GameObject.Find("Object_8").GetComponent<Collider2D>().enabled = true;
                    break;
                case "Kaktus":
                    GameObject.Find("Object_9").GetComponent<Collider2D>().enabled = true;
                    break;
                case "Zastavice":
                    GameObject.Find("Object_10").GetComponent<Collider2D>().enabled = true;
                    break;
                case "Zvono":
                    GameObject.Find("Object_11").GetComponent<Collider2D>().enabled = true;
                    break;
                case "Cun":
                    GameObject.Find("Object_12").GetComponent<Collider2D>().enabled = true;
                    break;
                case "Gramofon":
                    GameObject.Find("Object_13").GetComponent<Collider2D>().enabled = true;
                    break;
                case "Metla":
                    GameObject.Find("Object_14").GetComponent<Collider2D>().enabled = true;
                    break;
                case "Palica":
                    GameObject.Find("Object_15").GetComponent<Collider2D>().enabled = true;
                    break;
                case "Pecurke":
                    GameObject.Find("Object_16").GetComponent<Collider2D>().enabled = true;
                    break;
                case "Bicikl":
                    GameObject.Find("Object_17").GetComponent<Collider2D>().enabled = true;
                    break;
                case "Candy cane":
                    GameObject.Find("Object_18").GetComponent<Collider2D>().enabled = true;
                    break;
                case "Cipele":
                    GameObject.Find("Object_19").GetComponent<Collider2D>().enabled = true;
                    break;
                case "Maska":
                    GameObject.Find("Object_20").GetComponent<Collider2D>().enabled = true;
                    break;
                case "Koslica":
                    GameObject.Find("Object_21").GetComponent<Collider2D>().enabled = true;
                    break;
                case "Camera":
                    GameObject.Find("Object_22").GetComponent<Collider2D>().enabled = true;
                    break;
                case "Suncokreti":
                    GameObject.Find("Object_23").GetComponent<Collider2D>().enabled = true;
                    break;
                case "Pp aparat":
                    GameObject.Find("Object_24").GetComponent<Collider2D>().enabled = true;
                    break;
                case "Olovka":
                    GameObject.Find("Object_25").GetComponent<Collider2D>().enabled = true;
                    break;
                case "Wrench":
                    GameObject.Find("Object_26").GetComponent<Collider2D>().enabled = true;
                    break;
                case "Madsna":
                    GameObject.Find("Object_27").GetComponent<Collider2D>().enabled = true;
                    break;
                case "Zvezda":
                    GameObject.Find("Object_28").GetComponent<Collider2D>().enabled = true;
                    break;
                case "Buzdovan":
                    GameObject.Find("Object_29").GetComponent<Collider2D>().enabled = true;
                    break;
                case "Jelen":
                    GameObject.Find("Object_30").GetComponent<Collider2D>().enabled = true;
                    break;
                case "Gitara":
                    GameObject.Find("Object_31").GetComponent<Collider2D>().enabled = true;
                    break;
                case "Konj":
                    GameObject.Find("Object_32").GetComponent<Collider2D>().enabled = true;
                    break;
                case "Torba":
                    GameObject.Find("Object_33").GetComponent<Collider2D>().enabled = true;
                    break;
                case "Slem":
                    GameObject.Find("Object_34").GetComponent<Collider2D>().enabled = true;
                    break;
                case "Odbojkaska lopta":
                    GameObject.Find("Object_35").GetComponent<Collider2D>().enabled = true;
                    break;
                case "Hammer":
                    GameObject.Find("Object_36").GetComponent<Collider2D>().enabled = true;
                    break;
                case "Poklon":
                    GameObject.Find("Object_37").GetComponent<Collider2D>().enabled = true;
                    break;
                case "Torta":
                    GameObject.Find("Object_38").GetComponent<Collider2D>().enabled = true;
                    break;
                case "Globus":
                    GameObject.Find("Object_39").GetComponent<Collider2D>().enabled = true;
                    break;
                case "Vaza":
                    GameObject.Find("Object_40").GetComponent<Collider2D>().enabled = true;
                    break;
                case "Meda":
                    GameObject.Find("Object_41").GetComponent<Collider2D>().enabled = true;
                    break;

            }

            // Removes the entry just used, so the next call's First() yields a different entry and
            // the game moves on to the next object.
            hiddenObjectsDictionary.Remove(hiddenObjectsDictionary.First().Key);
        }
    }

    /// <summary>
    /// Multiplies by the first combo flag found true, checked from 2x up to 6x, and uses 1x if none
    /// is set. Example: with combo4x set and pointsPerObject 50, the score rises by 200.
    /// </summary>
    public void AddScore(int pointsPerObject)
    {
        if (combos.combo2x)
            pointsSum += (2 * pointsPerObject);
        else if (combos.combo3x)
            pointsSum += (3 * pointsPerObject);
        else if (combos.combo4x)
            pointsSum += (4 * pointsPerObject);
        else if (combos.combo5x)
            pointsSum += (5 * pointsPerObject);
        else if (combos.combo6x)
            pointsSum += (6 * pointsPerObject);
        else
            pointsSum += (1 * pointsPerObject);


        // Mirrors the total into GeneralSettings after every addition.
        GeneralSettings.world2PointsSum = pointsSum;
    }

    public void FillCombo()
    {
        // The combo steps up only while numberOfHiddenObjects is above zero; the sound and
        // idle-timer reset below happen on every call.
        if (numberOfHiddenObjects > 0)
        {
            // From an empty bar, the first find sets 2x and fills the bar. Each later find raises
            // one step only if the bar has drained below full: for example, 2x with fill 0.6
            // becomes 3x with fill 1. If the fill is still exactly 1, no branch matches and the
            // level holds.
            if (combos.comboFull.fillAmount == 0f)
            {
                combos.comboFull.fillAmount = 1f;
                combos.combo2x = true;
            }
            else if (combos.comboFull.fillAmount < 1f && combos.combo2x)
            {
                combos.comboFull.fillAmount = 1f;
                combos.combo2x = false;
                combos.combo3x = true;
            }
            else if (combos.comboFull.fillAmount < 1f && combos.combo3x)
            {
                combos.comboFull.fillAmount = 1f;
                combos.combo2x = combos.combo3x = false;
                combos.combo4x = true;
            }
            else if (combos.comboFull.fillAmount < 1f && combos.combo4x)
            {
                combos.comboFull.fillAmount = 1f;
                combos.combo2x = combos.combo3x = combos.combo4x = false;
                combos.combo5x = true;
            }
            else if (combos.comboFull.fillAmount < 1f && combos.combo5x)
            {
                combos.comboFull.fillAmount = 1f;
                combos.combo2x = combos.combo3x = combos.combo4x = combos.combo5x = false;
                combos.combo6x = true;
            }
            else if (combos.comboFull.fillAmount < 1f && combos.combo6x)
            {
                // At 6x a further find only refills the bar and keeps 6x.
                combos.comboFull.fillAmount = 1f;
                combos.combo2x = combos.combo3x = combos.combo4x = combos.combo5x = false;
                combos.combo6x = true;
            }
        }

        SoundManager.Instance.SoundCorrectPlay();
        hints.hintInactivityTime = 10f;
    }

    /// <summary>
    /// Drains the bar by a third of its length per second of frame time, so a full bar empties in 3
    /// seconds when this is called every frame; at 60 frames per second each call subtracts about
    /// 0.0056. When the bar reaches zero all flags are cleared, which drops scoring back to 1x.
    /// Each branch also clears the lower flags, so only the highest one stays set.
    /// </summary>
    public void ComboByTime()
    {
        if (combos.combo2x)
        {
            combos.comboFull.fillAmount -= (1f / 3f) * Time.deltaTime;

            if (combos.comboFull.fillAmount <= 0f)
                combos.combo2x = combos.combo3x = combos.combo4x = combos.combo5x = combos.combo6x = false;
        }
        else if (combos.combo3x)
        {
            combos.combo2x = false;
            combos.comboFull.fillAmount -= (1f / 3f) * Time.deltaTime;

            if (combos.comboFull.fillAmount <= 0f)
                combos.combo2x = combos.combo3x = combos.combo4x = combos.combo5x = combos.combo6x = false;
        }
        else if (combos.combo4x)
        {
            combos.combo2x = combos.combo3x = false;
            combos.comboFull.fillAmount -= (1f / 3f) * Time.deltaTime;

            if (combos.comboFull.fillAmount <= 0f)
                combos.combo2x = combos.combo3x = combos.combo4x = combos.combo5x = combos.combo6x = false;
        }
        else if (combos.combo5x)
        {
            combos.combo2x = combos.combo3x = combos.combo4x = false;
            combos.comboFull.fillAmount -= (1f / 3f) * Time.deltaTime;

            if (combos.comboFull.fillAmount <= 0f)
                combos.combo2x = combos.combo3x = combos.combo4x = combos.combo5x = combos.combo6x = false;
        }
        else if (combos.combo6x)
        {
            combos.combo2x = combos.combo3x = combos.combo4x = combos.combo5x = false;
            combos.comboFull.fillAmount -= (1f / 3f) * Time.deltaTime;

            if (combos.comboFull.fillAmount <= 0f)
                combos.combo2x = combos.combo3x = combos.combo4x = combos.combo5x = combos.combo6x = false;
        }
        else
        {
            // With no multiplier active, the bar is not drained.
            combos.combo2x = combos.combo3x = combos.combo4x = combos.combo5x = false;
        }
    }

    public void WrongAnswer()
    {
        isWrongAnswer = true;
        // Each miss restarts the 2-second window and adds one to the streak.
        timerForWrongAnswers = 2f;

        if (timerForWrongAnswers >= 0)
            numberOfWrongAnswers++;

        //pooled wrong answer object
        Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
        Vector3 rayOrigin = ray.origin;

        GameObject pooledObject = WrongAnswerObjectPooler.instance.GetPooledObject();

        // With no free pooled marker the method returns here. The miss has already been counted,
        // but the sound, combo reset and hint reset below are skipped.
        if (pooledObject == null)
        {
            return;
        }

        pooledObject.transform.position = new Vector3(rayOrigin.x, rayOrigin.y, 20f);
        pooledObject.transform.rotation = transform.rotation;
        pooledObject.SetActive(true);
        SoundManager.Instance.SoundWrongPlay();
        // A miss ends any combo and cancels a shown hint, which re-enables the hint button.
        ResetCombo();
        DisableHint();
    }

    public void ResetWrongAnswers()
    {
        // Acts only when a streak exists: it clears the streak and hides every active object
        // tagged WrongAnswer.
        if (numberOfWrongAnswers > 0)
        {
            numberOfWrongAnswers = 0;
            timerForWrongAnswers = 0f;
            isWrongAnswer = false;

            GameObject[] wrongArray = GameObject.FindGameObjectsWithTag("WrongAnswer");

            if (wrongArray != null)
            {
                for (int i = 0; i < wrongArray.Length; i++)
                {
                    wrongArray[i].SetActive(false);
                }
            }
            else
                Debug.LogWarning("wrongArray is null: " + wrongArray);


        }
    }

    public void PauseGameOnFiveWrongAnswers()
    {
        if (numberOfWrongAnswers >= 5)
        {
            // Clears the streak before pausing, so the check cannot fire again when play resumes.
            numberOfWrongAnswers = 0;
            timerForWrongAnswers = 0f;
            isWrongAnswer = false;

            PauseGame();

            // PauseGame has just shown the normal pause menu. It is hidden again so that only the
            // penalty menu shows, while the pause state set by PauseGame stays in place.
            if (menus.pauseMenu.activeSelf)
                menus.pauseMenu.SetActive(false);

            menuManager.ShowMenu(menus.penaltyPauseMenu);
            // Runs the penalty script's Start through SendMessage each time the penalty menu
            // opens.
            scripts.penaltyPauseMenuScript.SendMessage("Start");
        }
    }

    public void ResetCombo()
    {
        // Called after misses, hints and pauses, so any of these drops scoring to 1x and empties
        // the bar.
        combos.combo2x = combos.combo3x = combos.combo4x = combos.combo5x = combos.combo6x = false;
        combos.comboFull.fillAmount = 0f;
    }

    public void Hint()
    {
        if (!hints.hintOn)
        {
            // Coins are deducted and saved before HintTheObject runs, so the spend stands even if
            // no marker can be placed.
            if (GeneralSettings.coins >= GeneralSettings.coinsForHint)
            {
                GeneralSettings.coins -= GeneralSettings.coinsForHint;
                PlayerPrefs.SetInt("coins", GeneralSettings.coins);
                PlayerPrefs.Save();
                // Plays the lost-coins state from its start (normalized time 0) on every purchase.
                hints.lostCoinsAnimator.Play(hints.lostCoinsState, -1, 0f);
                HintTheObject();
            }
            else
            {
                Debug.LogWarning("coins<: ");
                // With too few coins, the coin-video menu opens instead.
                BuyCoins();
            }
        }

        // This runs on every press, also while a hint is already showing, so pressing the button
        // always ends the combo.
        ResetCombo();
        SoundManager.Instance.SoundClickPlay();
    }

    void HintTheObject()
    {
        // The object to find is the first child of HiddenObjects whose collider is enabled, which
        // is what EnableCollider turns on. Every child must have a Collider2D.
        GameObject hiddenObjects = GameObject.Find("HiddenObjects");

        if (hiddenObjects != null)
        {
            int childCount = hiddenObjects.transform.childCount;
            for (int i = 0; i < childCount; i++)
            {
                if (hiddenObjects.transform.GetChild(i).GetComponent<Collider2D>().enabled)
                {
                    //hints.hintOn is for disabling the use of the hint as long as it is running
                    GameObject pooledObject = HintObjectPooler.instance.GetPooledObject();

                    if (pooledObject == null)
                    {
                        return;
                    }

                    // Setting hintOn starts the 1.5-second countdown in DisableHintAfterSeconds
                    // and blocks further purchases until it ends.
                    hints.hintOn = true;
                    pooledObject.transform.position = new Vector3(hiddenObjects.transform.GetChild(i).transform.position.x, hiddenObjects.transform.GetChild(i).transform.position.y, 20f);
                    pooledObject.transform.rotation = hiddenObjects.transform.GetChild(i).transform.rotation;
                    pooledObject.SetActive(true);

                    if (pooledObject.activeInHierarchy)
                        DisableBtnHint();

                    // Only one hint is placed per purchase.
                    break;
                }

            }

        }
        else
            Debug.LogWarning("hiddenObjects is null: " + hiddenObjects);

    }

    public void DisableHint()
    {
        // Restores the hint defaults from Awake, so a cancelled hint also resets the idle timer
        // and the display time.
        hints.hintOn = false;
        hints.hintDisableTime = 1.5f;
        hints.hintInactivityTime = 10f;

        GameObject[] hintsArray = GameObject.FindGameObjectsWithTag("Hint");

        if (hintsArray != null)
        {
            for (int i = 0; i < hintsArray.Length; i++)
            {
                hintsArray[i].SetActive(false);
            }
            // Re-enables the hint button whatever the coin count, unlike CheckCoinsForHint.
            EnableBtnHint();
        }
        else
            Debug.LogWarning("hintsArray is null: " + hintsArray);
    }

    void CheckCoinsForHint()
    {
        if (GeneralSettings.coins >= GeneralSettings.coinsForHint)
        {
            EnableBtnHint();
        }
    }

    void EnableBtnHint()
    {
        hints.btnHint.interactable = true;
    }

    void DisableBtnHint()
    {
        hints.btnHint.interactable = false;
    }

    void BuyCoins()
    {
        try
        {
            menuManager.ShowMenu(menus.videoForCoinsMenu);
            // Clearing startGame stops the per-frame play checks, and the timer loop is stopped.
            Variables.startGame = false;
            Variables.pauseOn = true;
            StopAllCoroutines();

            // Hides the playfield while the menu is open; the VideoForCoins methods bring it back.
            if (games.game1.activeSelf)
                games.game1.SetActive(false);

            ResetCombo();
            SoundManager.Instance.BackgroundMusicStop();
            SoundManager.Instance.BackgroundMenuMusicPlay();
            SoundManager.Instance.SoundClickPlay();
        }
        catch (UnityException ex)
        {
            // A UnityException thrown by any of the steps above is logged, and the steps after it
            // are not carried out.
            Debug.LogError("ex.Message: " + ex.Message);
        }
    }

    public void VideoForCoinsYes()
    {
        BannerAndInterstital.Instance.WatcUnityAdsVideoForCoins();

        // The play flags are restored right after the ad call returns.
        Variables.startGame = true;
        Variables.pauseOn = false;

        // For level 4 or 5, the playfield is reactivated and the level's timer restarts from its
        // kept value; on other levels neither happens here.
        if (GeneralSettings.world2CurrentLevel == 4)
        {
            if (!games.game1.activeSelf)
                games.game1.SetActive(true);
            StartCoroutine(Playtimer());
        }
        else if (GeneralSettings.world2CurrentLevel == 5)
        {
            games.game1.SetActive(true);
            StartCoroutine(CountdownTimer());
        }

        SoundManager.Instance.BackgroundMenuMusicStop();
        SoundManager.Instance.BackgroundMusicPlay();
        SoundManager.Instance.SoundClickPlay();
        SoundManager.Instance.SoundClickPlay();
        menuManager.ShowMenu(menus.gamePlayMenu);
    }

    public void VideoForCoinsNo()
    {
        // The same resume as VideoForCoinsYes, without the ad call.
        Variables.startGame = true;
        Variables.pauseOn = false;

        if (GeneralSettings.world2CurrentLevel == 4)
        {
            if (!games.game1.activeSelf)
                games.game1.SetActive(true);
            StartCoroutine(Playtimer());
        }
        else if(GeneralSettings.world2CurrentLevel == 5)
        {
            if (!games.game1.activeSelf)
                games.game1.SetActive(true);
            StartCoroutine(CountdownTimer());
        }

        SoundManager.Instance.BackgroundMenuMusicStop();
        SoundManager.Instance.BackgroundMusicPlay();
        SoundManager.Instance.SoundClickPlay();
        SoundManager.Instance.SoundClickPlay();
        menuManager.ShowMenu(menus.gamePlayMenu);
    }

    //Raycast2D function
    public string RaycastFunct2D(Vector3 v)
    {
        // Returns the name of the transform hit at screen point v, or an empty string when nothing
        // is hit.
        string hit_info = string.Empty;

        // Converts the screen point to world space; the Vector2 drops z.
        Vector2 worldPoint = Camera.main.ScreenToWorldPoint(v);
        // A ray with zero direction hits only colliders that overlap the point, and disabled
        // colliders are ignored, so a hidden object can be hit only once its collider has been
        // enabled.
        RaycastHit2D hit = Physics2D.Raycast(worldPoint, Vector2.zero);

        if (hit.collider != null)
        {
            hit_info = hit.transform.name;
        }

        return hit_info;
    }
}
