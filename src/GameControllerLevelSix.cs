/*
 * Runs one hidden-object level. Awake resets the score, hint timers and menus, then StartGame
 * waits briefly, shows the gameplay menu, sets Variables.startGame and starts a count-up timer
 * (level 0) or a 30-second countdown (level 1). While that flag is set, Update ticks the hint-idle
 * timer, hint expiry and the wrong-answer window, and Escape pauses or resumes at any time.
 * ChangeObjectInList, AddScore and FillCombo are the public entry points for a found object and
 * WrongAnswer for a miss; hiddenObjectsDictionary supplies both the next slot text and, through
 * EnableCollider, the next clickable object. Pause, penalty pause and the coin-video menu each
 * clear Variables.startGame and stop coroutines, and every resume path restarts the timer that
 * matches the level.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Shares state through the static flags Variables.startGame and Variables.pauseOn, which gate
/// Update and end the timer loops, and through GeneralSettings.world2CurrentLevel, which selects
/// the timer kind.
/// </summary>
public class GameControllerLevelSix : MonoBehaviour 
{
    ///===============HideAndSeek======================
    public ScriptsL6 scripts;
    /// <summary>
    /// These groups hold the scene references this controller reads and writes: item slot texts
    /// with their animation holders, combo flags with the fill image, the game root, menus, hint
    /// state and the bingo state hash.
    /// </summary>
    public ItemsL6 items;
    public CombosL6 combos;
    public GamesL6 games;
    public MenusL6 menus;
    public HintL6 hints;
    public BingoL6 bingos;

    /// <summary>
    /// Receives the five menus in Awake as its disabledObjects array and shows each menu on
    /// request.
    /// </summary>
    public MenuManager menuManager;

    /// <summary>
    /// playTime counts whole seconds since the count-up timer started; minutes and seconds are
    /// derived from it or from timeInt only for the timeText display.
    /// </summary>
    private int playTime;
    private int minutes;
    private int seconds;

    public Text timeText;

    private GameObject item1;
    private GameObject item2;
    private GameObject item3;
    private GameObject item4;

    private Text item1text;
    private Text item2text;
    private Text item3text;
    private Text item4text;


    /// <summary>
    /// Running score; AddScore copies it to GeneralSettings.world2PointsSum after every change.
    /// </summary>
    [HideInInspector] public int pointsSum = 0; 
    /// <summary>
    /// FillCombo advances the combo only while this is above zero; Awake sets it to 0.
    /// </summary>
    [HideInInspector] public int numberOfHiddenObjects = 0;
   
    /// <summary>
    /// The entry returned by First() drives the next step: its value is the text put into a freed
    /// item slot, and its key is the name EnableCollider maps to a scene object before removing the
    /// entry.
    /// </summary>
    [HideInInspector] public Dictionary<string, string> hiddenObjectsDictionary;

    

    /// <summary>
    /// Delay in seconds before StartGame shows the gameplay menu and starts the timer; Awake sets
    /// it to 1.25.
    /// </summary>
    [HideInInspector] public float startGameTime;

   

    /// <summary>
    /// Seconds left in the window during which misses add up. WrongAnswer sets it to 2 on every
    /// miss, Update counts it down, and at 0 the miss count clears. For example, five misses each
    /// less than 2 s after the previous one keep the window open and reach the penalty pause.
    /// </summary>
    [HideInInspector] public float timerForWrongAnswers = 0;
    private bool isWrongAnswer = false;
    [HideInInspector] public int numberOfWrongAnswers = 0;

    

    /// <summary>
    /// Seconds left on the level 1 countdown; Awake sets the backing field to 30 and CountdownTimer
    /// lowers it by one per second.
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
    private int timeInt;

    //====thai font and text setting
    public Font[] normalFonts;
    /// <summary>
    /// normalFonts and thaiFonts are paired by index 0 to 2, so each array needs at least three
    /// entries for ChangeFontForThai.
    /// </summary>
    public Font[] thaiFonts;
    /// <summary>
    /// Records which font set is applied, so each swap in ChangeFontForThai runs only when the
    /// saved language and this flag disagree.
    /// </summary>
    public bool usingThaiFont;


    /// <summary>
    /// Resets level state in order: saves progress, clears scores and slots, sets hint timings,
    /// hides all menus, then starts the delayed game start.
    /// </summary>
    void Awake()
    {
        // Stores the current level and world in PlayerPrefs and saves them at once.
        PlayerPrefs.SetInt("world2Level", GeneralSettings.world2CurrentLevel);
        PlayerPrefs.SetInt("world", GeneralSettings.currentWorld);
        PlayerPrefs.Save();

        print("game in level " + GeneralSettings.world2CurrentLevel + ": " + GeneralSettings.world2GameNumberInLevel[GeneralSettings.world2CurrentLevel]);
        startGameTime = 1.25f;
        // The chained assignment sets the object count, the local score and the shared score to 0
        // together.
        numberOfHiddenObjects = pointsSum = GeneralSettings.world2PointsSum = 0;
        // Clears all four item slot texts, so ChangeObjectInList cannot match a slot until other
        // code fills them.
        items.item4text.text = items.item3text.text = items.item2text.text = items.item1text.text = string.Empty;
        timerForWrongAnswers = 0f;
        numberOfWrongAnswers = 0;

        bingos.bingoStateHash = Animator.StringToHash("Base Layer.Bingo2Animation");

        // Matches the 00:30 that StartGame writes to timeText for level 1 before the first
        // countdown tick.
        timeInt = 30;

        // A shown hint lasts 1.5 s, and the hint button pulses after 10 s without a hint or a
        // find.
        hints.hintDisableTime = 1.5f;
        hints.hintInactivityTime = 10f;
        hints.lostCoinsState = Animator.StringToHash("Base Layer.LoseCoins");
        hints.buyCoinsState = Animator.StringToHash("Base Layer.BuyHints");

        //========== menu manager setting===============

        menuManager.disabledObjects = new GameObject[5];
        // The five menus go into disabledObjects first and are then each disabled, so no menu is
        // visible until StartGame shows the gameplay menu.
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

        //===============================================
        if(!games.game1.activeSelf)
        {
            // The game root may have been left inactive by a previous pause or coin menu in the
            // same scene.
            games.game1.SetActive(true);
        }

        // Only turns the hint button on when coins suffice; it is never turned off here.
        CheckCoinsForHint();

        SoundManager.Instance.BackgroundMenuMusicStop();
        SoundManager.Instance.BackgroundMusicPlay();

        // The coroutine yields on its delay at once, so the font swap below completes before the
        // gameplay menu appears.
        StartCoroutine(StartGame(startGameTime));

        ChangeFontForThai();

    }

    //======Thai Font and SIZE====
    public void ChangeFontForThai()
    {

        // Swaps every Text that Resources.FindObjectsOfTypeAll returns, inactive ones included,
        // from each normal font to the Thai font at the same index; a Text with any other font
        // gets Thai font 0. Calling it again while already on Thai changes nothing.
        if (PlayerPrefs.GetString("choosenLanguage") == "_th" && !usingThaiFont)
        {
            //turn on thai font
            usingThaiFont = true;
            Text[] textComponents = Resources.FindObjectsOfTypeAll<Text>();
            for (int i = 0; i < textComponents.Length; i++)
            {
                //normal gloss
                if (textComponents[i].font == normalFonts[0])
                {
                    textComponents[i].font = thaiFonts[0];
                }
                //gloss light
                else if (textComponents[i].font == normalFonts[1])
                {
                    textComponents[i].font = thaiFonts[1];
                }
                //open sans regular
                else if (textComponents[i].font == normalFonts[2])
                {
                    textComponents[i].font = thaiFonts[2];
                }
                else
                {
                    textComponents[i].font = thaiFonts[0];
                }

                // Thai text adjustment is applied each time the Thai set is switched on; the
                // switch-off block below changes fonts only and leaves the text as it is.
                textComponents[i].text = ThaiFontAdjuster.Adjust(textComponents[i].text);

            }
        }

        // Reverse swap: Thai fonts go back to the normal font at the same index, and any other
        // font becomes normal font 0.
        if (PlayerPrefs.GetString("choosenLanguage") != "_th" && usingThaiFont)
        {
            //turn off thai fonts
            usingThaiFont = false;
            Text[] textComponents = Resources.FindObjectsOfTypeAll<Text>();
            for (int i = 0; i < textComponents.Length; i++)
            {
                //normal gloss
                if (textComponents[i].font == thaiFonts[0])
                {
                    textComponents[i].font = normalFonts[0];
                }
                //gloss light
                else if (textComponents[i].font == thaiFonts[1])
                {
                    textComponents[i].font = normalFonts[1];
                }
                //open sans semibold
                else if (textComponents[i].font == thaiFonts[2])
                {
                    textComponents[i].font = normalFonts[2];
                }
                else
                {
                    textComponents[i].font = normalFonts[0];
                }
            }
        }
    }

    /// <summary>
    /// Runs once from Awake after startGameTime seconds; it shows the gameplay menu, opens play by
    /// setting the shared flag and clears combo and timer counters before the first tick.
    /// </summary>
    IEnumerator StartGame(float startGameTime)
    {
        yield return new WaitForSeconds(startGameTime);
        HelperClass.AdjustThaiLanguageForAllTextComponents();
     
        menuManager.ShowMenu(menus.gamePlayMenu);

        //start game after delay
        Variables.startGame = true;
        combos.comboFull.fillAmount = 0f;
        combos.combo2x = combos.combo3x = combos.combo4x = combos.combo5x = combos.combo6x = false;
        playTime = 0;
        seconds = 0;
        minutes = 0;

        //start ticking
        
        if(GeneralSettings.world2CurrentLevel == 0)
        {
            // Level 0 counts up from 00:00, level 1 counts down from 00:30, and any other level
            // starts no timer.
            StartCoroutine(Playtimer());
        } 
        else if(GeneralSettings.world2CurrentLevel == 1)
        {
            timeText.text = string.Format("{0:00}:{1:00}", minutes, 30);
            StartCoroutine(CountdownTimer());
        }


    }

    /// <summary>
    /// The hint timers, the wrong-answer window and the five-miss check run only while play is on;
    /// the Escape check runs every frame, so it also works while paused.
    /// </summary>
    void Update()
    {
        if (Variables.startGame)
        {
            HintBtnInactivity();
            DisableHintAfterSeconds();
            if (isWrongAnswer)
            {
                timerForWrongAnswers -= Time.deltaTime;
            }
            // Also true every frame while no miss is pending, since the window then stays at 0,
            // which keeps the count cleared.
            if (timerForWrongAnswers <= 0)
            {
                timerForWrongAnswers = 0;
                numberOfWrongAnswers = 0;
                isWrongAnswer = false;
            }
            PauseGameOnFiveWrongAnswers();
        }
        // Escape pauses during play and resumes when Variables.pauseOn is set; pauseOn is also set
        // while the coin-video menu is open.
        PauseGameOnBackspace();
    }

    void PauseGameOnBackspace()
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

    /// <summary>
    /// Adds one second per loop and formats it as mm:ss, for example 125 s gives 02:05; minutes
    /// wrap at 60. The loop ends on the first check after Variables.startGame turns false.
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
    /// Each second lowers timeInt by one and shows mm:ss, for example 30 becomes 29 and shows
    /// 00:29. The clock sound plays on the ticks where timeInt is 5 down to 1 before the decrement.
    /// </summary>
    IEnumerator CountdownTimer()
    {
        while(Variables.startGame)
        {
            yield return new WaitForSeconds(1);
            
            if(timeInt > 0)
            {
                if(timeInt <= 5 && timeInt > 0)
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
                //time = 0, you lose
                timeText.text = string.Format("{0:00}:{1:00}", minutes, timeInt);
                // Once timeInt is 0, this branch runs every second for as long as
                // Variables.startGame stays true.
                SoundManager.Instance.ClockPlayStop();
                SoundManager.Instance.ClockEndPlay();
            }
        }
    }



    /// <summary>
    /// While no hint is shown and coins cover a hint, the 10 s idle timer runs down; once it goes
    /// below zero the button animation and sound play and the timer restarts. A shown hint or too
    /// few coins hold it at 10, and FillCombo also resets it, so each find restarts the wait.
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
    /// While a hint is shown, counts down 1.5 s, then hides every active object tagged Hint, resets
    /// both hint timers and turns the button back on if coins still cover a hint.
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
                {
                    hintsArray[i].SetActive(false);
                }
                hints.hintInactivityTime = 10;
                hints.hintDisableTime = 1.5f;

                CheckCoinsForHint();
            }
        }
    }

    /// <summary>
    /// Waits at least one frame and then until layer 0 of the animator reaches normalizedTime 1,
    /// then hides the game root, stops every coroutine on this component, resets combo and hint,
    /// and switches to menu music.
    /// </summary>
    public IEnumerator WaitForAnimation(Animator animator)
    {
        do
        {
            yield return null;
        } while (animator.GetCurrentAnimatorStateInfo(0).normalizedTime < 1);

        games.game1.SetActive(false);
        StopAllCoroutines();
        ResetCombo();
        DisableHint();
        SoundManager.Instance.BackgroundMusicStop();
        SoundManager.Instance.BackgroundMenuMusicPlay();
        SoundManager.Instance.SoundClickPlay();
    }

    /// <summary>
    /// Shows the pause menu and closes play; WaitForAnimation then finishes the pause once the menu
    /// animation ends.
    /// </summary>
    public void PauseGame()
    {
        menuManager.ShowMenu(menus.pauseMenu);
        Variables.startGame = false;
        Variables.pauseOn = true;
        // The timer stops at once, so a resume before the menu's animation ends leaves no old loop running.
        StopAllCoroutines();
        StartCoroutine(WaitForAnimation(menus.pauseMenu.GetComponent<Animator>()));
        BannerAndInterstital.Instance.ShowBanner(); /// show top banner
    }

    /// <summary>
    /// Shows the gameplay menu and brings back game music at once, but play and the timer resume
    /// only through WaitForPauseMenuToClose.
    /// </summary>
    public void ResumeGame()
    {
        /// hide admob top banner ad on pause menu resume
        BannerAndInterstital.Instance.HideBanner();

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
    /// Polls each frame until both the pause menu and the penalty menu are inactive, then reopens
    /// play and restarts the level's timer. timeInt is not reset, so a level 1 countdown continues
    /// from where it stopped.
    /// </summary>
    IEnumerator WaitForPauseMenuToClose()
    {
        do
        {
            yield return null;
        } while (menus.pauseMenu.activeSelf || menus.penaltyPauseMenu.activeSelf);

        Variables.startGame = true;
        Variables.pauseOn = false;

        if(GeneralSettings.world2CurrentLevel == 0)
        {
            StartCoroutine(Playtimer());
        }
        else if(GeneralSettings.world2CurrentLevel == 1)
        {
            StartCoroutine(CountdownTimer());
        }
        
    }

    /// <summary>
    /// The slot is found by comparing each slot's text with value in order 1 to 4; only the first
    /// match is replaced.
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
    /// When entries remain, the slot gets the next dictionary value and plays ItemsAnimation;
    /// otherwise it empties and plays ItemsDisapearAnimation. EnableCollider then reads the same
    /// First() entry, so the object whose name was just shown becomes clickable and leaves the
    /// dictionary. For example, with entries A:"a" and B:"b", the slot shows "a", A's object is
    /// enabled and A is removed, and the next find shows "b".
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
    /// Maps the first key through a fixed switch to a scene object named Object_1 to Object_40 and
    /// enables its Collider2D. GameObject.Find returns only active objects.
    /// </summary>
    public void EnableCollider()
    {
        if (hiddenObjectsDictionary.Count > 0)
        {
            //find it in the list and enable collider
            string firstObjectStr = hiddenObjectsDictionary.First().Key;

            switch (firstObjectStr)
            {
                ///===game6 = Tools===
                case "Teleskop": GameObject.Find("Object_1").GetComponent<Collider2D>().enabled = true;
                    break;
                case "Bnicikl": GameObject.Find("Object_2").GetComponent<Collider2D>().enabled = true;
                    break;
                case "Gitara": GameObject.Find("Object_3").GetComponent<Collider2D>().enabled = true;
                    break;
                case "Patika": GameObject.Find("Object_4").GetComponent<Collider2D>().enabled = true;
                    break;
                case "Luk": GameObject.Find("Object_5").GetComponent<Collider2D>().enabled = true;
                    break;
                case "Testera": GameObject.Find("Object_6").GetComponent<Collider2D>().enabled = true;
                    break;
                case "Papirni avion": GameObject.Find("Object_7").GetComponent<Collider2D>().enabled = true;
                    break;
                case "Lolipop": GameObject.Find("Object_8").GetComponent<Collider2D>().enabled = true;
                    break;
                case "Slon": GameObject.Find("Object_9").GetComponent<Collider2D>().enabled = true;
                    break;
                case "Cvet": GameObject.Find("Object_10").GetComponent<Collider2D>().enabled = true;
                    break;
                case "Malj": GameObject.Find("Object_11").GetComponent<Collider2D>().enabled = true;
                    break;
                case "Ranac": GameObject.Find("Object_12").GetComponent<Collider2D>().enabled = true;
                    break;
                case "Metla": GameObject.Find("Object_13").GetComponent<Collider2D>().enabled = true;
                    break;
                case "Kackavalja": GameObject.Find("Object_14").GetComponent<Collider2D>().enabled = true;
                    break;
                case "Kisobrancic": GameObject.Find("Object_15").GetComponent<Collider2D>().enabled = true;
                    break;
                case "Koktel": GameObject.Find("Object_16").GetComponent<Collider2D>().enabled = true;
                    break;
                case "Sekira": GameObject.Find("Object_17").GetComponent<Collider2D>().enabled = true;
                    break;
                case "Slem": GameObject.Find("Object_18").GetComponent<Collider2D>().enabled = true;
                    break;
                case "Radio": GameObject.Find("Object_19").GetComponent<Collider2D>().enabled = true;
                    break;
                case "Zastava": GameObject.Find("Object_20").GetComponent<Collider2D>().enabled = true;
                    break;
                case "Brodic": GameObject.Find("Object_21").GetComponent<Collider2D>().enabled = true;
                    break;
                case "Pcela": GameObject.Find("Object_22").GetComponent<Collider2D>().enabled = true;
                    break;
                case "Garlic": GameObject.Find("Object_23").GetComponent<Collider2D>().enabled = true;
                    break;
                case "Odbojkasaka lopta": GameObject.Find("Object_24").GetComponent<Collider2D>().enabled = true;
                    break;
                case "Majmunce": GameObject.Find("Object_25").GetComponent<Collider2D>().enabled = true;
                    break;
                case "Kruna": GameObject.Find("Object_26").GetComponent<Collider2D>().enabled = true;
                    break;
                case "Pikado strelice": GameObject.Find("Object_27").GetComponent<Collider2D>().enabled = true;
                    break;
                case "Neki prevoz": GameObject.Find("Object_28").GetComponent<Collider2D>().enabled = true;
                    break;
                case "Kukuruz": GameObject.Find("Object_29").GetComponent<Collider2D>().enabled = true;
                    break;
                case "Sesir": GameObject.Find("Object_30").GetComponent<Collider2D>().enabled = true;
                    break;
                case "Poklon": GameObject.Find("Object_31").GetComponent<Collider2D>().enabled = true;
                    break;
                case "Masna": GameObject.Find("Object_32").GetComponent<Collider2D>().enabled = true;
                    break;
                case "KLupka": GameObject.Find("Object_33").GetComponent<Collider2D>().enabled = true;
                    break;
                case "Cunj": GameObject.Find("Object_34").GetComponent<Collider2D>().enabled = true;
                    break;
                case "Zirafa": GameObject.Find("Object_35").GetComponent<Collider2D>().enabled = true;
                    break;
                case "Maska": GameObject.Find("Object_36").GetComponent<Collider2D>().enabled = true;
                    break;
                case "Torta": GameObject.Find("Object_37").GetComponent<Collider2D>().enabled = true;
                    break;
                case "Slusalica": GameObject.Find("Object_38").GetComponent<Collider2D>().enabled = true;
                    break;
                case "Harmonika": GameObject.Find("Object_39").GetComponent<Collider2D>().enabled = true;
                    break;
                case "Buzdovan _ ": GameObject.Find("Object_40").GetComponent<Collider2D>().enabled = true;
                    break;

            }
            // The key is removed whether or not a case matched, so a key with no case enables
            // nothing and is still used up.
            hiddenObjectsDictionary.Remove(firstObjectStr);
        }
    }

    /// <summary>
    /// The multiplier comes from the first combo flag set, checked 2x to 6x, and is 1 when none is
    /// set. For example, 10 points under combo3x adds 30.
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
    /// Each find refills the bar to 1 and steps the multiplier up by one, from none to 2x and on up
    /// to 6x, where it stays. Every step after the first requires the bar to have drained below 1
    /// and the flag of the current step to be set. For example, a first find with the bar at 0
    /// gives 2x, and a next find with the bar at 0.7 gives 3x; a bar still at exactly 1 gives no
    /// step.
    /// </summary>
    public void FillCombo()
    {

        if (numberOfHiddenObjects > 0)
        {
            if (combos.comboFull.fillAmount == 0)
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
        // The sound and the idle-timer reset run on every call, even when no combo step happens.
        SoundManager.Instance.SoundCorrectPlay();
        hints.hintInactivityTime = 10;
    }

    /// <summary>
    /// Drains the bar by one third per second under any combo, so a full bar empties in 3 s; at 1.5
    /// s it reads 0.5. At 0 or below, all flags clear, so the next FillCombo starts again from 2x.
    /// </summary>
    public void ComboByTime()
    {
        if (combos.combo2x)
        {
            combos.comboFull.fillAmount -= (1f / 3f) * Time.deltaTime;
            if (combos.comboFull.fillAmount <= 0)
            {
                combos.combo2x = combos.combo3x = combos.combo4x = combos.combo5x = combos.combo6x = false;
            }
        }
        else if (combos.combo3x)
        {
            combos.combo2x = false;
            combos.comboFull.fillAmount -= (1f / 3f) * Time.deltaTime;
            if (combos.comboFull.fillAmount <= 0)
            {
                combos.combo2x = combos.combo3x = combos.combo4x = combos.combo5x = combos.combo6x = false;
            }
        }
        else if (combos.combo4x)
        {
            combos.combo2x = combos.combo3x = false;
            combos.comboFull.fillAmount -= (1f / 3f) * Time.deltaTime;
            if (combos.comboFull.fillAmount <= 0)
            {
                combos.combo2x = combos.combo3x = combos.combo4x = combos.combo5x = combos.combo6x = false;
            }
        }

        else if (combos.combo5x)
        {
            combos.combo2x = combos.combo3x = combos.combo4x = false;
            combos.comboFull.fillAmount -= (1f / 3f) * Time.deltaTime;
            if (combos.comboFull.fillAmount <= 0)
            {
                combos.combo2x = combos.combo3x = combos.combo4x = combos.combo5x = combos.combo6x = false;
            }
        }

        else if (combos.combo6x)
        {
            combos.combo2x = combos.combo3x = combos.combo4x = combos.combo5x = false;
            combos.comboFull.fillAmount -= (1f / 3f) * Time.deltaTime;
            if (combos.comboFull.fillAmount <= 0)
            {
                combos.combo2x = combos.combo3x = combos.combo4x = combos.combo5x = combos.combo6x = false;
            }
        }
        else
        {
            combos.combo2x = combos.combo3x = combos.combo4x = combos.combo5x = false;
        }


    }

    /// <summary>
    /// Counts the miss, opens or refreshes the 2 s window, and places a pooled marker at the
    /// pointer's world x and y with z set to 20. When the pool returns null, the method returns
    /// before the sound, the combo reset and the hint reset.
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
        Vector3 pos = ray.origin;


        GameObject wrongObject = WrongAnswerObjectPooler.instance.GetPooledObject();
        if (wrongObject == null)
        {
            return;
        }
        wrongObject.transform.position = new Vector3(pos.x, pos.y, 20);
        wrongObject.transform.rotation = transform.rotation;
        wrongObject.SetActive(true);

        SoundManager.Instance.SoundWrongPlay();
        ResetCombo();
        DisableHint();
    }

    /// <summary>
    /// Does nothing when no miss is counted; otherwise clears the count and the window and hides
    /// every active object tagged WrongAnswer.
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
    /// At five misses inside the window, clears the miss state, pauses, replaces the normal pause
    /// menu with the penalty menu, and calls Start again on the penalty menu's script through
    /// SendMessage.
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

    /// <summary>
    /// Clears every multiplier flag and empties the bar, so the next find starts again from 2x.
    /// </summary>
    public void ResetCombo()
    {
        combos.combo2x = combos.combo3x = combos.combo4x = combos.combo5x = combos.combo6x = false;
        combos.comboFull.fillAmount = 0f;
    }

    /// <summary>
    /// When no hint is shown and coins suffice, deducts the hint cost, saves coins, plays the
    /// lost-coins animation and highlights the target; with too few coins it opens the coin-video
    /// menu. The combo resets on every call, including while a hint is already shown.
    /// </summary>
    public void Hint()
    {

        if (!hints.hintOn)
        {
            if (GeneralSettings.coins >= GeneralSettings.coinsForHint)
            {
                GeneralSettings.coins = GeneralSettings.coins - GeneralSettings.coinsForHint;
                PlayerPrefs.SetInt("coins", GeneralSettings.coins);
                PlayerPrefs.Save();
                // Layer -1 and time 0 restart the lost-coins state from its first frame on each
                // purchase.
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
    /// Takes the first child of HiddenObjects whose Collider2D is enabled, which is the object
    /// EnableCollider last turned on, and places a pooled hint marker at its x and y with z 20.
    /// Every child is expected to have a Collider2D.
    /// </summary>
    private void HintTheObject()
    {
        GameObject toFind = GameObject.Find("HiddenObjects");

        if (toFind != null)
        {
            int childCount = toFind.transform.childCount;
            for (int i = 0; i < childCount; i++)
            {
                if (toFind.transform.GetChild(i).GetComponent<Collider2D>().enabled == true)
                {
                    GameObject hintObject = HintObjectPooler.instance.GetPooledObject();
                    if (hintObject == null)
                    {
                        return;
                    }
                    // Setting this starts the 1.5 s expiry in DisableHintAfterSeconds and holds
                    // the idle timer in HintBtnInactivity.
                    hints.hintOn = true;
                    hintObject.transform.position = new Vector3(toFind.transform.GetChild(i).transform.position.x, toFind.transform.GetChild(i).transform.position.y, 20);
                    hintObject.transform.rotation = toFind.transform.GetChild(i).transform.rotation;
                    hintObject.SetActive(true);

                    if (hintObject.activeInHierarchy)
                    {
                        // The button stays off until the hint expires or DisableHint runs.
                        DisableBtnHint();
                    }

                    break;

                }
            }
        }
        else
        {
            Debug.LogWarning("hiddenObjects is null: " + toFind);
        }
    }

    /// <summary>
    /// Clears the hint state and timers, hides active hint markers and turns the button on without
    /// checking coins.
    /// </summary>
    public void DisableHint()
    {
        hints.hintOn = false;
        hints.hintDisableTime = 1.5f;
        hints.hintInactivityTime = 10;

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

    /// <summary>
    /// Turns the button on when coins cover a hint and leaves it as it is otherwise.
    /// </summary>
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
    /// Opens the coin-video menu and pauses much like PauseGame, but at once and with no animation
    /// wait: play closes, coroutines stop, the game root hides, combo and hint reset and menu music
    /// starts. A UnityException from these steps is logged.
    /// </summary>
    private void BuyCoins()
    {
        /// show video for coins
        try
        {
            /// ad / pause Menu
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
    /// OnClick Event for yes button
    /// </summary>
    public void VideoForCoinsYes()
    {
        /// execute unity ads for coins : new script called WatchUnityAdsVideoForCoins
        BannerAndInterstital.Instance.WatcUnityAdsVideoForCoins();

        /// close video for coins menu
        Variables.startGame = true;
        // Right after the video request, play reopens, the game root returns and the level's timer
        // restarts, as in ResumeGame but without waiting for menus to close.
        Variables.pauseOn = false;
        if(GeneralSettings.world2CurrentLevel == 0)
        {
            if (!games.game1.activeSelf)
            {
                games.game1.SetActive(true);
            }
            StartCoroutine(Playtimer());
        }
        else if(GeneralSettings.world2CurrentLevel == 1)
        {
            // Setting an already active object active again has no effect, so this matches the
            // checked form in the level 0 branch.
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
    /// OnClick event for No button
    /// </summary>
    public void VideoForCoinsNo()
    {
        // Closes the coin menu without the video and resumes in the same way as VideoForCoinsYes.
        Variables.startGame = true;
        Variables.pauseOn = false;
        if (GeneralSettings.world2CurrentLevel == 0)
        {
            if (!games.game1.activeSelf)
            {
                games.game1.SetActive(true);
            }
            StartCoroutine(Playtimer());
        }
        else if (GeneralSettings.world2CurrentLevel == 1)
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

    /// <summary>
    /// Converts the screen point to world space and casts a zero-length ray, which hits a collider
    /// at that point; returns the hit object's name, or an empty string when nothing is hit.
    /// Physics2D ignores disabled colliders, so a hidden object can be returned only after
    /// EnableCollider turns its collider on.
    /// </summary>
    public string RaycastFunct2D(Vector3 v)
    {
        Vector2 worldPoint = Camera.main.ScreenToWorldPoint(v);
        var hit = Physics2D.Raycast(worldPoint, Vector2.zero);

        if (hit.collider != null)
        {
            return hit.transform.name;
        }
        return string.Empty;
    }
}
