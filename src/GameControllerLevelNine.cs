/*
 * Runs one hidden-object level. On wake it resets score, wrong-answer and hint state, hides every
 * registered menu and shows the play area, then after a short delay shows the gameplay menu and
 * starts a count-up timer on world 2 level 6 or a 30-second countdown on level 7. While the shared
 * static flag Variables.startGame is set, Update ticks the hint timers and the wrong-answer window
 * each frame, and pauses with a penalty menu after five misses that each come within two seconds
 * of the last. A found object refills its list slot from hiddenObjectsDictionary and enables the
 * collider of the next object to find, while AddScore, FillCombo and ComboByTime run a score
 * multiplier ladder. Pause, resume, hint purchase and the ad-video choice flip Variables.startGame
 * and Variables.pauseOn and restart timer coroutines that StopAllCoroutines cuts off.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System;
using UnityEngine;
using UnityEngine.UI;

public class GameControllerLevelNine : MonoBehaviour
{
    /// <summary>
    /// Inspector-assigned groups of scene references; every method reaches menus, combo flags, hint
    /// state and list slots through these.
    /// </summary>
    public ScriptsL9 scripts;
    public ItemsL9 items;
    public CombosL9 combos;
    public GamesL9 games;
    public MenusL9 menus;
    public HintL9 hints;
    public BingoL9 bingos;
    public MenuManager menuManager;
    /// <summary>
    /// playTime counts elapsed seconds for the count-up timer; minutes and seconds are derived from
    /// it or from timeInt just before each display update.
    /// </summary>
    private int playTime;
    private int minutes;
    private int seconds;
    public Text timeText;
    private GameObject item1, item2, item3, item4;
    private Text item1text, item2text, item3text, item4text;
    [HideInInspector]
    public int pointsSum;
    [HideInInspector]
    public int numberOfHiddenObjects;
    [HideInInspector]
    public Dictionary<string, string> hiddenObjectsDictionary;
    [HideInInspector]
    public float startGameTime = 1.25f;
    [HideInInspector]
    public float timerForWrongAnswers = 0;
    private bool isWrongAnswer = false;
    [HideInInspector]
    public int numberOfWrongAnswers = 0;
    /// <summary>
    /// Seconds left on the level 7 countdown; WaitForPauseMenuToClose and the video handlers
    /// restart the countdown from the current value, not from 30.
    /// </summary>
    private int timeInt = 30;

    public int TimeInt { get => timeInt; set => timeInt = value; }

    /// <summary>
    /// Parallel arrays read at indices 0 to 2: the font at index i in one set is swapped for the
    /// font at the same index in the other.
    /// </summary>
    public Font[] normalFonts, thaiFonts;
    /// <summary>
    /// Current font state, so ChangeFontForThai only swaps fonts when the saved language and this
    /// flag disagree.
    /// </summary>
    public bool usingThaiFont = false;

    void Awake()
    {
        // Saves the current world 2 level to PlayerPrefs at once, before any setup that follows.
        PlayerPrefs.SetInt("world2Level", GeneralSettings.world2CurrentLevel);
        PlayerPrefs.Save();
        print("game in level " + GeneralSettings.world2CurrentLevel + ": " + GeneralSettings.world2GameNumberInLevel[GeneralSettings.world2CurrentLevel]);
        startGameTime = 1.25f;
        // Chained assignment zeroes the local score, the hidden-object count and the shared
        // world2PointsSum together.
        pointsSum = numberOfHiddenObjects = GeneralSettings.world2PointsSum = 0;

        items.item1text.text = items.item2text.text = items.item3text.text = items.item4text.text = string.Empty;
        timerForWrongAnswers = 0;
        numberOfWrongAnswers = 0;

        // Animator.StringToHash turns the full state path into the integer id that animator calls
        // take in place of the name.
        bingos.bingoStateHash = Animator.StringToHash("Base Layer.Bingo2Animation");
        timeInt = 30;

        // The hint marker stays up 1.5 s, and the hint button is nudged after 10 s without a hint;
        // DisableHint and DisableHintAfterSeconds restore these same values.
        hints.hintDisableTime = 1.5f;
        hints.hintInactivityTime = 10f;
        hints.lostCoinsState = Animator.StringToHash("Base Layer.LoseCoins");
        hints.buyCoinsState = Animator.StringToHash("Base Layer.BuyHints");

        // Registers the five menus with menuManager and then hides each, so no menu is visible
        // until StartGame shows the gameplay menu.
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

        if (games.game1.activeSelf == false)
        {
            games.game1.SetActive(true);
        }

        // Only turns the hint button on when coins cover a hint; it does not turn it off when they
        // fall short.
        CheckCoinsForHint();

        SoundManager.Instance.BackgroundMenuMusicStop();
        SoundManager.Instance.BackgroundMusicPlay();

        // StartGame resumes only after the delay, so ChangeFontForThai runs first, in this same
        // frame.
        StartCoroutine(StartGame(startGameTime));
        ChangeFontForThai();
    }

    /// <summary>
    /// Swaps the font of every Text that Resources.FindObjectsOfTypeAll returns, which includes
    /// inactive ones, whenever the saved "choosenLanguage" value disagrees with usingThaiFont. A
    /// font not found in the source set falls back to index 0 of the target set. Moving to the
    /// thaiFonts set also passes each text through ThaiFontAdjuster.Adjust; moving back changes
    /// fonts only and leaves the text as it is.
    /// </summary>
    public void ChangeFontForThai()
    {
        if (PlayerPrefs.GetString("choosenLanguage") == "_th" && !usingThaiFont)
        {
            usingThaiFont = true;
            Text[] allObjects = Resources.FindObjectsOfTypeAll<Text>();
            for (int i = 0; i < allObjects.Length; i++)
            {
                if (allObjects[i].font == normalFonts[0])
                {
                    allObjects[i].font = thaiFonts[0];
                }
                else if (allObjects[i].font == normalFonts[1])
                {
                    allObjects[i].font = thaiFonts[1];
                }
                else if (allObjects[i].font == normalFonts[2])
                {
                    allObjects[i].font = thaiFonts[2];
                }
                else
                    allObjects[i].font = thaiFonts[0];
                allObjects[i].text = ThaiFontAdjuster.Adjust(allObjects[i].text);
            }
        }
        // The first block sets usingThaiFont to true only when the language is "_th", so this
        // block cannot also run in the same call.
        if (PlayerPrefs.GetString("choosenLanguage") != "_th" && usingThaiFont)
        {
            usingThaiFont = false;
            Text[] allObjects = Resources.FindObjectsOfTypeAll<Text>();
            for (int i = 0; i < allObjects.Length; i++)
            {
                if (allObjects[i].font == thaiFonts[0])
                {
                    allObjects[i].font = normalFonts[0];
                }
                else if (allObjects[i].font == thaiFonts[1])
                {
                    allObjects[i].font = normalFonts[1];
                }
                else if (allObjects[i].font == thaiFonts[2])
                {
                    allObjects[i].font = normalFonts[2];
                }
                else
                {
                    allObjects[i].font = normalFonts[0];
                }
            }
        }
    }

    /// <summary>
    /// After the delay it sets Variables.startGame, which turns on Update's per-frame logic and
    /// keeps the timer loops running, and clears the combo and the timer counters. A level other
    /// than 6 or 7 starts no timer coroutine.
    /// </summary>
    private IEnumerator StartGame(float startGameTime)
    {
        yield return new WaitForSeconds(startGameTime);

        HelperClass.AdjustThaiLanguageForAllTextComponents();

        menuManager.ShowMenu(menus.gamePlayMenu);
        Variables.startGame = true;
        combos.comboFull.fillAmount = 0;
        combos.combo2x = combos.combo3x = combos.combo4x = combos.combo5x = combos.combo6x = false;
        playTime = 0;
        seconds = 0;
        minutes = 0;

        if (GeneralSettings.world2CurrentLevel == 6)
        {
            StartCoroutine(Playtimer());
        }
        else if (GeneralSettings.world2CurrentLevel == 7)
        {
            // Shows 00:30 to match the timeInt value of 30 set in Awake, before the first tick.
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

            // Example: a miss at t=0 sets the window to 2 s, and a second miss at t=1.5 resets it
            // to 2 s with the count at 2. With no miss after that, the count clears near t=3.5.
            if (isWrongAnswer)
            {
                timerForWrongAnswers -= Time.deltaTime;
            }
            if (timerForWrongAnswers <= 0)
            {
                timerForWrongAnswers = 0;
                numberOfWrongAnswers = 0;
                isWrongAnswer = false;
            }
            // Runs after the window check, so a count cleared this frame cannot trigger the
            // penalty pause.
            PauseGameOnFiveWrongAnswers();
        }
        // Called outside the startGame check so the key can also resume from a pause.
        PauseGameOnBackspace();
    }

    /// <summary>
    /// Escape toggles the game: it pauses while play is on and resumes while pauseOn is set. During
    /// the start delay neither flag is set, so the key does nothing.
    /// </summary>
    private void PauseGameOnBackspace()
    {
        if (Input.GetKeyUp(KeyCode.Escape))
        {
            if (Variables.startGame == true)
            {
                PauseGame();
            }
            else if (Variables.pauseOn == true)
            {
                ResumeGame();
            }
        }
    }

    /// <summary>
    /// Each second adds one to playTime and shows it as mm:ss. For example, 125 shows 02:05, and
    /// minutes wrap at 60, so 3600 shows 00:00. The loop checks startGame only after each wait.
    /// </summary>
    IEnumerator Playtimer()
    {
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
    /// Counts timeInt down once per second. For example, at 5 it plays the clock sound, drops to 4
    /// and shows 00:04. The clock sounds on the ticks that start at 5 through 1. Once timeInt is 0,
    /// every further second rewrites 00:00 and plays the end sound again while play continues.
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
                // Here timeInt is 0 and minutes was last set to 0, so the text reads 00:00.
                timeText.text = string.Format("{0:00}:{1:00}", minutes, timeInt);
                SoundManager.Instance.ClockPlayStop();
                SoundManager.Instance.ClockEndPlay();
            }
        }
    }

    /// <summary>
    /// While the hint is off and coins cover it, the idle timer runs down. Once it goes below zero,
    /// the button animation and sound play and the timer goes back to 10 s. A visible hint or too
    /// few coins holds it at 10 s. FillCombo also resets it, so each correct find delays the nudge.
    /// </summary>
    private void HintBtnInactivity()
    {
        if (hints.hintInactivityTime >= 0 && !hints.hintOn && GeneralSettings.coins >= GeneralSettings.coinsForHint)
            hints.hintInactivityTime -= Time.deltaTime;
        else if (!hints.hintOn && GeneralSettings.coins >= GeneralSettings.coinsForHint)
        {
            hints.buttonHintAnimHolder.GetComponent<Animation>().Play();
            SoundManager.Instance.SoundHintInactivity();
            hints.hintInactivityTime = 10f;
        }
        else if (hints.hintOn || GeneralSettings.coins < GeneralSettings.coinsForHint)
            hints.hintInactivityTime = 10f;

    }

    /// <summary>
    /// Counts down the hint's 1.5 s lifetime. At the end it hides every object tagged "Hint",
    /// restores both hint timers and turns the button back on if coins still cover a hint.
    /// </summary>
    private void DisableHintAfterSeconds()
    {
        if (hints.hintOn)
        {
            hints.hintDisableTime -= Time.deltaTime;
            if (hints.hintDisableTime <= 0)
            {
                hints.hintOn = !hints.hintOn;
                GameObject[] hintsArray = GameObject.FindGameObjectsWithTag("Hint");
                for (int i = 0; i < hintsArray.Length; i++)
                    hintsArray[i].SetActive(false);
                hints.hintInactivityTime = 10f;
                hints.hintDisableTime = 1.5f;
                CheckCoinsForHint();
            }
        }
    }

    /// <summary>
    /// Waits at least one frame, then until layer 0 of the animator reaches the end of its current
    /// state's first loop (normalizedTime 1). After that it hides the play area, stops the timers,
    /// clears combo and hint, and switches to menu music.
    /// </summary>
    public IEnumerator WaitForAnimation(Animator animator)
    {
        do
        {
            yield return null;
        } while (animator.GetCurrentAnimatorStateInfo(0).normalizedTime < 1f);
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
        // Clearing startGame stops Update's gameplay logic; the timer loops are stopped by
        // StopAllCoroutines below.
        menuManager.ShowMenu(menus.pauseMenu);
        Variables.startGame = false;
        Variables.pauseOn = true;
        // The timer stops at once, so a resume before the menu's animation ends leaves no old loop running.
        StopAllCoroutines();
        StartCoroutine(WaitForAnimation(menus.pauseMenu.GetComponent<Animator>()));

        BannerAndInterstital.Instance.ShowBanner();
    }

    public void ResumeGame()
    {
        BannerAndInterstital.Instance.HideBanner();
        menuManager.ShowMenu(menus.gamePlayMenu);
        // Play state is not restored here; the waiter sets the flags and restarts the timer only
        // after the pause menus have closed, and Update skips gameplay until then.
        StartCoroutine(WaitForPauseMenuToClose());
        if (games.game1.activeSelf == false)
        {
            games.game1.SetActive(true);
        }
        SoundManager.Instance.BackgroundMenuMusicStop();
        SoundManager.Instance.BackgroundMusicPlay();
        SoundManager.Instance.SoundClickPlay();
    }

    private IEnumerator WaitForPauseMenuToClose()
    {
        do
        {
            yield return null;
        } while (menus.pauseMenu.activeSelf || menus.penaltyPauseMenu.activeSelf);
        Variables.startGame = true;
        Variables.pauseOn = false;

        if (GeneralSettings.world2CurrentLevel == 6)
        {
            StartCoroutine(Playtimer());
        }
        else if (GeneralSettings.world2CurrentLevel == 7)
        {
            // Continues the countdown from the remaining timeInt, because StartGame is not run
            // again.
            StartCoroutine(CountdownTimer());
        }
    }
    

    /// <summary>
    /// Finds the first of the four list slots whose text equals value and refills it; if no slot
    /// matches, nothing changes. Example: with slots A, B, C, D and E at the front of the
    /// dictionary, finding B puts E into slot 2.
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
    /// Puts the front dictionary value into the slot with the entry animation, or clears the slot
    /// with the disappear animation once the dictionary is empty. EnableCollider then consumes that
    /// same front entry, so the label shown and the collider enabled belong to one key.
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
    /// Maps the front key to a scene object named Object_1 to Object_41 and enables its 2D
    /// collider, which lets RaycastFunct2D hit it. The named object must be active, because
    /// GameObject.Find returns null otherwise and the GetComponent call then throws. A key that
    /// matches no case enables nothing but is still removed, and an empty dictionary does nothing.
    /// </summary>
    public void EnableCollider()
    {
        if (hiddenObjectsDictionary.Count > 0)
        {
            switch (hiddenObjectsDictionary.First().Key)
            {
                case "Globus":
                    GameObject.Find("Object_1").GetComponent<Collider2D>().enabled = true;
                    break;
                case "Sat":
                    GameObject.Find("Object_2").GetComponent<Collider2D>().enabled = true;
                    break;
                case "Slika":
                    GameObject.Find("Object_3").GetComponent<Collider2D>().enabled = true;
                    break;
                case "Brod":
                    GameObject.Find("Object_4").GetComponent<Collider2D>().enabled = true;
                    break;
                case "Puz":
                    GameObject.Find("Object_5").GetComponent<Collider2D>().enabled = true;
                    break;
                case "Kljuc":
                    GameObject.Find("Object_6").GetComponent<Collider2D>().enabled = true;
                    break;
                case "Bubanj":
                    GameObject.Find("Object_7").GetComponent<Collider2D>().enabled = true;
                    break;
                case "Kucaca masina":
                    GameObject.Find("Object_8").GetComponent<Collider2D>().enabled = true;
                    break;
                case "Teslina kugla":
                    GameObject.Find("Object_9").GetComponent<Collider2D>().enabled = true;
                    break;
                case "Macka":
                    GameObject.Find("Object_10").GetComponent<Collider2D>().enabled = true;
                    break;
                case "Tassel":
                    GameObject.Find("Object_11").GetComponent<Collider2D>().enabled = true;
                    break;
                case "Zirafa":
                    GameObject.Find("Object_12").GetComponent<Collider2D>().enabled = true;
                    break;
                case "Zvezda":
                    GameObject.Find("Object_13").GetComponent<Collider2D>().enabled = true;
                    break;
                case "Makaze":
                    GameObject.Find("Object_14").GetComponent<Collider2D>().enabled = true;
                    break;
                case "Guster":
                    GameObject.Find("Object_15").GetComponent<Collider2D>().enabled = true;
                    break;
                case "Klupko":
                    GameObject.Find("Object_16").GetComponent<Collider2D>().enabled = true;
                    break;
                case "Tricikl":
                    GameObject.Find("Object_17").GetComponent<Collider2D>().enabled = true;
                    break;
                case "Bejzbol rukavica":
                    GameObject.Find("Object_18").GetComponent<Collider2D>().enabled = true;
                    break;
                case "Skorpija":
                    GameObject.Find("Object_19").GetComponent<Collider2D>().enabled = true;
                    break;
                case "Sekira":
                    GameObject.Find("Object_20").GetComponent<Collider2D>().enabled = true;
                    break;
                case "Maska":
                    GameObject.Find("Object_21").GetComponent<Collider2D>().enabled = true;
                    break;
                case "Pauk":
                    GameObject.Find("Object_22").GetComponent<Collider2D>().enabled = true;
                    break;
                case "Katanac":
                    GameObject.Find("Object_23").GetComponent<Collider2D>().enabled = true;
                    break;
                case "Gramofon":
                    GameObject.Find("Object_24").GetComponent<Collider2D>().enabled = true;
                    break;
                case "Koktel":
                    GameObject.Find("Object_25").GetComponent<Collider2D>().enabled = true;
                    break;
                case "Oko":
                    GameObject.Find("Object_26").GetComponent<Collider2D>().enabled = true;
                    break;
                case "Kofer":
                    GameObject.Find("Object_27").GetComponent<Collider2D>().enabled = true;
                    break;
                case "Naocare":
                    GameObject.Find("Object_28").GetComponent<Collider2D>().enabled = true;
                    break;
                case "Foto aparat":
                    GameObject.Find("Object_29").GetComponent<Collider2D>().enabled = true;
                    break;
                case "Lolipop":
                    GameObject.Find("Object_30").GetComponent<Collider2D>().enabled = true;
                    break;
                case "Slusalice":
                    GameObject.Find("Object_31").GetComponent<Collider2D>().enabled = true;
                    break;
                case "Pecurka":
                    GameObject.Find("Object_32").GetComponent<Collider2D>().enabled = true;
                    break;
                case "Disko kugla":
                    GameObject.Find("Object_33").GetComponent<Collider2D>().enabled = true;
                    break;
                case "Skejt":
                    GameObject.Find("Object_34").GetComponent<Collider2D>().enabled = true;
                    break;
                case "Sesir":
                    GameObject.Find("Object_35").GetComponent<Collider2D>().enabled = true;
                    break;
                case "Torta":
                    GameObject.Find("Object_36").GetComponent<Collider2D>().enabled = true;
                    break;
                case "Poklon":
                    GameObject.Find("Object_37").GetComponent<Collider2D>().enabled = true;
                    break;
                case "Konj":
                    GameObject.Find("Object_38").GetComponent<Collider2D>().enabled = true;
                    break;
                case "Trupa":
                    GameObject.Find("Object_39").GetComponent<Collider2D>().enabled = true;
                    break;
                case "Telefon":
                    GameObject.Find("Object_40").GetComponent<Collider2D>().enabled = true;
                    break;
                case "Fenjer":
                    GameObject.Find("Object_41").GetComponent<Collider2D>().enabled = true;
                    break;
            }
            // Removing the key after the switch consumes each entry once, so the next call moves
            // on to the following object.
            hiddenObjectsDictionary.Remove(hiddenObjectsDictionary.First().Key);
        }
    }
    /// <summary>
    /// The multiplier comes from the first set flag in the order 2x to 6x, or 1x when none is set.
    /// Example: with combo3x set and 10 points per object, pointsSum grows by 30. The total is
    /// copied to GeneralSettings.world2PointsSum after each call.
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
        GeneralSettings.world2PointsSum = pointsSum;
    }

    /// <summary>
    /// Each correct find refills the bar and moves up one step: an empty bar gives 2x, and a partly
    /// drained bar at 2x to 5x moves to the next multiplier, while 6x stays at 6x. A bar still
    /// exactly full matches no branch, so two finds before ComboByTime drains it count as one step.
    /// </summary>
    public void FillCombo()
    {
        if (numberOfHiddenObjects > 0)
        {
            if (combos.comboFull.fillAmount == 0)
            {

                combos.comboFull.fillAmount = 1f;
                combos.combo2x = true;
            }
            else if (combos.comboFull.fillAmount < 1 && combos.combo2x)
            {

                combos.comboFull.fillAmount = 1f;
                combos.combo2x = false;
                combos.combo3x = true;
            }
            else if (combos.comboFull.fillAmount < 1 && combos.combo3x)
            {

                combos.comboFull.fillAmount = 1f;
                combos.combo2x = combos.combo3x = false;
                combos.combo4x = true;
            }
            else if (combos.comboFull.fillAmount < 1 && combos.combo4x)
            {

                combos.comboFull.fillAmount = 1f;
                combos.combo2x = combos.combo3x = combos.combo4x = false;
                combos.combo5x = true;
            }
            else if (combos.comboFull.fillAmount < 1 && combos.combo5x)
            {

                combos.comboFull.fillAmount = 1f;
                combos.combo2x = combos.combo3x = combos.combo4x = combos.combo5x = false;
                combos.combo6x = true;
            }
            else if (combos.comboFull.fillAmount < 1 && combos.combo6x)
            {

                combos.comboFull.fillAmount = 1f;
                combos.combo2x = combos.combo3x = combos.combo4x = combos.combo5x = false;
                combos.combo6x = true;
            }

        }
        SoundManager.Instance.SoundCorrectPlay();
        hints.hintInactivityTime = 10f;
    }
    /// <summary>
    /// Drains the bar by a third per second, so a full bar empties in 3 s. At 60 frames per second
    /// that is about 0.0056 per frame. When the bar reaches zero every flag is cleared, and each
    /// branch also clears the lower flags so only the highest one stays set.
    /// </summary>
    public void ComboByTime()
    {
        if (combos.combo2x)
        {
            combos.comboFull.fillAmount -= 1 / 3f * Time.deltaTime;
            if (combos.comboFull.fillAmount <= 0)
            {
                combos.combo2x = combos.combo3x = combos.combo4x = combos.combo5x = combos.combo6x = false;
            }
        }
        else if (combos.combo3x)
        {
            combos.combo2x = false;
            combos.comboFull.fillAmount -= 1 / 3f * Time.deltaTime;
            if (combos.comboFull.fillAmount <= 0)
            {
                combos.combo2x = combos.combo3x = combos.combo4x = combos.combo5x = combos.combo6x = false;
            }
        }
        else if (combos.combo4x)
        {
            combos.combo2x = combos.combo3x = false;
            combos.comboFull.fillAmount -= 1 / 3f * Time.deltaTime;
            if (combos.comboFull.fillAmount <= 0)
            {
                combos.combo2x = combos.combo3x = combos.combo4x = combos.combo5x = combos.combo6x = false;
            }
        }
        else if (combos.combo5x)
        {
            combos.combo2x = combos.combo3x = combos.combo4x = false;
            combos.comboFull.fillAmount -= 1 / 3f * Time.deltaTime;
            if (combos.comboFull.fillAmount <= 0)
            {
                combos.combo2x = combos.combo3x = combos.combo4x = combos.combo5x = combos.combo6x = false;
            }
        }
        else if (combos.combo6x)
        {
            combos.combo2x = combos.combo3x = combos.combo4x = combos.combo5x = false;
            combos.comboFull.fillAmount -= 1 / 3f * Time.deltaTime;
            if (combos.comboFull.fillAmount <= 0)
            {
                combos.combo2x = combos.combo3x = combos.combo4x = combos.combo5x = combos.combo6x = false;
            }
        }
        else
            combos.combo2x = combos.combo3x = combos.combo4x = combos.combo5x = false;
    }
    /// <summary>
    /// Opens or renews the 2 s miss window and counts the miss, then places a pooled marker under
    /// the pointer at z 20. When the pool is empty it returns before the sound, the combo reset and
    /// the hint clearing, but the miss is already counted.
    /// </summary>
    public void WrongAnswer()
    {
        isWrongAnswer = true;
        timerForWrongAnswers = 2f;
        if (timerForWrongAnswers >= 0)
        {
            numberOfWrongAnswers++;
        }
        Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
        // Only x and y of the ray origin are used; z is replaced by 20 when the marker is placed.
        Vector3 touchPos = ray.origin;

        GameObject pooledObject = WrongAnswerObjectPooler.instance.GetPooledObject();

        if (pooledObject == null)
            return;

        pooledObject.transform.position = new Vector3(touchPos.x, touchPos.y, 20f);
        pooledObject.transform.rotation = this.transform.rotation;
        pooledObject.SetActive(true);

        SoundManager.Instance.SoundWrongPlay();

        ResetCombo();
        DisableHint();
    }

    /// <summary>
    /// Acts only when misses have been counted: it clears the count and the window and hides every
    /// active object tagged "WrongAnswer".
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
    /// Clears the count before pausing so the check, which runs every frame, fires once per five
    /// misses. After PauseGame it hides the normal pause menu, shows the penalty menu and calls the
    /// penalty script's Start by name through SendMessage.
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
    public void ResetCombo()
    {
        combos.combo2x = combos.combo3x = combos.combo4x = combos.combo5x = combos.combo6x = false;
        combos.comboFull.fillAmount = 0;
    }

    /// <summary>
    /// With no hint showing, it either spends coins (saved to PlayerPrefs at once), replays the
    /// coin-loss animation from the start and marks an object, or opens the coin offer. The combo
    /// is reset on every press, even when a hint is already up.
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
    /// Scans the children of "HiddenObjects" in order and marks the first one whose collider is
    /// enabled, copying its position (with z 20) and rotation to a pooled hint marker. hintOn
    /// starts the 1.5 s lifetime counted in DisableHintAfterSeconds, and the button stays off while
    /// the marker is up.
    /// </summary>
    private void HintTheObject()
    {

        GameObject hiddenObjects = GameObject.Find("HiddenObjects");
        if (hiddenObjects != null)
        {
            int numberOfChildren = hiddenObjects.transform.childCount;

            for (int i = 0; i < numberOfChildren; i++)
            {
                if (hiddenObjects.transform.GetChild(i).GetComponent<Collider2D>().enabled == true)
                {
                    GameObject pooledObject = HintObjectPooler.instance.GetPooledObject();

                    if (pooledObject == null)
                        return;
                    hints.hintOn = true;

                    pooledObject.transform.position = new Vector3(hiddenObjects.transform.GetChild(i).transform.position.x, hiddenObjects.transform.GetChild(i).transform.position.y, 20f);
                    pooledObject.transform.rotation = hiddenObjects.transform.GetChild(i).transform.rotation;

                    pooledObject.SetActive(true);

                    if (pooledObject.activeInHierarchy)
                    {
                        DisableBtnHint();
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
    /// Clears hint state and hides every active "Hint" object, then turns the button on whatever
    /// the coin count, unlike CheckCoinsForHint.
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
    /// <summary>
    /// Pauses much like PauseGame but without the banner. The timer loop is stopped at once.
    /// </summary>
    private void BuyCoins()
    {
        try
        {
            menuManager.ShowMenu(menus.videoForCoinsMenu);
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
    /// Starts the ad video and resumes play right away, without waiting for the video. Levels 6 and
    /// 7 reactivate the play area and restart their timer; on any other level the play area stays
    /// as BuyCoins left it and no timer starts.
    /// </summary>
    public void VideoForCoinsYes()
    {
        BannerAndInterstital.Instance.WatcUnityAdsVideoForCoins();
        Variables.startGame = true;
        Variables.pauseOn = false;

        if (GeneralSettings.world2CurrentLevel == 6)
        {
            if (games.game1.activeSelf == false)
            {
                games.game1.SetActive(true);
            }
            StartCoroutine(Playtimer());
        }
        else if (GeneralSettings.world2CurrentLevel == 7)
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
    /// Resumes exactly as VideoForCoinsYes does, but starts no video; the level decides the timer
    /// in the same way.
    /// </summary>
    public void VideoForCoinsNo()
    {
        Variables.startGame = true;
        Variables.pauseOn = false;

        if (GeneralSettings.world2CurrentLevel == 6)
        {
            if (games.game1.activeSelf == false)
            {
                games.game1.SetActive(true);
            }
            StartCoroutine(Playtimer());
        }
        else if (GeneralSettings.world2CurrentLevel == 7)
        {
            if (games.game1.activeSelf == false)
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
    /// <summary>
    /// Converts a screen point to world space and casts a zero-length 2D ray, which hits a collider
    /// that contains the point. It returns the hit object's name, or an empty string on a miss.
    /// Disabled colliders are not hit, so objects whose collider EnableCollider has not yet turned
    /// on give an empty string.
    /// </summary>
    public string RaycastFunct2D(Vector3 v)
    {
        // 2D
        Vector2 worldPoint = Camera.main.ScreenToWorldPoint(v);
        RaycastHit2D hit2D = Physics2D.Raycast(worldPoint, Vector2.zero);
        if (hit2D.collider != null)
        {
            return hit2D.transform.name;
        }
        return string.Empty;
    }
}
