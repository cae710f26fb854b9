/*
 * Runs one round of a hidden-object game and the state around it: score, combo multiplier, hints
 * paid for with coins, a penalty for repeated wrong taps, and pause or video-for-coins menus.
 * Awake resets the round and waits startGameTime seconds before StartGame shows the gameplay menu,
 * sets Variables.startGame and starts a count-up timer on level 1 or a 30-second countdown on
 * level 2. While Variables.startGame is true, Update ticks the hint timers and the wrong-answer
 * window and pauses play after five quick misses. A found object goes through ChangeObjectInList,
 * SetAndRemoveText and EnableCollider, which move the next hiddenObjectsDictionary entry into the
 * freed slot and make its scene object clickable for RaycastFunct2D. Pausing, the penalty and the
 * coins menu all clear Variables.startGame and stop this component's coroutines, so each way back
 * into play restarts the matching timer itself.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public class GameControllerLevelTwo : MonoBehaviour
{
    #region Components

    /// <summary>
    /// Scene references grouped by role. Awake writes into items, bingos, hints, menus and
    /// menuManager straight away, so all of them must be assigned before the scene loads or Awake
    /// throws on its first use of a missing one.
    /// </summary>
    public ScriptsL2 scripts;
    public ItemsL2 items;
    public CombosL2 combos;
    public GamesL2 games;
    public MenusL2 menus;
    public HintL2 hints;
    public BingoL2 bingos;

    public MenuManager menuManager;
    
    #endregion

    #region Timer

    /// <summary>
    /// Elapsed seconds for the level 1 count-up timer. minutes and seconds below are shared by both
    /// timers and hold whatever the last tick wrote.
    /// </summary>
    private int playTime;
    private int minutes;
    private int seconds;
    public Text timeText;
    #endregion

    #region Objects references
    private GameObject item1;
    private GameObject item2;
    private GameObject item3;
    private GameObject item4;
    private Text item1text;
    private Text item2text;
    private Text item3text;
    private Text item4text;
    #endregion

    [HideInInspector] public int pointsSum;
    /// <summary>
    /// FillCombo changes the combo only while this is above zero; Awake sets it to 0.
    /// </summary>
    [HideInInspector] public int numberOfHiddenObjects;
    /// <summary>
    /// Read as a queue: SetAndRemoveText shows First().Value in a freed slot, then EnableCollider
    /// enables the object mapped from First().Key and removes that entry.
    /// </summary>
    [HideInInspector] public Dictionary<string, string> hiddenObjectsDictionary;
    [HideInInspector] public float startGameTime;
    /// <summary>
    /// Seconds left in the wrong-answer window. Each WrongAnswer sets it to 2 and Update counts it
    /// down; at zero the miss count clears. Example: misses at 0, 1.5, 3, 4.2 and 5.9 s each land
    /// inside the last window, so the count reaches 5 and the penalty fires; any gap over 2 s
    /// starts counting again from zero.
    /// </summary>
    [HideInInspector] public float timerForWrongAnswers;
    private bool isWrongAnswer;
    [HideInInspector] public int numberOfWrongAnswers;

    private int timeInt;
    /// <summary>
    /// Seconds left on the level 2 countdown. It is set only in Awake, so pausing and resuming
    /// carry on from the same value rather than restarting.
    /// </summary>
    public int TimeInt
    {
        get
        {
            return timeInt;
        }

        set
        {
            timeInt = value;
        }
    }

    /// <summary>
    /// Parallel arrays: ChangeFontForThai swaps entry i of one for entry i of the other, so both
    /// need at least three entries in matching order.
    /// </summary>
    public Font[] normalFonts;
    public Font[] thaiFonts;
    public bool usingThaiFont;

    #region Awake Start Update
    void Awake()
    {
        print("GeneralSettings.currentLevel: " + GeneralSettings.currentLevel);
        // The level is saved to PlayerPrefs at once, before anything else in the round runs.
        PlayerPrefs.SetInt("level", GeneralSettings.currentLevel);
        PlayerPrefs.Save();
        print("game in level " + GeneralSettings.currentLevel + ": " + GeneralSettings.gameNumberInLevel[GeneralSettings.currentLevel]);

        startGameTime = 1.25f;
        // Chained assignment zeroes the hidden-object count, the local score and the shared
        // GeneralSettings score together.
        numberOfHiddenObjects = pointsSum = GeneralSettings.pointsSum = 0;

        // All four list slots start blank; ChangeObjectInList matches slots by their text, so a
        // blank slot matches only an empty value.
        items.item4text.text = items.item3text.text = items.item2text.text = items.item1text.text = string.Empty;

        numberOfWrongAnswers = 0;

        // Stores the hash of the full state path so Animator state info can be compared against it
        // without string lookups.
        bingos.bingoStateHash = Animator.StringToHash("Base Layer.Bingo2Animation");

        // Countdown length in seconds. StartGame prints a literal 30 before the first tick, so
        // changing one needs the other changed too.
        TimeInt = 30;

        #region Hint
        // 1.5 s is how long a bought hint stays visible and 10 s is the idle time before the hint
        // button nudges the player; DisableHintAfterSeconds, HintBtnInactivity and DisableHint
        // reset to these same numbers.
        hints.hintDisableTime = 1.5f;
        hints.hintInactivityTime = 10;
        hints.lostCoinsState = Animator.StringToHash("Base Layer.LoseCoins");
        hints.buyCoinsState = Animator.StringToHash("Base Layer.BuyHints");
        #endregion

        #region MenuManager

        // The same five menus are handed to menuManager as an array and then each is disabled, so
        // the round starts with no overlay showing until StartGame opens the gameplay menu.
        menuManager.disabledObjects = new GameObject[5];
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

        if (!games.game1.activeSelf)
        {
            games.game1.SetActive(true);
        }

        #endregion

        #region Animators

        // Only enables the hint button when coins cover a hint; it never disables it here.
        CheckCoinsForHint();

        #endregion

        #region Sounds
        SoundManager.Instance.BackgroundMenuMusicStop();
        SoundManager.Instance.BackgroundMusicPlay();

        #endregion

        // The delayed part of setup; Variables.startGame stays false until it runs, so Update
        // skips its game checks for the first startGameTime seconds.
        StartCoroutine(StartGame(startGameTime));

        // Runs synchronously inside Awake, before StartGame's delayed body.
        ChangeFontForThai();
    }

    /// <summary>
    /// Swaps every Text between the normal and Thai font sets when the saved language differs from
    /// the current state. usingThaiFont makes repeat calls do nothing until the language changes.
    /// Resources.FindObjectsOfTypeAll also returns inactive Text components, so hidden menus switch
    /// too. A font that is in neither mapping falls back to entry 0 of the target set. Text content
    /// is passed through ThaiFontAdjuster only when switching to Thai; switching back changes fonts
    /// only.
    /// </summary>
    public void ChangeFontForThai()
    {
        if (PlayerPrefs.GetString("choosenLanguage") == "_th" && !usingThaiFont)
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
    /// Opens play after the given delay: shows the gameplay menu, sets Variables.startGame, empties
    /// the combo and zeroes the display counters. A level other than 1 or 2 starts no timer.
    /// </summary>
    IEnumerator StartGame(float startGameTime)
    {
        yield return new WaitForSeconds(startGameTime);

        HelperClass.AdjustThaiLanguageForAllTextComponents();

        menuManager.ShowMenu(menus.gamePlayMenu);

        Variables.startGame = true;

        combos.comboFull.fillAmount = 0f;
        combos.combo2x = combos.combo3x = combos.combo4x = combos.combo5x = combos.combo6x = false;

        playTime = 0;
        seconds = 0;
        minutes = 0;

        if (GeneralSettings.currentLevel == 1)
        {
            StartCoroutine(Playtimer());
        }
        else if (GeneralSettings.currentLevel == 2)
        {
            // Shows 00:30 before the first countdown tick, which is only drawn after a full second
            // has passed.
            timeText.text = string.Format("{0:00}:{1:00}", minutes, 30);
            StartCoroutine(CountdownTimer());
        }
    }

    void Update()
    {
        if (Variables.startGame)
        {
            HintBtnInactivity();
            DisableHintAfterSeconds();

            // The window only drains after a miss; once it reaches zero the count and flag clear,
            // so misses spread more than 2 s apart never add up.
            if (isWrongAnswer)
                timerForWrongAnswers -= Time.deltaTime;

            if (timerForWrongAnswers <= 0)
            {
                timerForWrongAnswers = 0;
                numberOfWrongAnswers = 0;
                isWrongAnswer = false;
            }
            // Checked every frame during play, so the fifth miss inside the window pauses on that
            // same frame.
            PauseGameOnFiveWrongAnswers();
        }
        // Outside the startGame check so Escape can also resume from the pause menu.
        PauseGameOnBackspace();
    }
    #endregion

    #region Pause/Resume Game
    /// <summary>
    /// Unity reports the Android back button as KeyCode.Escape. During the startup delay, when
    /// neither flag is set, the key does nothing.
    /// </summary>
    private void PauseGameOnBackspace()
    {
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
    #endregion

    #region Timer

    /// <summary>
    /// Counts up once a second while play is on. Example: playTime 125 gives seconds 5 and minutes
    /// 2, shown as 02:05; minutes wrap at 60.
    /// </summary>
    IEnumerator Playtimer()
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

    /// <summary>
    /// Counts TimeInt down once a second while play is on. Example: at TimeInt 5 the clock sound
    /// plays, TimeInt becomes 4 and the text reads 00:04. Once TimeInt is 0 the else branch repeats
    /// every second until the loop ends, stopping the clock sound and playing the end sound each
    /// time.
    /// </summary>
    IEnumerator CountdownTimer()
    {
        while (Variables.startGame)
        {
            yield return new WaitForSeconds(1f);
            if (TimeInt > 0)
            {
                if (TimeInt <= 5 && TimeInt > 0)
                {
                    SoundManager.Instance.ClockPlay();
                }
                TimeInt--;
                seconds = TimeInt % 60;
                minutes = (TimeInt / 60) % 60;
                timeText.text = string.Format("{0:00}:{1:00}", minutes, seconds);
            }
            else
            {
                // minutes keeps the value from the last tick that changed it.
                timeText.text = string.Format("{0:00}:{1:00}", minutes, TimeInt);

                SoundManager.Instance.ClockPlayStop();
                SoundManager.Instance.ClockEndPlay();
            }
        }
    }
    #endregion

    #region Hint

    /// <summary>
    /// Three cases per frame. With no hint showing and enough coins the idle time counts down; once
    /// it drops below zero the button animation and sound play and the time goes back to 10, so the
    /// nudge repeats about every 10 s. If a hint is showing or coins are short, the time is held at
    /// 10.
    /// </summary>
    private void HintBtnInactivity()
    {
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
            hints.hintInactivityTime = 10;
        }
    }

    /// <summary>
    /// Hides a shown hint once hintDisableTime runs out. GameObject.FindGameObjectsWithTag returns
    /// only active objects, which are the hints in view. Unlike DisableHint, the button comes back
    /// only if coins still cover another hint.
    /// </summary>
    private void DisableHintAfterSeconds()
    {
        if (hints.hintOn)
        {
            hints.hintDisableTime -= Time.deltaTime;
            if (hints.hintDisableTime <= 0)
            {
                // hintOn is known to be true here, so the toggle sets it to false.
                hints.hintOn = !hints.hintOn;
                GameObject[] hintsArray = GameObject.FindGameObjectsWithTag("Hint");
                for (int i = 0; i < hintsArray.Length; i++)
                {
                    hintsArray[i].SetActive(false);
                }
                hints.hintInactivityTime = 10;
                hints.hintDisableTime = 1.5f;

                CheckCoinsForHint();
            }
        }
    }
    #endregion

    /// <summary>
    /// Polls once per frame until the animator's current layer 0 state reaches normalizedTime 1,
    /// the end of its first play, then hides the game, stops this component's coroutines, clears
    /// combo and hint and switches to menu music.
    /// </summary>
    public IEnumerator WaitForAnimation(Animator animator)
    {
        do
        {
            yield return null;

        } while (animator.GetCurrentAnimatorStateInfo(0).normalizedTime < 1.0f);

        games.game1.SetActive(false);
        StopAllCoroutines();

        ResetCombo();
        DisableHint();

        SoundManager.Instance.BackgroundMusicStop();
        SoundManager.Instance.BackgroundMenuMusicPlay();
        SoundManager.Instance.SoundClickPlay();
    }

    /// <summary>
    /// Clearing Variables.startGame halts both timer loops and the game checks in Update; pauseOn
    /// lets Escape resume.
    /// </summary>
    public void PauseGame()
    {
        menuManager.ShowMenu(menus.pauseMenu);

        Variables.startGame = false;
        Variables.pauseOn = true;
        // The timer stops at once, so a resume before the menu's animation ends leaves no old loop running.
        StopAllCoroutines();

        StartCoroutine(WaitForAnimation(menus.pauseMenu.GetComponent<Animator>()));
        BannerAndInterstital.Instance.ShowBanner();
    }

    /// <summary>
    /// Does not set the play flags itself: WaitForPauseMenuToClose sets them once both pause menus
    /// are inactive, so the timers and game checks stay off until the menu has closed.
    /// </summary>
    public void ResumeGame()
    {
        BannerAndInterstital.Instance.HideBanner();

        menuManager.ShowMenu(menus.gamePlayMenu);
        StartCoroutine(WaitForPauseMenuToClose());

        if(!games.game1.activeSelf)
        {
            games.game1.SetActive(true);
        }

        SoundManager.Instance.BackgroundMenuMusicStop();
        SoundManager.Instance.BackgroundMusicPlay();
        SoundManager.Instance.SoundClickPlay();
    }

    /// <summary>
    /// Waits on both menus, so returning from the penalty also waits for the penalty menu to close.
    /// The timer restarts from the current TimeInt or playTime.
    /// </summary>
    IEnumerator WaitForPauseMenuToClose()
    {
        do
        {
            yield return null;

        } while (menus.pauseMenu.activeSelf || menus.penaltyPauseMenu.activeSelf);

        Variables.startGame = true;
        Variables.pauseOn = false;

        if (GeneralSettings.currentLevel == 1)
        {
            StartCoroutine(Playtimer());
        }
        else if (GeneralSettings.currentLevel == 2)
        {
            StartCoroutine(CountdownTimer());
        }
    }

    /// <summary>
    /// Only value is compared; the first slot whose text equals it is refilled. If no slot matches,
    /// nothing changes and no new object is enabled. With duplicate texts the lowest slot wins.
    /// </summary>
    public void ChangeObjectInList(string key, string value)
    {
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
    /// The slot text must be read from First() before EnableCollider runs, because EnableCollider
    /// removes that entry. With the queue empty the slot is blanked and plays the disappear
    /// animation instead, and EnableCollider then does nothing.
    /// </summary>
    private void SetAndRemoveText(Text itemText, GameObject itemAnimationHolder)
    {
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
        EnableCollider();
    }

    /// <summary>
    /// Enables the collider on the scene object mapped from the first queued key and then removes
    /// that entry. GameObject.Find returns only active objects. Example: first key "Konj" enables
    /// the collider on Object_3. A key with no case enables nothing but is still removed; an empty
    /// queue leaves everything as is.
    /// </summary>
    public void EnableCollider()
    {
        if (hiddenObjectsDictionary.Count > 0)
        {
            switch (hiddenObjectsDictionary.First().Key)
            {
                case "Kola":
                    GameObject
                        .Find("Object_1")
                        .GetComponent<Collider2D>()
                        .enabled = true;
                    break;
                case "Brod":
                    GameObject
                        .Find("Object_2")
                        .GetComponent<Collider2D>()
                        .enabled = true;
                    break;
                case "Konj":
                    GameObject
                        .Find("Object_3")
                        .GetComponent<Collider2D>()
                        .enabled = true;
                    break;
                case "Masna":
                    GameObject
                        .Find("Object_4")
                        .GetComponent<Collider2D>()
                        .enabled = true;
                    break;
                case "Klavir":
                    GameObject
                        .Find("Object_5")
                        .GetComponent<Collider2D>()
                        .enabled = true;
                    break;
                case "Cizma":
                    GameObject
                        .Find("Object_6")
                        .GetComponent<Collider2D>()
                        .enabled = true;
                    break;
                case "Sesir":
                    GameObject
                        .Find("Object_7")
                        .GetComponent<Collider2D>()
                        .enabled = true;
                    break;
                case "Suncokret":
                    GameObject
                        .Find("Object_8")
                        .GetComponent<Collider2D>()
                        .enabled = true;
                    break;
                case "Violina":
                    GameObject
                        .Find("Object_9")
                        .GetComponent<Collider2D>()
                        .enabled = true;
                    break;
                case "Beli luk":
                    GameObject
                        .Find("Object_10")
                        .GetComponent<Collider2D>()
                        .enabled = true;
                    break;
                case "Buba":
                    GameObject
                        .Find("Object_11")
                        .GetComponent<Collider2D>()
                        .enabled = true;
                    break;
                case "Naocare":
                    GameObject
                        .Find("Object_12")
                        .GetComponent<Collider2D>()
                        .enabled = true;
                    break;
                case "Patkica":
                    GameObject
                        .Find("Object_13")
                        .GetComponent<Collider2D>()
                        .enabled = true;
                    break;
                case "Dinamit":
                    GameObject
                        .Find("Object_14")
                        .GetComponent<Collider2D>()
                        .enabled = true;
                    break;
                case "Paradajz":
                    GameObject
                        .Find("Object_15")
                        .GetComponent<Collider2D>()
                        .enabled = true;
                    break;
                case "Oklagija":
                    GameObject
                        .Find("Object_16")
                        .GetComponent<Collider2D>()
                        .enabled = true;
                    break;
                case "Maska":
                    GameObject
                        .Find("Object_17")
                        .GetComponent<Collider2D>()
                        .enabled = true;
                    break;
                case "Zvezda":
                    GameObject
                        .Find("Object_18")
                        .GetComponent<Collider2D>()
                        .enabled = true;
                    break;
                case "Katanac":
                    GameObject
                       .Find("Object_19")
                       .GetComponent<Collider2D>()
                       .enabled = true;
                    break;
                case "Sekira":
                    GameObject
                        .Find("Object_20")
                        .GetComponent<Collider2D>()
                        .enabled = true;
                    break;
                case "Lolipop":
                    GameObject
                        .Find("Object_21")
                        .GetComponent<Collider2D>()
                        .enabled = true;
                    break;
                case "Strela":
                    GameObject
                        .Find("Object_22")
                        .GetComponent<Collider2D>()
                        .enabled = true;
                    break;
                case "Sargarepa":
                    GameObject
                        .Find("Object_23")
                        .GetComponent<Collider2D>()
                        .enabled = true;
                    break;
                case "Pehar":
                    GameObject
                        .Find("Object_24")
                        .GetComponent<Collider2D>()
                        .enabled = true;
                    break;
                case "Koktel":
                    GameObject
                        .Find("Object_25")
                        .GetComponent<Collider2D>()
                        .enabled = true;
                    break;
                case "Zaba":
                    GameObject
                        .Find("Object_26")
                        .GetComponent<Collider2D>()
                        .enabled = true;
                    break;
                case "Rucni sat":
                    GameObject
                        .Find("Object_27")
                        .GetComponent<Collider2D>()
                        .enabled = true;
                    break;
                case "Skoljka":
                    GameObject
                        .Find("Object_28")
                        .GetComponent<Collider2D>()
                        .enabled = true;
                    break;
                case "Bubanj":
                    GameObject
                        .Find("Object_29")
                        .GetComponent<Collider2D>()
                        .enabled = true;
                    break;
                case "Sova":
                    GameObject
                        .Find("Object_30")
                        .GetComponent<Collider2D>()
                        .enabled = true;
                    break;
                case "Pecurka":
                    GameObject
                       .Find("Object_31")
                       .GetComponent<Collider2D>()
                       .enabled = true;
                    break;
                case "Zastava":
                    GameObject
                      .Find("Object_32")
                      .GetComponent<Collider2D>()
                      .enabled = true;
                    break;
                case "Dvogled":
                    GameObject
                      .Find("Object_33")
                      .GetComponent<Collider2D>()
                      .enabled = true;
                    break;
                case "Makaze":
                    GameObject
                      .Find("Object_34")
                      .GetComponent<Collider2D>()
                      .enabled = true;
                    break;
                case "Sestar":
                    GameObject
                        .Find("Object_35")
                        .GetComponent<Collider2D>()
                        .enabled = true;
                    break;
                case "Puz":
                    GameObject
                      .Find("Object_36")
                      .GetComponent<Collider2D>()
                      .enabled = true;
                    break;
                case "Jelkica":
                    GameObject
                        .Find("Object_37")
                        .GetComponent<Collider2D>()
                        .enabled = true;
                    break;
                case "Sladoled":
                    GameObject
                      .Find("Object_38")
                      .GetComponent<Collider2D>()
                      .enabled = true;
                    break;
                case "Pero":
                    GameObject
                      .Find("Object_39")
                      .GetComponent<Collider2D>()
                      .enabled = true;
                    break;
                default:
                    break;
            }
            // Removal follows the switch on every path, default included, so each call uses up one
            // queued entry.
            hiddenObjectsDictionary.Remove(hiddenObjectsDictionary.First().Key);
        }
    }

    /// <summary>
    /// The multiplier comes from the first flag set, checked from 2x to 6x; with none set it is 1.
    /// Example: combo4x set and 10 points per object adds 40. The total is mirrored to
    /// GeneralSettings.pointsSum after each call.
    /// </summary>
    public void AddScore(int pointsPerObject)
    {
        if (combos.combo2x)
        {
            pointsSum += 2 * pointsPerObject;
        }
        else if (combos.combo3x)
        {
            pointsSum += 3 * pointsPerObject;
        }
        else if (combos.combo4x)
        {
            pointsSum += 4 * pointsPerObject;
        }
        else if (combos.combo5x)
        {
            pointsSum += 5 * pointsPerObject;
        }
        else if (combos.combo6x)
        {
            pointsSum += 6 * pointsPerObject;
        }
        else
        {
            pointsSum += 1 * pointsPerObject;
        }
        GeneralSettings.pointsSum = pointsSum;
    }

    #region Combos

    /// <summary>
    /// A find on an empty bar starts 2x; a find while the bar is part drained moves up one level
    /// and refills it. Example: a find sets fill 1 at 2x; after 1.5 s of ComboByTime the fill is
    /// 0.5, so the next find gives 3x at fill 1. At 6x a find only refills the bar. With the bar
    /// exactly full nothing changes. The correct sound plays even when numberOfHiddenObjects is 0.
    /// </summary>
    public void FillCombo()
    {
        if (numberOfHiddenObjects > 0)
        {
            if (combos.comboFull.fillAmount == 0f)
            {
                combos.comboFull.fillAmount = 1;
                combos.combo2x = true;
            }
            else if (combos.comboFull.fillAmount < 1 && combos.combo2x)
            {
                combos.comboFull.fillAmount = 1;
                combos.combo2x = false;
                combos.combo3x = true;

            }
            else if (combos.comboFull.fillAmount < 1 && combos.combo3x)
            {
                combos.comboFull.fillAmount = 1;
                combos.combo2x = combos.combo3x = false;
                combos.combo4x = true;

            }
            else if (combos.comboFull.fillAmount < 1 && combos.combo4x)
            {
                combos.comboFull.fillAmount = 1;
                combos.combo2x = combos.combo3x = combos.combo4x = false;
                combos.combo5x = true;
            }
            else if (combos.comboFull.fillAmount < 1 && combos.combo5x)
            {
                combos.comboFull.fillAmount = 1;
                combos.combo2x = combos.combo3x = combos.combo4x = combos.combo5x = false;
                combos.combo6x = true;
            }
            else if (combos.comboFull.fillAmount < 1 && combos.combo6x)
            {
                combos.comboFull.fillAmount = 1;
                combos.combo2x = combos.combo3x = combos.combo4x = combos.combo5x = false;
                combos.combo6x = true;
            }
        }
        SoundManager.Instance.SoundCorrectPlay();
    }

    /// <summary>
    /// Drains the bar by a third per second of Time.deltaTime, so at one call per frame a full bar
    /// lasts 3 s; at zero or below every flag clears. Each branch also clears the lower flags so
    /// only one multiplier stays set.
    /// </summary>
    public void ComboByTime()
    {
        if (combos.combo2x)
        {
            combos.comboFull.fillAmount -= 1f / 3f * Time.deltaTime;
            if (combos.comboFull.fillAmount <= 0)
                combos.combo2x = combos.combo3x = combos.combo4x = combos.combo5x = combos.combo6x = false;
        }
        else if (combos.combo3x)
        {
            combos.combo2x = false;
            combos.comboFull.fillAmount -= 1f / 3f * Time.deltaTime;
            if (combos.comboFull.fillAmount <= 0)
                combos.combo2x = combos.combo3x = combos.combo4x = combos.combo5x = combos.combo6x = false;
        }
        else if (combos.combo4x)
        {
            combos.combo2x = combos.combo3x = false;
            combos.comboFull.fillAmount -= 1f / 3f * Time.deltaTime;
            if (combos.comboFull.fillAmount <= 0)
                combos.combo2x = combos.combo3x = combos.combo4x = combos.combo5x = combos.combo6x = false;
        }
        else if (combos.combo5x)
        {
            combos.combo2x = combos.combo3x = combos.combo4x = false;
            combos.comboFull.fillAmount -= 1f / 3f * Time.deltaTime;
            if (combos.comboFull.fillAmount <= 0)
                combos.combo2x = combos.combo3x = combos.combo4x = combos.combo5x = combos.combo6x = false;
        }
        else if (combos.combo6x)
        {
            combos.combo2x = combos.combo3x = combos.combo4x = combos.combo5x = false;
            combos.comboFull.fillAmount -= 1f / 3f * Time.deltaTime;
            if (combos.comboFull.fillAmount <= 0)
                combos.combo2x = combos.combo3x = combos.combo4x = combos.combo5x = combos.combo6x = false;
        }
        else
        {
            combos.combo2x = combos.combo3x = combos.combo4x = combos.combo5x = false;
        }
    }

    /// <summary>
    /// Every call restarts the 2-second window and adds one miss. A pooled marker is placed at the
    /// tap's x and y with z 20. If the pool has none free the method returns early, after the miss
    /// is counted but before the sound, combo reset and hint reset.
    /// </summary>
    public void WrongAnswer()
    {
        isWrongAnswer = true;
        timerForWrongAnswers = 2f;

        if (timerForWrongAnswers >= 0)
        {
            numberOfWrongAnswers++;
        }

        Ray wrongRay = Camera.main.ScreenPointToRay(Input.mousePosition);
        Vector3 rayPos = wrongRay.origin;

        GameObject wrongAnswerObject = WrongAnswerObjectPooler.instance.GetPooledObject();

        if (wrongAnswerObject == null)
        {
            return;
        }
        else
        {
            wrongAnswerObject.transform.position = new Vector3(rayPos.x, rayPos.y, 20);
            wrongAnswerObject.transform.rotation = transform.rotation;
            wrongAnswerObject.SetActive(true);
        }

        SoundManager.Instance.SoundWrongPlay();
        ResetCombo();
        DisableHint();
    }

    /// <summary>
    /// Acts only when misses are counted, then clears the window and hides every active marker
    /// tagged WrongAnswer.
    /// </summary>
    public void ResetWrongAnswers()
    {
        if (numberOfWrongAnswers > 0)
        {
            numberOfWrongAnswers = 0;
            timerForWrongAnswers = 0;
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
            {
                Debug.LogWarning("wrongArray is null: " + wrongArray);
            }
        }
    }

    /// <summary>
    /// Counters clear first so the penalty fires once per five misses. PauseGame opens the pause
    /// menu, which is then swapped for the penalty menu. SendMessage("Start") calls Start on every
    /// MonoBehaviour of that object, running the penalty script's setup again each time.
    /// </summary>
    public void PauseGameOnFiveWrongAnswers()
    {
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
    #endregion

    #region Hint

    /// <summary>
    /// Clears every multiplier and empties the bar, so AddScore falls back to 1x.
    /// </summary>
    public void ResetCombo()
    {
        combos.combo2x = combos.combo3x = combos.combo4x = combos.combo5x = combos.combo6x = false;
        combos.comboFull.fillAmount = 0f;
    }

    /// <summary>
    /// With no hint showing, coins are charged and saved before HintTheObject runs; short coins
    /// open the video-for-coins menu instead. The combo resets and the click plays on every call,
    /// even when a hint is already showing.
    /// </summary>
    public void Hint()
    {
        if (!hints.hintOn)
        {
            if (GeneralSettings.coins >= GeneralSettings.coinsForHint)
            {
                GeneralSettings.coins -= GeneralSettings.coinsForHint;
                PlayerPrefs.SetInt("coins", GeneralSettings.coins);
                PlayerPrefs.Save();

                // Layer -1 and time 0 restart the lost-coins state from its beginning even if it
                // is still playing.
                hints.lostCoinsAnimator.Play(hints.lostCoinsState, -1, 0f);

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

    /// <summary>
    /// Marks the first child of HiddenObjects whose collider is enabled, which is an object
    /// EnableCollider has made findable. If the pool is empty or no child is enabled, the coins
    /// charged in Hint are not returned and no hint appears.
    /// </summary>
    private void HintTheObject()
    {
        GameObject hiddenObjects = GameObject.Find("HiddenObjects");

        if (hiddenObjects != null)
        {
            int children = hiddenObjects.transform.childCount;
            for (int i = 0; i < children; i++)
            {
                if (hiddenObjects.transform.GetChild(i).GetComponent<Collider2D>().enabled)
                {
                    
                    GameObject hintsGameObject = HintObjectPooler.instance.GetPooledObject();

                    if (hintsGameObject == null)
                    {
                        return;
                    }
                    else
                    {
                        hints.hintOn = true;
                        hintsGameObject.transform.position = new Vector3(hiddenObjects.transform.GetChild(i).transform.position.x, hiddenObjects.transform.GetChild(i).transform.position.y, 20);
                        hintsGameObject.transform.rotation = hiddenObjects.transform.GetChild(i).transform.rotation;
                        hintsGameObject.SetActive(true);

                        // The button is locked only if the hint is really visible, meaning its
                        // parents are active too.
                        if (hintsGameObject.activeInHierarchy)
                        {
                            DisableBtnHint();
                        }
                    }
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
    /// Puts the hint timers back to their Awake values, hides active Hint-tagged objects and
    /// unlocks the button whatever the coin count.
    /// </summary>
    public void DisableHint()
    {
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
            EnableBtnHint();
        }
        else
        {
            Debug.LogWarning("hintsArray is null: " + hintsArray);
        }
    }

    private void CheckCoinsForHint()
    {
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
    #endregion

    #region Buy Coins

    /// <summary>
    /// Opens the video-for-coins menu and pauses play the same way PauseGame does, but hides the
    /// game and switches music at once instead of waiting for a menu animation.
    /// </summary>
    private void BuyCoins()
    {
        try
        {
            menuManager.ShowMenu(menus.videoForCoinsMenu);

            // Same pause flags as PauseGame. The timer stops here, so an answer given within a
            // second does not leave the old loop running beside the new one.
            Variables.startGame = false;
            Variables.pauseOn = true;
            StopAllCoroutines();

            if (games.game1.activeSelf)
            {
                games.game1.SetActive(false);
            }
            ResetCombo();
            DisableHint();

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
    /// Play resumes right after the ad call returns, with the flags set and the timer restarted
    /// from the current TimeInt or playTime. The click sound is played twice.
    /// </summary>
    public void VideoForCoinsYes()
    {
        BannerAndInterstital.Instance.WatcUnityAdsVideoForCoins();
        Variables.startGame = true;
        Variables.pauseOn = false;

        if (GeneralSettings.currentLevel == 1)
        {
            if (!games.game1.activeSelf)
            {
                games.game1.SetActive(true);
            }
            StartCoroutine(Playtimer());
        }
        else if (GeneralSettings.currentLevel == 2)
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

    /// <summary>
    /// Same resume as VideoForCoinsYes without the ad; game1 is re-activated only if it was hidden.
    /// </summary>
    public void VideoForCoinsNo()
    {
        Variables.startGame = true;
        Variables.pauseOn = false;
        if (GeneralSettings.currentLevel == 1)
        {
            if (!games.game1.activeSelf)
            {
                games.game1.SetActive(true);
            }
            StartCoroutine(Playtimer());
        }
        else if (GeneralSettings.currentLevel == 2)
        {
            if (!games.game1.activeSelf)
            {
                games.game1.SetActive(true);
            }
            StartCoroutine(CountdownTimer());
        }
        SoundManager.Instance.BackgroundMenuMusicStop();
        SoundManager.Instance.BackgroundMusicPlay();
        SoundManager.Instance.SoundClickPlay();
        SoundManager.Instance.SoundClickPlay();

        menuManager.ShowMenu(menus.gamePlayMenu);
    }
    #endregion

    /// <summary>
    /// A zero-direction 2D raycast hits only a collider overlapping the tapped world point, so
    /// objects are hit only after EnableCollider has turned their colliders on. Returns the hit
    /// object's name, or an empty string on a miss.
    /// </summary>
    public string RaycastFunct2D(Vector3 v)
    {
        Vector2 wp = Camera.main.ScreenToWorldPoint(v);
        RaycastHit2D hit = Physics2D.Raycast(wp, Vector2.zero);
        if (hit.collider != null)
        {
            return hit.transform.name;
        }
        else
        {
            return string.Empty;
        }
    }
}
