/*
 * Runs one hidden-object round. Awake resets score, wrong-answer and hint state, registers and
 * disables the menus, starts the music and schedules StartGame. After a 1.25 second delay,
 * StartGame shows the gameplay menu, sets Variables.startGame, and starts a clock coroutine for
 * level 7 (counting up) or level 8 (a 30-second countdown). While Variables.startGame is true,
 * Update runs the hint timers and the two-second wrong-answer window, and forces a penalty pause
 * once five misses gather. A correct find goes through ChangeObjectInList, AddScore and FillCombo.
 * Pause, penalty and the coins-video prompt all stop every coroutine on this component, so each
 * path back to play has to restart the clock that matches the level.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/// <summary>
/// Variables, GeneralSettings and SoundManager.Instance are reached through their type names, so
/// they are static and shared with other scripts. The flags this class sets, such as
/// Variables.startGame and Variables.pauseOn, are seen there too.
/// </summary>
public class GameControllerLevelFive : MonoBehaviour {

    /// <summary>
    /// Groups of scene references assigned in the Inspector. They are all used without null checks,
    /// so each one must be set in the scene.
    /// </summary>
    public ScriptsL5 scripts;
    public ItemsL5 items;
    public CombosL5 combos;
    public GamesL5 games;
    public MenusL5 menus;
    public HintL5 hints;
    public BingoL5 bingos;
    public MenuManager menuManager;

    /// <summary>
    /// Elapsed whole seconds for the level 7 count-up clock. StartGame zeroes it, and resuming play
    /// continues from the stored value.
    /// </summary>
    private int playTime;
    /// <summary>
    /// minutes and seconds hold the last values written to timeText by whichever clock loop is
    /// running.
    /// </summary>
    private int minutes;
    private int seconds;
    public Text timeText;

    //Objects list
    private GameObject item1;
    private GameObject item2;
    private GameObject item3;
    private GameObject item4;

    //Items list - text
    private UnityEngine.UI.Text item1text;
    private UnityEngine.UI.Text item2text;
    private UnityEngine.UI.Text item3text;
    private UnityEngine.UI.Text item4text;

    /// <summary>
    /// Running score for the round. AddScore copies it into GeneralSettings.pointsSum after every
    /// add, and Awake zeroes both.
    /// </summary>
    [HideInInspector]
    public int pointsSum;

    /// <summary>
    /// FillCombo raises the combo only while this is above zero. In this class it is only reset, in
    /// Awake.
    /// </summary>
    [HideInInspector]
    public int numberOfHiddenObjects;
    /// <summary>
    /// Queue of objects still waiting to be listed. Each key is a name checked in EnableCollider,
    /// and each value is label text. SetAndRemoveText and EnableCollider both read its First()
    /// entry. It is not created in this class, so it must be assigned before the first correct
    /// find, or Count will throw.
    /// </summary>
    [HideInInspector]
    public Dictionary<string, string> hiddenObjectsDictionary;

    /// <summary>
    /// Delay in seconds before StartGame turns on play. Awake sets it to 1.25.
    /// </summary>
    [HideInInspector]
    public float startGameTime;


    //Wrong answers
    [HideInInspector]
    public float timerForWrongAnswers; //timer for the errors
    /// <summary>
    /// True while the wrong-answer window is open. Update counts timerForWrongAnswers down only
    /// while this is set.
    /// </summary>
    private bool isWrongAnswer;
    /// <summary>
    /// Misses counted in the current window. The count returns to zero when the window timer runs
    /// out, and also when it reaches five in PauseGameOnFiveWrongAnswers.
    /// </summary>
    [HideInInspector]
    public int numberOfWrongAnswers;


    /// <summary>
    /// Seconds left on the level 8 countdown. Awake sets it to 30 and CountdownTimer lowers it once
    /// per second. Resuming does not reset it, so a restarted countdown continues from where it
    /// stopped.
    /// </summary>
    private int timeInt;

    /// <summary>
    /// For Thai localization
    /// </summary>
    public Font[] normalFonts;
    /// <summary>
    /// Paired by index with normalFonts. ChangeFontForThai maps entry i of one array to entry i of
    /// the other, in either direction, and reads indexes 0 to 2, so both arrays need at least three
    /// fonts.
    /// </summary>
    public Font[] thaiFonts;
    /// <summary>
    /// Records which font set is applied, so each direction of the swap runs only once per change
    /// of the saved language.
    /// </summary>
    public bool usingThaiFont;

    public int TimeInt
    {
        get { return timeInt; }
        set { timeInt = value; }
    }


    void Awake()
    {
        // Stores the current level and world in PlayerPrefs. Save writes them to disk at once
        // rather than when the app quits.
        PlayerPrefs.SetInt("level", GeneralSettings.currentLevel);
        PlayerPrefs.SetInt("world", GeneralSettings.currentWorld);
        PlayerPrefs.Save();

        print("game in level " + GeneralSettings.currentLevel + ": " + GeneralSettings.gameNumberInLevel[GeneralSettings.currentLevel]);

        startGameTime = 1.25f;
        // The chained assignment zeroes the local score, the hidden-object count and the shared
        // GeneralSettings.pointsSum together.
        pointsSum = numberOfHiddenObjects = GeneralSettings.pointsSum = 0;

        // Clears the four item labels. ChangeObjectInList matches finds against these texts, so an
        // empty label can only match an empty value.
        items.item4text.text = items.item3text.text = items.item2text.text = items.item1text.text = string.Empty;

        timerForWrongAnswers = 0;
        numberOfWrongAnswers = 0;

        //Bingo handle
        bingos.bingoStateHash = Animator.StringToHash("Base Layer.Bingo2Animation");

        //Starting time
        timeInt = 30;

        // A shown hint lasts 1.5 seconds, and the hint button pulses after 10 seconds of
        // inactivity. Every path that ends a hint restores these same two numbers.
        hints.hintDisableTime = 1.5f;
        hints.hintInactivityTime = 10f;

        // Hashes for the coins animator states. Hint plays lostCoinsState by hash, which avoids a
        // string lookup on each press.
        hints.lostCoinsState = Animator.StringToHash("Base Layer.LoseCoins");
        hints.buyCoinsState = Animator.StringToHash("Base Layer.BuyHints");


        //Adding menus to MenuManager script
        menuManager.disabledObjects = new GameObject[5];
        // The five menus are registered with MenuManager and each is then passed to DisableObject.
        // No menu is meant to show until StartGame shows gamePlayMenu.
        menuManager.disabledObjects[0] = menus.pauseMenu;
        menuManager.disabledObjects[1] = menus.highScoreMenu;
        menuManager.disabledObjects[2] = menus.penaltyPauseMenu;
        menuManager.disabledObjects[3] = menus.gamePlayMenu;
        menuManager.disabledObjects[4] = menus.videoForCoinsMenu;
        //Disable all the menus
        menuManager.DisableObject(menus.pauseMenu);
        menuManager.DisableObject(menus.highScoreMenu);
        menuManager.DisableObject(menus.penaltyPauseMenu);
        menuManager.DisableObject(menus.gamePlayMenu);
        menuManager.DisableObject(menus.videoForCoinsMenu);

        // game1 may have been left inactive by a previous pause or by the coins prompt, so it is
        // switched back on here.
        if (!games.game1.activeSelf) 
        {
            games.game1.SetActive(true);
        }

        // Makes the hint button interactable only when coins cover a hint. Otherwise the button
        // keeps whatever state it had in the scene.
        CheckCoinsForHint();

        //SOUNDS
        SoundManager.Instance.BackgroundMenuMusicStop();
        SoundManager.Instance.BackgroundMusicPlay();

        // Play does not start here. Variables.startGame stays false until the StartGame delay
        // ends, so Update does no game logic during the first 1.25 seconds.
        StartCoroutine(StartGame(startGameTime));


        ChangeFontForThai();
    }

    /// <summary>
    /// Switches the font of every Text component between the normal and Thai sets, according to the
    /// saved choosenLanguage. Resources.FindObjectsOfTypeAll also returns inactive objects, so
    /// hidden menus are converted as well. A Text whose font is not in the source set gets entry 0
    /// of the target set. Going to Thai also passes each text through ThaiFontAdjuster.Adjust.
    /// Going back restores fonts only and leaves the text as it was adjusted.
    /// </summary>
    public void ChangeFontForThai()
    {
        // Example: with the saved language "_th" and usingThaiFont false, a label using
        // normalFonts[1] gets thaiFonts[1]. A second call changes nothing, because the flag is now
        // true.
        if (PlayerPrefs.GetString("choosenLanguage") == "_th" && !usingThaiFont) // i pri prvom pristupu nece revertovati
        {
            usingThaiFont = true;
            Text[] texts = Resources.FindObjectsOfTypeAll<Text>();

            for (int i = 0; i < texts.Length; i++)
            {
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
                texts[i].text = ThaiFontAdjuster.Adjust(texts[i].text);
            }
        }
        // Reverse direction, taken only when the language is no longer "_th" while Thai fonts are
        // still applied.
        if (PlayerPrefs.GetString("choosenLanguage") != "_th" && usingThaiFont)
        {
            usingThaiFont = false;
            Text[] texts = Resources.FindObjectsOfTypeAll<Text>();
            for (int i = 0; i < texts.Length; i++)
            {
                if (texts[i].font == thaiFonts[0])
                {
                    texts[i].font = normalFonts[0];
                }
                else if (texts[i].font == thaiFonts[1])
                {
                    texts[i].font = normalFonts[1];
                }
                else if (texts[i].font == thaiFonts[2])
                {
                    texts[i].font = normalFonts[2];
                }
                else
                {
                    texts[i].font = normalFonts[0];
                }
            }
        }
    }

    /// <summary>
    /// Runs after the delay. Variables.startGame gates Update and both clock loops. The combo gauge
    /// and every multiplier flag are cleared, and the clock fields restart from zero. Only level 7
    /// and level 8 get a running clock, so any other level leaves timeText as it is.
    /// </summary>
    IEnumerator StartGame(float startGameTime)
    {
        yield return new WaitForSeconds(startGameTime);

        HelperClass.AdjustThaiLanguageForAllTextComponents();

        //Enabled all the menus
        menuManager.ShowMenu(menus.gamePlayMenu);

        Variables.startGame = true;
        combos.comboFull.fillAmount = 0;
        combos.combo2x = combos.combo3x = combos.combo4x = combos.combo5x = combos.combo6x = false;

        playTime = 0;
        seconds = 0;
        minutes = 0;

        if (GeneralSettings.currentLevel == 7) 
        {
            StartCoroutine(Playtimer());
        }
        else if (GeneralSettings.currentLevel == 8)
        {
            // Level 8 shows 00:30 straight away, because CountdownTimer writes nothing until its
            // first one-second wait ends.
            timeText.text = string.Format("{0:00}:{1:00}", minutes, 30);
            StartCoroutine(CountdownTimer());
        }
    }

    void Update()
    {
        if (Variables.startGame)
        {
            // Both hint timers advance by Time.deltaTime, so they only move on frames where play
            // is running.
            HintBtnInactivity();
            DisableHintAfterSeconds();

            if (isWrongAnswer)
            {
                timerForWrongAnswers = timerForWrongAnswers - Time.deltaTime;
            }

            // The window lasts two seconds from the latest miss. Five misses therefore pause the
            // game only when each one comes within two seconds of the one before.
            if (timerForWrongAnswers <= 0)
            {
                timerForWrongAnswers = 0;
                numberOfWrongAnswers = 0;
                isWrongAnswer = false;
            }

            PauseGameOnFiveWrongAnswers();
        }
        // Checked outside the startGame gate, so the same key can resume while play is stopped.
        PauseGameOnBackspace();
    }

    /// <summary>
    /// Pause and resume game
    /// </summary>
    void PauseGameOnBackspace()
    {
        // KeyCode.Escape is also what Unity reports for the Android back button. The key pauses
        // while play runs, and resumes only when Variables.pauseOn is set.
        if (Input.GetKeyUp(KeyCode.Escape))
        {
            if (Variables.startGame)
            {
                PauseGame();
            }
            else if (Variables.pauseOn)
            {
                ResumeGame();
            }
        }
    }

    /// <summary>
    /// Play time in counting and show time UI
    /// </summary>
    /// <returns></returns>
    IEnumerator Playtimer()
    {
        // Ticks once per second while play runs and shows mm:ss. Minutes wrap at 60, so 3725
        // seconds gives minutes 62 % 60 = 2 and seconds 5, shown as 02:05.
        while (Variables.startGame)
        {
            yield return new WaitForSeconds(1);
            playTime++;
            seconds = playTime % 60;
            minutes = (playTime / 60) % 60;
            timeText.text = string.Format("{0:00}:{1:00}", minutes, seconds);
        }
    }

    /// <summary>
    /// Lowers timeInt once per second. The clock sound plays on each tick that starts at 5 through
    /// 1. Example: timeInt 3 plays the sound, drops to 2 and shows 00:02. Once timeInt is zero the
    /// loop keeps going while play runs, redrawing the clock and calling ClockPlayStop and
    /// ClockEndPlay every second.
    /// </summary>
    IEnumerator CountdownTimer()
    {
        while (Variables.startGame)
        {
            yield return new WaitForSeconds(1);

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
                timeText.text = string.Format("{0:00}:{1:00}", minutes, timeInt);
                SoundManager.Instance.ClockPlayStop();
                SoundManager.Instance.ClockEndPlay();
                
            }
        }
    }

    /// <summary>
    /// Animation of hint button in hint inactivity
    /// </summary>
    private void HintBtnInactivity()
    {
        // Counts the idle time down only while no hint shows and coins cover one. When the time
        // drops below zero, the button animation and sound play and the count restarts at 10. If a
        // hint is showing or coins are short, the count is held at 10, so it starts fresh once a
        // hint becomes affordable.
        if (hints.hintInactivityTime >= 0 && !hints.hintOn && GeneralSettings.coins >= GeneralSettings.coinsForHint)
        {
            hints.hintInactivityTime -= Time.deltaTime;
        }
        else if (!hints.hintOn && GeneralSettings.coins >= GeneralSettings.coinsForHint)
        {
            hints.buttonHintAnimHolder.GetComponent<Animation>().Play();
            SoundManager.Instance.SoundHintInactivity();
            hints.hintInactivityTime = 10;
        }
        else if (hints.hintOn || GeneralSettings.coins < GeneralSettings.coinsForHint)
        {
            hints.hintInactivityTime = 10; //resetujemo da ukoliko izgubi 5 sekundi, postoji sa koliko hintova, da mu animacija opet krece da desava
        }
    }

    /// <summary>
    /// While a hint shows, runs down hintDisableTime. After 1.5 seconds it ends the hint, hides the
    /// active objects tagged Hint and restores both timers. FindGameObjectsWithTag returns active
    /// objects only.
    /// </summary>
    private void DisableHintAfterSeconds()
    {
        if (hints.hintOn)
        {
            hints.hintDisableTime -= Time.deltaTime;

            if (hints.hintDisableTime <= 0)
            {
                // Runs only inside the hintOn check, so this toggle always sets hintOn to false.
                hints.hintOn = !hints.hintOn;

                GameObject[] arrayHint;
                arrayHint = GameObject.FindGameObjectsWithTag("Hint");
                for (int i = 0; i < arrayHint.Length; i++)
                {
                    arrayHint[i].SetActive(false);
                }

                hints.hintInactivityTime = 10; // resetujemo da ne bi doslo do buga
                hints.hintDisableTime = 1.5f; // resetujemo da ne bi doslo do buga

                // HintTheObject made the button non-interactable. It comes back only when the
                // coins still cover another hint, and otherwise stays off.
                CheckCoinsForHint();
            }
        }
    }

    /// <summary>
    /// Started by PauseGame with the pause menu's Animator. It polls each frame until the current
    /// state on layer 0 reaches normalizedTime 1, meaning it has played through once. It then hides
    /// game1, clears the combo and any hint, and switches to menu music.
    /// </summary>
    public IEnumerator WaitForAnimation(Animator animator)
    {
        //Check current status of animation
        AnimatorStateInfo animatorStateInfo;
        do
        {
            yield return null;
            animatorStateInfo = animator.GetCurrentAnimatorStateInfo(0);
        } while (animatorStateInfo.normalizedTime < 1f);

        games.game1.SetActive(false);
        // This also stops the coroutine it runs in. The remaining lines still run in this step,
        // because nothing after them yields.
        StopAllCoroutines();
        ResetCombo();
        DisableHint();

        SoundManager.Instance.BackgroundMusicStop();
        SoundManager.Instance.BackgroundMenuMusicPlay();
        SoundManager.Instance.SoundClickPlay();
    }

    /// <summary>
    /// Clearing startGame freezes Update's timers, and setting pauseOn lets Escape resume.
    /// </summary>
    public void PauseGame()
    {
        //Enabled all the menus
        menuManager.ShowMenu(menus.pauseMenu);

        Variables.startGame = false;
        Variables.pauseOn = true;
        // The timer stops at once, so a resume before the menu's animation ends leaves no old loop running.
        StopAllCoroutines();

        // Started after StopAllCoroutines, so it is not stopped along with the clock.
        StartCoroutine(WaitForAnimation(menus.pauseMenu.GetComponent<Animator>()));

        BannerAndInterstital.Instance.ShowBanner();
    }

    /// <summary>
    /// Shows the gameplay menu and game1 at once but leaves startGame false.
    /// WaitForPauseMenuToClose turns play back on only after the pause menus close, so the timers
    /// stay frozen while they animate out.
    /// </summary>
    public void ResumeGame()
    {
        BannerAndInterstital.Instance.HideBanner();
        
        //Enabled all the menus
        menuManager.ShowMenu(menus.gamePlayMenu);

        StartCoroutine(WaitForPauseMenuToClose());
        if (!games.game1.activeSelf)
        {
            games.game1.SetActive(true);
        }
        SoundManager.Instance.BackgroundMenuMusicStop();
        SoundManager.Instance.BackgroundMusicPlay();
        SoundManager.Instance.SoundClickPlay();
    }

    /// <summary>
    /// Waits at least one frame, then until neither pauseMenu nor penaltyPauseMenu is active. The
    /// clock loop was stopped when the game paused, so starting one here gives a single loop. A
    /// second running loop would advance the clock twice per second.
    /// </summary>
    IEnumerator WaitForPauseMenuToClose()
    {
        do
        {
            yield return null;
        } while (menus.pauseMenu.activeSelf || menus.penaltyPauseMenu.activeSelf);
            Variables.startGame = true;
            Variables.pauseOn = false;

            // The level 8 countdown resumes from the stored timeInt, not from 30.
            if(GeneralSettings.currentLevel == 7)
            {
                StartCoroutine(Playtimer());
            }
            else if (GeneralSettings.currentLevel == 8)
            {
                StartCoroutine(CountdownTimer());
            }
    }

    /// <summary>
    /// Searching for objects in list, based on the text name
    /// </summary>
    /// <param name="key">Object name</param>
    /// <param name="value">Text name</param>
    public void ChangeObjectInList(string key, string value)
    {
        // Only the first label whose text exactly equals value, compared case-sensitively, is
        // refilled. key is not read. If no label matches, nothing changes, including the
        // dictionary.
        if (items.item1text.text.Equals(value))
        {
            SetAndRemoveText(items.item1text, items.item1AnimHolder);
        }
        else if (items.item2text.text.Equals(value))
        {
            SetAndRemoveText(items.item2text, items.item2AnimHolder);
        }
        else if (items.item3text.text.Equals(value))
        {
            SetAndRemoveText(items.item3text, items.item3AnimHolder);
        }
        else if (items.item4text.text.Equals(value))
        {
            SetAndRemoveText(items.item4text, items.item4AnimHolder);
        }
    }

    /// <summary>
    /// Fills the matched slot with the first queued value and plays ItemsAnimation, or empties the
    /// slot with ItemsDisapearAnimation when the queue is empty. EnableCollider then switches on
    /// and removes that same first entry, so the label and its clickable object advance together.
    /// Example: with one entry left, a find shows its label and the queue empties. The next find
    /// sees Count 0 and clears the slot.
    /// </summary>
    void SetAndRemoveText(UnityEngine.UI.Text itemText, GameObject itemAnimationHolder)
    {
        if (hiddenObjectsDictionary.Count > 0) //ukoliko u dictionary-ju ima objekata
        {
            itemText.text = hiddenObjectsDictionary.First().Value;
            itemAnimationHolder.GetComponent<Animation>().Play("ItemsAnimation");
        }
        else
        {
            itemText.text = string.Empty;
            itemAnimationHolder.GetComponent<Animation>().Play("ItemsDisapearAnimation");
        }

        EnableCollider();
    }

    /// <summary>
    /// Enabled collider for items when correct answer is pressed
    /// </summary>
    public void EnableCollider()
    {
        // Maps the first queued key to one of the scene objects Object_1 to Object_43 and enables
        // its Collider2D, so RaycastFunct2D can hit it. GameObject.Find skips inactive objects, so
        // the named object must be active or the chained GetComponent call throws. A key not
        // listed in the switch is still removed, with no collider enabled.
        if (hiddenObjectsDictionary.Count > 0)
        {
            switch (hiddenObjectsDictionary.First().Key)
            {
                case "Sova":
                    GameObject.Find("Object_1").GetComponent<Collider2D>().enabled = true;
                    break;
                case "Pecurka":
                    GameObject.Find("Object_2").GetComponent<Collider2D>().enabled = true;
                    break;
                case "Violina":
                    GameObject.Find("Object_3").GetComponent<Collider2D>().enabled = true;
                    break;
                case "Talasai":
                    GameObject.Find("Object_4").GetComponent<Collider2D>().enabled = true;
                    break;
                case "Jabuka":
                    GameObject.Find("Object_5").GetComponent<Collider2D>().enabled = true;
                    break;
                case "Petao":
                    GameObject.Find("Object_6").GetComponent<Collider2D>().enabled = true;
                    break;
                case "Cizme":
                    GameObject.Find("Object_7").GetComponent<Collider2D>().enabled = true;
                    break;
                case "Sargarepa":
                    GameObject.Find("Object_8").GetComponent<Collider2D>().enabled = true;
                    break;
                case "Knjige":
                    GameObject.Find("Object_9").GetComponent<Collider2D>().enabled = true;
                    break;
                case "Krofne":
                    GameObject.Find("Object_10").GetComponent<Collider2D>().enabled = true;
                    break;
                case "Hamburger":
                    GameObject.Find("Object_11").GetComponent<Collider2D>().enabled = true;
                    break;
                case "Lubenica":
                    GameObject.Find("Object_12").GetComponent<Collider2D>().enabled = true;
                    break;
                case "Lanac":
                    GameObject.Find("Object_13").GetComponent<Collider2D>().enabled = true;
                    break;
                case "Jelkica":
                    GameObject.Find("Object_14").GetComponent<Collider2D>().enabled = true;
                    break;
                case "Poklon":
                    GameObject.Find("Object_15").GetComponent<Collider2D>().enabled = true;
                    break;
                case "Stolica":
                    GameObject.Find("Object_16").GetComponent<Collider2D>().enabled = true;
                    break;
                case "Harmonika":
                    GameObject.Find("Object_17").GetComponent<Collider2D>().enabled = true;
                    break;
                case "Bongos":
                    GameObject.Find("Object_18").GetComponent<Collider2D>().enabled = true;
                    break;
                case "Jelen":
                    GameObject.Find("Object_19").GetComponent<Collider2D>().enabled = true;
                    break;
                case "Bure":
                    GameObject.Find("Object_20").GetComponent<Collider2D>().enabled = true;
                    break;
                case "Banana":
                    GameObject.Find("Object_21").GetComponent<Collider2D>().enabled = true;
                    break;
                case "Ruka":
                    GameObject.Find("Object_22").GetComponent<Collider2D>().enabled = true;
                    break;
                case "Sekira":
                    GameObject.Find("Object_23").GetComponent<Collider2D>().enabled = true;
                    break;
                case "Sat":
                    GameObject.Find("Object_24").GetComponent<Collider2D>().enabled = true;
                    break;
                case "Tricikl":
                    GameObject.Find("Object_25").GetComponent<Collider2D>().enabled = true;
                    break;
                case "Strela":
                    GameObject.Find("Object_26").GetComponent<Collider2D>().enabled = true;
                    break;
                case "Masna":
                    GameObject.Find("Object_27").GetComponent<Collider2D>().enabled = true;
                    break;
                case "Sestar":
                    GameObject.Find("Object_28").GetComponent<Collider2D>().enabled = true;
                    break;
                case "Zaba":
                    GameObject.Find("Object_29").GetComponent<Collider2D>().enabled = true;
                    break;
                case "Kockice":
                    GameObject.Find("Object_30").GetComponent<Collider2D>().enabled = true;
                    break;
                case "Hancuffs":
                    GameObject.Find("Object_31").GetComponent<Collider2D>().enabled = true;
                    break;
                case "Ofinger":
                    GameObject.Find("Object_32").GetComponent<Collider2D>().enabled = true;
                    break;
                case "Naocare":
                    GameObject.Find("Object_33").GetComponent<Collider2D>().enabled = true;
                    break;
                case "Ananas":
                    GameObject.Find("Object_34").GetComponent<Collider2D>().enabled = true;
                    break;
                case "Pescani sat":
                    GameObject.Find("Object_35").GetComponent<Collider2D>().enabled = true;
                    break;
                case "Slon":
                    GameObject.Find("Object_36").GetComponent<Collider2D>().enabled = true;
                    break;
                case "Sesir":
                    GameObject.Find("Object_37").GetComponent<Collider2D>().enabled = true;
                    break;
                case "Suncokret":
                    GameObject.Find("Object_38").GetComponent<Collider2D>().enabled = true;
                    break;
                case "Kos":
                    GameObject.Find("Object_39").GetComponent<Collider2D>().enabled = true;
                    break;
                case "Fenjer":
                    GameObject.Find("Object_40").GetComponent<Collider2D>().enabled = true;
                    break;
                case "Leptir":
                    GameObject.Find("Object_41").GetComponent<Collider2D>().enabled = true;
                    break;
                case "Kruna":
                    GameObject.Find("Object_42").GetComponent<Collider2D>().enabled = true;
                    break;
                case "Sejk":
                    GameObject.Find("Object_43").GetComponent<Collider2D>().enabled = true;
                    break;
                default:
                    break;
            }

            // Removes the entry only after the switch, so the switch and the removal both read the
            // same first entry.
            hiddenObjectsDictionary.Remove(hiddenObjectsDictionary.First().Key);
        }
    }



    /// <summary>
    /// The flags are checked from 2x upward and the first one set wins. When only FillCombo and
    /// ComboByTime change them, one flag is set at a time. Example: with combo4x set and 10 points
    /// per object, pointsSum rises by 40.
    /// </summary>
    public void AddScore(int pointsPerObject)
    {
        if (combos.combo2x)
            pointsSum += 2 * pointsPerObject;
        else if (combos.combo3x)
            pointsSum += 3 * pointsPerObject;
        else if (combos.combo4x)
            pointsSum += 4 * pointsPerObject;
        else if (combos.combo5x)
            pointsSum += 5 * pointsPerObject;
        else if (combos.combo6x)
            pointsSum += 6  * pointsPerObject;
        else
            pointsSum += 1  * pointsPerObject;

        GeneralSettings.pointsSum = pointsSum;
    }


    /// <summary>
    /// Combos section
    /// </summary>
    public void FillCombo()
    {
        if (numberOfHiddenObjects > 0) //ukoliko ostali jos neki nepronadjeni objekti, da se puni na dalje, u suprotnom zavrsiti na combu na kome jeste
        {
            if (combos.comboFull.fillAmount==0) //početak od nulte vrednosti, kreće korak sa x2
            {
                // Each find refills the gauge to 1 and moves one step up the ladder 2x, 3x, 4x,
                // 5x, 6x. Every step after the first needs ComboByTime to have drained the gauge
                // below 1. Example: a first find on an empty gauge sets 2x. A find one second
                // later, with the gauge near 0.67, sets 3x. At 6x, further finds only refill the
                // gauge.
                combos.comboFull.fillAmount = 1;
                combos.combo2x = true;
            }
            else if (combos.comboFull.fillAmount < 1 && combos.combo2x == true)
            {
                combos.comboFull.fillAmount = 1;
                combos.combo2x = false;
                combos.combo3x = true;
            }
            else if (combos.comboFull.fillAmount < 1 && combos.combo3x == true)
            {
                combos.comboFull.fillAmount = 1;
                combos.combo2x = combos.combo3x = false;
                combos.combo4x = true;
            }
            else if (combos.comboFull.fillAmount < 1 && combos.combo4x == true)
            {
                combos.comboFull.fillAmount = 1;
                combos.combo2x = combos.combo3x = combos.combo4x = false;
                combos.combo5x = true;
            }
            else if (combos.comboFull.fillAmount < 1 && combos.combo5x == true)
            {
                combos.comboFull.fillAmount = 1;
                combos.combo2x = combos.combo3x = combos.combo4x = combos.combo5x = false;
                combos.combo6x = true;
            }
            else if (combos.comboFull.fillAmount < 1 && combos.combo6x == true)
            {
                combos.comboFull.fillAmount = 1;
                combos.combo2x = combos.combo3x = combos.combo4x = combos.combo5x = false;
                combos.combo6x = true;
            }
        }

        // The correct sound and the idle-timer reset happen on every call, even when no hidden
        // objects remain.
        SoundManager.Instance.SoundCorrectPlay();
        hints.hintInactivityTime = 10; // resetujemo da ne bi doslo do buga
    }

    /// <summary>
    /// While any multiplier is set, drains the gauge by a third of its length per second, so a full
    /// gauge empties in three seconds. At zero every flag clears and AddScore falls back to 1x. The
    /// rate depends on Time.deltaTime, so this expects one call per frame; at 60 fps each call
    /// removes about 0.0056.
    /// </summary>
    public void ComboByTime()
    {
        if (combos.combo2x)
        {
            combos.comboFull.fillAmount = combos.comboFull.fillAmount - (1 / 3.0f) * Time.deltaTime;
            if (combos.comboFull.fillAmount <= 0)
            {
                combos.combo2x = combos.combo3x = combos.combo4x = combos.combo5x = combos.combo6x = false;
            }
        }
        else if (combos.combo3x)
        {
            combos.combo2x = false;
            combos.comboFull.fillAmount = combos.comboFull.fillAmount - (1 / 3.0f) * Time.deltaTime;
            if (combos.comboFull.fillAmount <= 0)
            {
                combos.combo2x = combos.combo3x = combos.combo4x = combos.combo5x = combos.combo6x = false;
            }
        }
        else if (combos.combo4x)
        {
            combos.combo2x = combos.combo3x = false;
            combos.comboFull.fillAmount = combos.comboFull.fillAmount - (1 / 3.0f) * Time.deltaTime;
            if (combos.comboFull.fillAmount <= 0)
            {
                combos.combo2x = combos.combo3x = combos.combo4x = combos.combo5x = combos.combo6x = false;
            }
        }
        else if (combos.combo5x)
        {
            combos.combo2x = combos.combo3x = combos.combo4x = false;
            combos.comboFull.fillAmount = combos.comboFull.fillAmount - (1 / 3.0f) * Time.deltaTime;
            if (combos.comboFull.fillAmount <= 0)
            {
                combos.combo2x = combos.combo3x = combos.combo4x = combos.combo5x = combos.combo6x = false;
            }
        }
        else if (combos.combo6x)
        {
            combos.combo2x = combos.combo3x = combos.combo4x = combos.combo5x = false;
            combos.comboFull.fillAmount = combos.comboFull.fillAmount - (1 / 3.0f) * Time.deltaTime;
            if (combos.comboFull.fillAmount <= 0)
            {
                combos.combo2x = combos.combo3x = combos.combo4x = combos.combo5x = combos.combo6x = false;
            }
        }
        else //any of combo isn't full, so reset everything
        {
            combos.combo2x = combos.combo3x = combos.combo4x = combos.combo5x = false;
        }
    }

    /// <summary>
    /// Wrong answers
    /// </summary>
    public void WrongAnswer()
    {
        // Each miss reopens the two-second window, adds one to the count, places a pooled marker
        // at the pointer, and drops the combo and any shown hint. Example: five misses, each
        // within two seconds of the one before, reach a count of 5, and the next Update opens the
        // penalty pause.
        isWrongAnswer = true;
        timerForWrongAnswers = 2; //resetujemo vreme koji je odbrojavao (koliko vremena da traje da bi se ubrajali pogresni pritisci)
        if (timerForWrongAnswers >= 0)
        {
            numberOfWrongAnswers++;
        }

        // The marker goes at the pointer's world position, with z fixed at 20.
        Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
        Vector3 pos = ray.origin;

        GameObject wrongAnswerObject = WrongAnswerObjectPooler.instance.GetPooledObject();

        // If the pool has no free object, the method returns here. The count has already risen,
        // but the sound, combo reset and hint reset are skipped for that miss.
        if (wrongAnswerObject == null)
            return;

        wrongAnswerObject.transform.position = new Vector3(pos.x, pos.y, 20);
        wrongAnswerObject.transform.rotation = transform.rotation;
        wrongAnswerObject.SetActive(true);

        SoundManager.Instance.SoundWrongPlay();

        ResetCombo();
        DisableHint();
    }

    public void ResetWrongAnswers()
    {
        // Acts only when at least one miss is counted. It then closes the window and hides every
        // active marker tagged WrongAnswer.
        if (numberOfWrongAnswers > 0)
        {
            numberOfWrongAnswers = 0;
            timerForWrongAnswers = 0;
            isWrongAnswer = false;

            GameObject[] arrayWrong;
            arrayWrong = GameObject.FindGameObjectsWithTag("WrongAnswer");
            if (arrayWrong != null)
            {
                for (int i = 0; i < arrayWrong.Length; i++)
                {
                    arrayWrong[i].SetActive(false);
                }
            }
            else
            {
                Debug.LogWarning("wrongArray is null: " + arrayWrong);
            }
        }
    }

    public void PauseGameOnFiveWrongAnswers()
    {
        // The counters are cleared before PauseGame so the penalty does not fire again once play
        // resumes. PauseGame shows pauseMenu, which is replaced here by penaltyPauseMenu.
        // SendMessage then calls the method named Start on that script's object so its setup runs
        // again.
        if (numberOfWrongAnswers >= 5)
        {
            numberOfWrongAnswers = 0;
            timerForWrongAnswers = 0;
            isWrongAnswer = false;
            PauseGame();

            if (menus.pauseMenu.activeSelf)
            {
                menus.pauseMenu.SetActive(false);
            }

            menuManager.ShowMenu(menus.penaltyPauseMenu);
            scripts.penaltyPauseMenuScript.SendMessage("Start");
        }
    }

    /// <summary>
    /// Combo reset
    /// </summary>
    public void ResetCombo()
    {
        // Clears every multiplier and empties the gauge, so the next find starts again at 2x.
        combos.combo2x = combos.combo3x = combos.combo4x = combos.combo5x = combos.combo6x = false;
        combos.comboFull.fillAmount = 0;
    }

    /// <summary>
    /// Hint section
    /// </summary>
    public void Hint()
    {
        // While a hint already shows, a press only resets the combo and plays the click. Otherwise
        // the hint cost is taken and saved at once, the lost-coins animation restarts from its
        // start on the default layer, and HintTheObject places the marker. With too few coins, the
        // coins-video prompt opens instead.
        if (!hints.hintOn)
        {
            if (GeneralSettings.coins >= GeneralSettings.coinsForHint)
            {
                GeneralSettings.coins -= GeneralSettings.coinsForHint;

                PlayerPrefs.SetInt("coins", GeneralSettings.coins);
                PlayerPrefs.Save();
                hints.lostCoinsAnimator.Play(hints.lostCoinsState, -1, 0);

                HintTheObject();
            }
            else
            {
                Debug.LogWarning("coins<: ");
                BuyCoins();
            }
        }

        ResetCombo();
        SoundManager.Instance.SoundClickPlay();
    }

    private void HintTheObject()
    {
        // Marks the first child of HiddenObjects, in hierarchy order, whose Collider2D is enabled.
        // Every child needs a Collider2D, because GetComponent is used without a check.
        GameObject hiddenObjects = GameObject.Find("HiddenObjects");
        if (hiddenObjects != null)
        {
            int childCount = hiddenObjects.transform.childCount;
            for (int i = 0; i < childCount; i++)
            {
                Transform child = hiddenObjects.transform.GetChild(i);
                if (child.GetComponent<Collider2D>().enabled)
                {
                    GameObject hintObject = HintObjectPooler.instance.GetPooledObject();

                    if (hintObject == null)
                        return;

                    // hintOn is set only once a marker exists, and that starts
                    // DisableHintAfterSeconds' 1.5 second countdown.
                    hints.hintOn = true;

                    hintObject.transform.position = new Vector3(child.position.x, child.position.y, 20);
                    hintObject.transform.rotation = child.rotation;
                    hintObject.SetActive(true);

                    // The button is locked only if the marker is really active in the hierarchy,
                    // which also requires its parents to be active.
                    if (hintObject.activeInHierarchy)
                    {
                        DisableBtnHint();
                    }

                    // da izadje iz petlje, inace se nastavlja i onda se salju tri hint-a umesto jednog
                    break;
                }
            }
        }
        else
        {
            Debug.LogWarning("hiddenObjects is null: " + hiddenObjects);
        }
    }

    /// <summary>
    /// Ends any hint at once. It clears hintOn, restores both timers, hides the active Hint-tagged
    /// markers, and makes the button interactable without checking coins, unlike the timed path.
    /// </summary>
    public void DisableHint()
    {
        hints.hintOn = false;
        hints.hintDisableTime = 1.5f;
        hints.hintInactivityTime = 10f;

        GameObject[] arrayHint;
        arrayHint = GameObject.FindGameObjectsWithTag("Hint");
        if (arrayHint != null)
        {
            for (int i = 0; i < arrayHint.Length; i++)
            {
                arrayHint[i].SetActive(false);
            }

            EnableBtnHint();
        }
        else
        {
            Debug.LogWarning("hintsArray is null: " + arrayHint);
        }
    }

    private void CheckCoinsForHint()
    {
        // Only ever enables the button. Disabling it is left to HintTheObject.
        if (GeneralSettings.coins >= GeneralSettings.coinsForHint)
        {
            EnableBtnHint();
        }
    }

    private void EnableBtnHint()
    {
        hints.btnHint.interactable = true;
    }

    private void DisableBtnHint()
    {
        hints.btnHint.interactable = false;
    }


    /// <summary>
    /// Video for coins
    /// </summary>
    private void BuyCoins()
    {
        // Pauses like PauseGame but without the pause-menu wait. The running clock is stopped at
        // once. Only UnityException is caught.
        try
        {
            //Enabled all the menus
            menuManager.ShowMenu(menus.videoForCoinsMenu);

            // Clearing startGame stops Update's timers, and pauseOn lets Escape call ResumeGame
            // while the prompt shows.
            Variables.startGame = false;
            Variables.pauseOn = true;
            StopAllCoroutines();

            // game1 is hidden while the prompt shows. VideoForCoinsYes and VideoForCoinsNo switch
            // it back on for levels 7 and 8.
            if (games.game1.activeSelf)
            {
                games.game1.SetActive(false);
            }
            ResetCombo();
            DisableHint();
            //SOUNDS
            SoundManager.Instance.BackgroundMusicStop();
            SoundManager.Instance.BackgroundMenuMusicPlay();
            SoundManager.Instance.SoundClickPlay();
        }
        catch (UnityException ex)
        {
            Debug.LogError("ex.Message: " + ex.Message);
        }
    }

    /// <summary>
    /// Asks for the rewarded video, then resumes at once without waiting for the video to finish.
    /// It sets the play flags, shows game1, restarts the level's clock and gameplay music, and
    /// shows the gameplay menu. No coins are added in this method.
    /// </summary>
    public void VideoForCoinsYes()
    {
        //Play unity ADS video in Banner and Interstitial script
        BannerAndInterstital.Instance.WatcUnityAdsVideoForCoins();

        Variables.startGame = true;
        Variables.pauseOn = false;

        if (GeneralSettings.currentLevel == 7)
        {
            if (!games.game1.activeSelf)
            {
                games.game1.SetActive(true);
            }
            StartCoroutine(Playtimer());
        }
        else if (GeneralSettings.currentLevel == 8)
        {
            games.game1.SetActive(true);
            StartCoroutine(CountdownTimer());
        }

        //SOUNDS
        SoundManager.Instance.BackgroundMenuMusicStop();
        SoundManager.Instance.BackgroundMusicPlay();
        SoundManager.Instance.SoundClickPlay();
        SoundManager.Instance.SoundClickPlay();

        //Enabled all the menus
        menuManager.ShowMenu(menus.gamePlayMenu);
    }

    /// <summary>
    /// Same resume steps as VideoForCoinsYes, without the video request.
    /// </summary>
    public void VideoForCoinsNo()
    {
        Variables.startGame = true;
        Variables.pauseOn = false;

        if (GeneralSettings.currentLevel == 7)
        {
            if (!games.game1.activeSelf)
            {
                games.game1.SetActive(true);
            }
            StartCoroutine(Playtimer());
        }
        else if (GeneralSettings.currentLevel == 8)
        {
            if (!games.game1.activeSelf)
            {
                games.game1.SetActive(true);
            }
            StartCoroutine(CountdownTimer());
        }

        //SOUNDS
        SoundManager.Instance.BackgroundMenuMusicStop();
        SoundManager.Instance.BackgroundMusicPlay();
        SoundManager.Instance.SoundClickPlay();
        SoundManager.Instance.SoundClickPlay();

        menuManager.ShowMenu(menus.gamePlayMenu);
    }

    /// <summary>
    /// Mouse input on objects section
    /// </summary>
    /// <param name="v"></param>
    /// <returns></returns>
    public string RaycastFunct2D(Vector3 v)
    {
        // Converts the screen position to world space and casts with a zero direction, which
        // returns a 2D collider that contains that point. Disabled colliders are not hit.
        Vector2 point = Camera.main.ScreenToWorldPoint(v);
        RaycastHit2D hit = Physics2D.Raycast(point, Vector2.zero);

        if (hit.collider != null)
        {
            // Returns the hit object's name, such as Object_5.
            return hit.transform.name;
        }
        // An empty string means no enabled collider was at that point.
        return string.Empty;
    }

}
