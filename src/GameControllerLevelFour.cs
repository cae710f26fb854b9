/*
 * Runs one hidden-object level: Awake resets counters, hides the menus, starts the music and
 * schedules StartGame. StartGame sets the shared Variables.startGame flag and starts a count-up
 * timer on level 5 or a 30-second countdown on level 6. While that flag is set, Update runs the
 * hint timers and the wrong-tap penalty. Found items refill the on-screen list from
 * hiddenObjectsDictionary and enable the next object's collider. Finds score through a decaying
 * combo multiplier, and hints cost coins. Pause, resume, the coin menu and the penalty menu all
 * switch Variables.startGame and Variables.pauseOn and stop or restart the timer coroutines.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System.Linq;

/// <summary>
/// Game script, main script for the game level.
/// </summary>
public class GameControllerLevelFour : MonoBehaviour {

    public ScriptsL4 scripts;
    public ItemsL4 items;
    public CombosL4 combos;
    public GamesL4 games;
    public MenusL4 menus;
    public HintL4 hints;
    public BingoL4 bingos;
    public MenuManager menuManager;

    //taxt for the timer
    private int playTime;
    /// <summary>
    /// Minutes and seconds are recomputed on every timer tick from playTime or timeInt and only
    /// feed the timer text.
    /// </summary>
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

    //value to count the total sum of points gained per level
    [HideInInspector]
    public int pointsSum = 0;

    //value to count the total number of objects to find
    [HideInInspector]
    public int numberOfHiddenObjects = 0;

    //hidden objects still to be shown in the items list
    [HideInInspector]
    public Dictionary<string, string> hiddenObjectsDictionary;

    //start game timer, not always needed, value is 1,25f
    [HideInInspector]
    public float startGameTime;

    //5 wrong tap variables
    [HideInInspector]
    public float timerForWrongAnswers;
    //value to show that we have a wrong answer, we don't know if the player cliked it yet, bool
    private bool isWrongAnswer;
    //value to show how many wrong anwers we have
    [HideInInspector]
    public int numberOfWrongAnswers;

    //timeInt, used for countdown
    private int timeInt = 30;

    /// <summary>
    /// Exposes the countdown's remaining seconds, so other scripts can read or change them while
    /// CountdownTimer runs; a new value shows on the next tick.
    /// </summary>
    public int TimeInt
    {
        get { return timeInt; }
        set { timeInt = value; }
    }

    //change fonts for thai
    public Font[] normalFonts;
    /// <summary>
    /// Paired by index with normalFonts: entry i of one array swaps with entry i of the other in
    /// ChangeFontForThai, so both arrays need at least three entries.
    /// </summary>
    public Font[] thaiFonts;
    public bool usingThaiFont;


    /// <summary>
    /// needed for reload level
    /// </summary>
    private void Awake()
    {        
        // The current level is saved before anything else, so a reload of the scene reads the same
        // level back.
        PlayerPrefs.SetInt("level", GeneralSettings.currentLevel);
        PlayerPrefs.Save();
        print("game in level " + GeneralSettings.currentLevel + ": " + GeneralSettings.gameNumberInLevel[GeneralSettings.currentLevel]);

        startGameTime = 1.25f;
        // The local score, the shared GeneralSettings score and the hidden-object count all start
        // from zero on every load.
        numberOfHiddenObjects = pointsSum = GeneralSettings.pointsSum = 0;

        items.item4text.text =
        items.item3text.text =
        items.item2text.text =
        items.item1text.text = string.Empty;        
        // A fresh load starts with no wrong taps, so the five-tap penalty counts only taps made in
        // this run.
        numberOfWrongAnswers = 0;

        //bingo hash init
        bingos.bingoStateHash = Animator.StringToHash("Base Layer.Bingo2Animation");

        // The countdown starts at 30 seconds; StartGame shows this as "00:30" on level 6.
        timeInt = 30;
        // A hint stays on screen for 5 s, and the hint button nudges the player after 10 s without
        // a hint; DisableHint and DisableHintAfterSeconds restore these same values.
        hints.hintDisableTime = 5f;
        hints.hintInactivityTime = 10f;

        hints.lostCoinsState = Animator.StringToHash("Base Layer.LoseCoins");
        hints.buyCoinsState = Animator.StringToHash("Base Layer.BuyHints");

        //setting up disabled objects list
        menuManager.disabledObjects = new GameObject[5];
        // The array holds exactly these five menus, in this order.
        menuManager.disabledObjects[0] = menus.pauseMenu;
        menuManager.disabledObjects[1] = menus.highScoreMenu;
        menuManager.disabledObjects[2] = menus.penaltyPauseMenu;
        menuManager.disabledObjects[3] = menus.gamePlayMenu;
        menuManager.disabledObjects[4] = menus.videoForCoinsMenu;
        
        //disabling all objects except game object, game object is disabled in menu manager
        menuManager.DisableObject(menus.pauseMenu);
        menuManager.DisableObject(menus.highScoreMenu);
        menuManager.DisableObject(menus.penaltyPauseMenu);
        menuManager.DisableObject(menus.gamePlayMenu);
        menuManager.DisableObject(menus.videoForCoinsMenu);

        #region inits
        // The game area must be active from the start, because a pause or the coin menu may have
        // left it inactive.
        if(!games.game1.activeSelf)
        {
            games.game1.SetActive(true);
        }
        #endregion

        // Makes the hint button usable at load when the player already has enough coins for a
        // hint.
        CheckCoinsForHint();

        #region sound
        SoundManager.Instance.BackgroundMenuMusicStop();
        SoundManager.Instance.BackgroundMusicPlay();
        #endregion

        // Gameplay starts only after the 1.25 s delay, so until then Update skips the hint and
        // wrong-tap logic.
        StartCoroutine(StartGame(startGameTime));

        //adjusting thai font for objects
        ChangeFontForThai();
    }

    /// <summary>
    /// Setting the font for thai letters if the choosen language is thai
    /// </summary>
    public void ChangeFontForThai()
    {
        // usingThaiFont records which font set is applied, so each branch runs only on a change of
        // language; calling this again with the same language changes nothing and does not adjust
        // the text twice.
        if (PlayerPrefs.GetString("choosenLanguage") == "_th" && !usingThaiFont)
        {
            usingThaiFont = true;
            // FindObjectsOfTypeAll also returns Text components on inactive objects, so hidden
            // menus get the new font as well.
            Text[] textArray = Resources.FindObjectsOfTypeAll<Text>();

            for (int i = 0; i < textArray.Length; i++)
            {
                if (textArray[i].font == normalFonts[0])
                {
                    textArray[i].font = thaiFonts[0];
                }
                else if (textArray[i].font == normalFonts[1])
                {
                    textArray[i].font = thaiFonts[1];
                }
                else if (textArray[i].font == normalFonts[2])
                {
                    textArray[i].font = thaiFonts[2];
                }
                else
                {
                    // Any font outside the three known ones falls back to the first Thai font. For
                    // example, a label using a fourth font comes back as normalFonts[0] after a
                    // switch back.
                    textArray[i].font = thaiFonts[0];
                }

                // The text adjustment runs only on the switch to Thai; the switch back changes the
                // fonts but leaves the text as it is.
                textArray[i].text = ThaiFontAdjuster.Adjust(textArray[i].text);                
            }
        }
        if (PlayerPrefs.GetString("choosenLanguage") != "_th" && usingThaiFont)
        {
            usingThaiFont = false;
            Text[] textArray = Resources.FindObjectsOfTypeAll<Text>();

            for (int i = 0; i < textArray.Length; i++)
            {
                if (textArray[i].font == thaiFonts[0])
                {
                    textArray[i].font = normalFonts[0];
                }
                else if (textArray[i].font == thaiFonts[1])
                {
                    textArray[i].font = normalFonts[1];
                }
                else if (textArray[i].font == thaiFonts[2])
                {
                    textArray[i].font = normalFonts[2];
                }
                else
                {
                    textArray[i].font = normalFonts[0];
                }
            }
        }
    }

    /// <summary>
    /// Starts the game
    /// </summary>
    IEnumerator StartGame(float startGameTime)
    {
        // Waits startGameTime seconds (1.25 s from Awake) before gameplay begins.
        yield return new WaitForSeconds(startGameTime);

        HelperClass.AdjustThaiLanguageForAllTextComponents();

        menuManager.ShowMenu(menus.gamePlayMenu);

        // Update starts running the hint timers and the wrong-tap checks only once this flag is
        // set.
        Variables.startGame = true;

        #region inits
        // The combo bar and all multipliers start empty, so the first find enters 2x through
        // FillCombo.
        combos.comboFull.fillAmount = 0;
        combos.combo2x = combos.combo3x = combos.combo4x = combos.combo5x = combos.combo6x = false;
        
        playTime = 0;
        seconds = 0;
        minutes = 0;

        // Only level 5 counts playing time upward; other levels start no clock here.
        if (GeneralSettings.currentLevel == 5)
        {
            StartCoroutine(Playtimer());
        }

        if (GeneralSettings.currentLevel == 6)
        {
            // The countdown label shows 00:30 at once instead of waiting a second for the first
            // tick.
            timeText.text = string.Format("{0:00}:{1:00}", minutes, 30);
            StartCoroutine(CountdownTimer());
        }
        
        #endregion
    }

    /// <summary>
    /// The 5 wrong taps, if the player has 5 missclicks, the game will automaticly pause.
    /// </summary>
    void Update()
    {
        // Hint and wrong-tap logic run only while the game is running; the Escape check below runs
        // even when the game is paused.
        if (Variables.startGame)
        {
            HintBtnInactivity();
            DisableHintAfterSeconds();

            if (isWrongAnswer)
            {
                // A wrong tap sets this timer to 2 s and each frame counts it down. Five taps,
                // each within 2 s of the one before, reach the penalty before the count is
                // cleared.
                timerForWrongAnswers -= Time.deltaTime;
            }

            // When no tap is pending, the timer sits at 0, so this also keeps the count at zero
            // between mistakes.
            if (timerForWrongAnswers <= 0)
            {
                timerForWrongAnswers = 0;
                numberOfWrongAnswers = 0;
                isWrongAnswer = false;
            }

            PauseGameOnFiveWrongAnswers();
        }

        PauseGameOnBackspace();
    }

    /// <summary>
    /// Pausing the game on backspace escape key
    /// </summary>
    private void PauseGameOnBackspace()
    {
        // Escape pauses a running game and resumes a paused one. Before StartGame sets either
        // flag, the key does nothing.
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
    /// Timer for play time (how long someone has played the game)
    /// </summary>
    /// <returns>the value of the time counted toward the end</returns>
    IEnumerator Playtimer()
    {        
        // Each loop waits one second, then adds it to playTime. The loop exits at the next tick
        // after startGame turns false; playTime is not reset here, so a restarted timer carries on
        // from the same total.
        while (Variables.startGame)
        {
            yield return new WaitForSeconds(1.0F);

            playTime++;
            seconds = playTime % 60;
            // Example: playTime 125 gives seconds 5 and minutes 2, shown as "02:05"; the modulo
            // wraps the minutes after 59.
            minutes = (playTime / 60) % 60;

            //the timer text, time spent in the current level
            timeText.text = string.Format("{0:00}:{1:00}", minutes, seconds);
        }
    }

    /// <summary>
    /// Coundown timer
    /// </summary>
    IEnumerator CountdownTimer()
    {
        while (Variables.startGame)
        {
            yield return new WaitForSeconds(1);

            // The clock sound plays on the ticks that start at 5 down to 1 remaining, before the
            // decrement. From 30 the first tick shows "00:29"; the tick that starts at 1 shows
            // "00:00".
            if (timeInt > 0)
            {
                if (timeInt <= 5 && timeInt > 0)
                {
                    SoundManager.Instance.ClockPlay();
                }

                timeInt--;

                seconds = timeInt % 60;
                minutes = (timeInt / 60) % 60;

                //the timer text, time spent in the current level
                timeText.text = string.Format("{0:00}:{1:00}", minutes, seconds);
            }
            else
            {
                // Once the time reaches zero, each further tick rewrites the label with 0 seconds
                // and plays the clock-end sound again, until startGame turns false.
                timeText.text = string.Format("{0:00}:{1:00}", minutes, timeInt);

                SoundManager.Instance.ClockPlayStop();
                SoundManager.Instance.ClockEndPlay();
            }
        }
    }

    /// <summary>
    /// Hints
    /// </summary>
    private void HintBtnInactivity()
    {
        // While no hint is on and the player can pay for one, the 10 s idle time counts down. When
        // it drops below zero, the next frame plays the button animation once and starts the 10 s
        // over.
        if (hints.hintInactivityTime >= 0f && hints.hintOn == false && GeneralSettings.coins >= GeneralSettings.coinsForHint)
        {
            hints.hintInactivityTime -= Time.deltaTime;
        }
        else if (hints.hintOn == false && GeneralSettings.coins >= GeneralSettings.coinsForHint)
        {
            //playing the hint button highlight animation
            hints.buttonHintAnimHolder.GetComponent<Animation>().Play();
            SoundManager.Instance.SoundHintInactivity();
            hints.hintInactivityTime = 10f;
        }
        else if (hints.hintOn || GeneralSettings.coins < GeneralSettings.coinsForHint)
        {
            // While a hint is shown or coins are short, the idle time stays at 10 s, so the nudge
            // comes only after 10 s that the player could have used.
            hints.hintInactivityTime = 10f;
        }
    }

    /// <summary>
    /// Disabling the hint
    /// </summary>
    private void DisableHintAfterSeconds()
    {
        // Runs each frame from Update, so the hint's life shrinks only while the game is running.
        if (hints.hintOn)
        {
            // A hint stays visible for hintDisableTime, 5 s.
            hints.hintDisableTime -= Time.deltaTime;

            // hintOn is true here, so the toggle below always turns it off.
            if (hints.hintDisableTime <= 0)
            {
                //vracanje verdica na false
                hints.hintOn = !hints.hintOn;

                //otkljucavanje taga
                GameObject[] hintsArray = GameObject.FindGameObjectsWithTag("Hint");

                // Every object tagged Hint is deactivated rather than destroyed, so the pool can
                // hand it out again.
                for (int i = 0; i < hintsArray.Length; i++)//brisanje trokuta
                {
                    hintsArray[i].SetActive(false);
                }

                //vracanje na pocetne vrednosti
                hints.hintInactivityTime = 10f;
                hints.hintDisableTime = 5f;

                // After the hint ends, the button becomes usable again only if the player still
                // has enough coins.
                CheckCoinsForHint();
            }
        }
    }

    /// <summary>
    /// Wains for animation after user input
    /// </summary>
    /// <param name="animator">the animator that needs to be played</param>
    public IEnumerator WaitForAnimation(Animator animator)
    {
        // Polls layer 0 of the given Animator once per frame until its current state reaches
        // normalizedTime 1, the end of one play-through.
        AnimatorStateInfo animatorStateInfo;
        do
        {
            //wait for an end of an animation and do something
            yield return null;
            animatorStateInfo = animator.GetCurrentAnimatorStateInfo(0);                        
            
        } while (animatorStateInfo.normalizedTime < 1.0f);
        
        // After the menu's animation ends, the game area is hidden and every coroutine on this
        // component is stopped, including the level timers.
        games.game1.SetActive(false);

        StopAllCoroutines();

        ResetCombo();
        DisableHint();

        SoundManager.Instance.BackgroundMusicStop();
        SoundManager.Instance.BackgroundMenuMusicPlay();
        SoundManager.Instance.SoundClickPlay();
    }

    #region pausing resuming
    /// <summary>
    /// Pauses the game
    /// </summary>
    public void PauseGame()
    {
        // Both shared flags switch, so Update stops the gameplay checks and Escape now resumes
        // instead of pausing.
        menuManager.ShowMenu(menus.pauseMenu);

        Variables.startGame = false;
        Variables.pauseOn = true;
        // The timer stops at once, so a resume before the menu's animation ends leaves no old loop running.
        StopAllCoroutines();

        // Waits for the pause menu's own Animator before hiding the game area and swapping the
        // music.
        StartCoroutine(WaitForAnimation(menus.pauseMenu.GetComponent<Animator>()));
        BannerAndInterstital.Instance.ShowBanner();
    }
    /// <summary>
    /// Resuming the game
    /// </summary>
    public void ResumeGame()
    {
        // The game does not resume here: WaitForPauseMenuToClose sets the flags only after the
        // menus are gone, while the game area and the music come back at once.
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
    /// Waiting for the pause menu to close.
    /// </summary>
    IEnumerator WaitForPauseMenuToClose()
    {
        // Polls once per frame, so the penalty menu also holds the game until it closes.
        do
        {
            yield return null;
        } while (menus.pauseMenu.activeSelf || menus.penaltyPauseMenu.activeSelf);

        // Time continues from the stored playTime or timeInt, because those fields are not reset
        // when a timer coroutine restarts.
        Variables.startGame = true;
        Variables.pauseOn = false;

        if (GeneralSettings.currentLevel == 5)
        {
            StartCoroutine(Playtimer());
        }

        if (GeneralSettings.currentLevel == 6)
        {
            StartCoroutine(CountdownTimer());
        }
    }

    #endregion

    /// <summary>
    /// Changes the object in the items list, enables and disables the objects in the hidden objects group
    /// </summary>
    /// <param name="key">The object in the items list that is pressed</param>
    /// <param name="value">the value of the object (names of the scene hidden objects)</param>
    public void ChangeObjectInList(string key, string value)
    {
        // Compares the shown text of each item slot in order, from 1 to 4, with value, and refills
        // only the first slot that matches. If no slot matches, nothing changes and no collider is
        // enabled.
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
    /// Sets the text for items and removes item from the dictionary, enables collider
    /// </summary>
    /// <param name="itemText">Object text component, every item has it</param>
    /// <param name="itemAnimationHolder">item animation holder</param>
    void SetAndRemoveText(Text itemText, GameObject itemAnimationHolder)
    {
        // The slot takes the value of the first dictionary entry. EnableCollider reads the same
        // first entry before removing it, so the text shown and the collider enabled always come
        // from one entry.
        if (hiddenObjectsDictionary.Count > 0)
        {                        
            itemText.text = hiddenObjectsDictionary.First().Value;
            itemAnimationHolder.GetComponent<Animation>().Play("ItemsAnimation");
        }
        else
        {            
            // With the dictionary empty, the slot is cleared and plays its disappear animation;
            // EnableCollider then does nothing.
            itemText.text = string.Empty;
            itemAnimationHolder.GetComponent<Animation>().Play("ItemsDisapearAnimation");
        }

        EnableCollider();
    }

    /// <summary>
    /// First object on the list (item object) is needed for comparison
    /// 
    /// enables the collider on the items
    /// </summary>
    public void EnableCollider()
    {        
        // Each key enables the 2D collider on its numbered scene object, from Object_1 to
        // Object_40, so that object can be hit. GameObject.Find returns null for a missing or
        // inactive object, and GetComponent on it then throws. A key with no case enables nothing
        // but is still removed below.
        if (hiddenObjectsDictionary.Count > 0)
        {
            switch (hiddenObjectsDictionary.First().Key)
            {
                case "Rubikova kocka":
                    GameObject.Find("Object_1").GetComponent<Collider2D>().enabled = true;
                    break;
                case "Violoncelo":
                    GameObject.Find("Object_2").GetComponent<Collider2D>().enabled = true;                    
                    break;
                case "Kofer":
                    GameObject.Find("Object_3").GetComponent<Collider2D>().enabled = true;
                    break;
                case "Cunj":
                    GameObject.Find("Object_4").GetComponent<Collider2D>().enabled = true;
                    break;
                case "Krila":
                    GameObject.Find("Object_5").GetComponent<Collider2D>().enabled = true;
                    break;
                case "Dobros":
                    GameObject.Find("Object_6").GetComponent<Collider2D>().enabled = true;
                    break;
                case "Cupcake":
                    GameObject.Find("Object_7").GetComponent<Collider2D>().enabled = true;
                    break;
                case "Kisobran":
                    GameObject.Find("Object_8").GetComponent<Collider2D>().enabled = true;
                    break;
                case "Brkovi":
                    GameObject.Find("Object_9").GetComponent<Collider2D>().enabled = true;
                    break;
                case "Ploca":
                    GameObject.Find("Object_10").GetComponent<Collider2D>().enabled = true;
                    break;
                case "Zvucnik":
                    GameObject.Find("Object_11").GetComponent<Collider2D>().enabled = true;
                    break;
                case "Kompas":
                    GameObject.Find("Object_12").GetComponent<Collider2D>().enabled = true;
                    break;
                case "Sekira":
                    GameObject.Find("Object_13").GetComponent<Collider2D>().enabled = true;
                    break;
                case "Ruze":
                    GameObject.Find("Object_14").GetComponent<Collider2D>().enabled = true;
                    break;
                case "Domina":
                    GameObject.Find("Object_15").GetComponent<Collider2D>().enabled = true;
                    break;
                case "Kukuruz":
                    GameObject.Find("Object_16").GetComponent<Collider2D>().enabled = true;
                    break;
                case "Teg":
                    GameObject.Find("Object_17").GetComponent<Collider2D>().enabled = true;
                    break;
                case "Lolipop":
                    GameObject.Find("Object_18").GetComponent<Collider2D>().enabled = true;
                    break;
                case "Zebra":
                    GameObject.Find("Object_19").GetComponent<Collider2D>().enabled = true;
                    break;
                case "Avokado":
                    GameObject.Find("Object_20").GetComponent<Collider2D>().enabled = true;
                    break;
                case "Auto":
                    GameObject.Find("Object_21").GetComponent<Collider2D>().enabled = true;
                    break;
                case "Sidro":
                    GameObject.Find("Object_22").GetComponent<Collider2D>().enabled = true;
                    break;
                case "Katanac":
                    GameObject.Find("Object_23").GetComponent<Collider2D>().enabled = true;
                    break;
                case "Flasa":
                    GameObject.Find("Object_24").GetComponent<Collider2D>().enabled = true;
                    break;
                case "Pp apart":
                    GameObject.Find("Object_25").GetComponent<Collider2D>().enabled = true;
                    break;
                case "Zvono":
                    GameObject.Find("Object_26").GetComponent<Collider2D>().enabled = true;
                    break;
                case "Leptir":
                    GameObject.Find("Object_27").GetComponent<Collider2D>().enabled = true;
                    break;
                case "Origami":
                    GameObject.Find("Object_28").GetComponent<Collider2D>().enabled = true;
                    break;
                case "Zvezda":
                    GameObject.Find("Object_29").GetComponent<Collider2D>().enabled = true;
                    break;
                case "Sat":
                    GameObject.Find("Object_30").GetComponent<Collider2D>().enabled = true;
                    break;
                case "Rog":
                    GameObject.Find("Object_31").GetComponent<Collider2D>().enabled = true;
                    break;
                case "Maska":
                    GameObject.Find("Object_32").GetComponent<Collider2D>().enabled = true;
                    break;
                case "Pas":
                    GameObject.Find("Object_33").GetComponent<Collider2D>().enabled = true;
                    break;
                case "Suncokert":
                    GameObject.Find("Object_34").GetComponent<Collider2D>().enabled = true;
                    break;
                case "Sova":
                    GameObject.Find("Object_35").GetComponent<Collider2D>().enabled = true;
                    break;
                case "Ananas":
                    GameObject.Find("Object_36").GetComponent<Collider2D>().enabled = true;
                    break;
                case "Globus":
                    GameObject.Find("Object_37").GetComponent<Collider2D>().enabled = true;
                    break;
                case "Meh":
                    GameObject.Find("Object_38").GetComponent<Collider2D>().enabled = true;
                    break;
                case "Cekic":
                    GameObject.Find("Object_39").GetComponent<Collider2D>().enabled = true;
                    break;
                case "Figurin":
                    GameObject.Find("Object_40").GetComponent<Collider2D>().enabled = true;
                    break;
            }

            // Removing the entry makes the next entry the first one, so each call moves one item
            // from the list into play.
            hiddenObjectsDictionary.Remove(hiddenObjectsDictionary.First().Key);
        }
    }

    #region score

    /// <summary>
    /// If the combo is engaged, count in combo for the combo score
    /// </summary>
    /// <param name="pointsPerObject"></param>
    public void AddScore(int pointsPerObject)
    {
        // Only the first set flag counts, from 2x to 6x, falling back to 1x. Example: with combo3x
        // set, 10 points adds 30.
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

        // The level total is copied to the shared settings after every addition.
        GeneralSettings.pointsSum = pointsSum;
    }

    #endregion

    #region combo

    /// <summary>
    /// Fill the combo area
    /// </summary>
    public void FillCombo()
    {
        // Combos build only while numberOfHiddenObjects is above 0; the correct sound and the
        // reset of the hint idle time happen on every find.
        if (numberOfHiddenObjects > 0)
        {
            // Each find refills the bar to 1 and raises the multiplier one step: an empty bar
            // starts 2x, a find while 2x is draining gives 3x, and so on up to 6x, which then
            // stays at 6x.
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

        SoundManager.Instance.SoundCorrectPlay();
        hints.hintInactivityTime = 10f;
    }

    /// <summary>
    /// Empty the combo area over time
    /// </summary>
    public void ComboByTime()
    {
        // Drains the bar by one third per second, so a full bar empties in 3 s. When it reaches 0,
        // every multiplier clears and the next find starts again at 2x. Lower flags are cleared on
        // each call, so only the highest one stays set.
        if (combos.combo2x)
        {
            combos.comboFull.fillAmount -= 1f / 3f * Time.deltaTime;

            if (combos.comboFull.fillAmount <= 0)
            {
                combos.combo2x = combos.combo3x = combos.combo4x = combos.combo5x = combos.combo6x = false;
            }
        }
        else if (combos.combo3x)
        {
            combos.combo2x = false;
            combos.comboFull.fillAmount -= 1f / 3f * Time.deltaTime;

            if (combos.comboFull.fillAmount <= 0)
            {
                combos.combo2x = combos.combo3x = combos.combo4x = combos.combo5x = combos.combo6x = false;
            }
        }
        else if (combos.combo4x)
        {
            combos.combo2x = combos.combo3x = false;
            combos.comboFull.fillAmount -= 1f / 3f * Time.deltaTime;

            if (combos.comboFull.fillAmount <= 0)
            {
                combos.combo2x = combos.combo3x = combos.combo4x = combos.combo5x = combos.combo6x = false;
            }
        }
        else if (combos.combo5x)
        {
            combos.combo2x = combos.combo3x = combos.combo4x = false;
            combos.comboFull.fillAmount -= 1f / 3f * Time.deltaTime;

            if (combos.comboFull.fillAmount <= 0)
            {
                combos.combo2x = combos.combo3x = combos.combo4x = combos.combo5x = combos.combo6x = false;
            }
        }
        else if (combos.combo6x)
        {
            combos.combo2x = combos.combo3x = combos.combo4x = combos.combo5x = false;
            combos.comboFull.fillAmount -= 1f / 3f * Time.deltaTime;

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
    /// Reset the combo
    /// </summary>
    public void ResetCombo()
    {
        // Clears every multiplier and empties the bar, so the next find starts again at 2x.
        combos.combo2x = combos.combo3x = combos.combo4x = combos.combo5x = combos.combo6x = false;
        combos.comboFull.fillAmount = 0f;
    }

    #endregion

    #region wrong

    /// <summary>
    ///  Wrong answer method
    /// </summary>
    public void WrongAnswer()
    {
        // Each wrong tap restarts the 2 s window that Update counts down and raises the count that
        // PauseGameOnFiveWrongAnswers checks.
        isWrongAnswer = true;
        timerForWrongAnswers = 2f;

        if (timerForWrongAnswers >= 0f)
        {
            numberOfWrongAnswers += 1;
        }

        // The marker goes where the mouse or touch is on screen, converted to world coordinates,
        // at z 20.
        Ray touchRay = Camera.main.ScreenPointToRay(Input.mousePosition);
        Vector3 origin = touchRay.origin;

        GameObject wrongAnswerTriangle = WrongAnswerObjectPooler.instance.GetPooledObject();

        // With no free object in the pool, the method returns before the marker, the sound, and
        // the combo and hint resets, but the tap is already counted.
        if (wrongAnswerTriangle == null)
        {
            return;
        }

        wrongAnswerTriangle.transform.position = new Vector3(origin.x, origin.y, 20f);
        wrongAnswerTriangle.transform.rotation = transform.rotation;
        wrongAnswerTriangle.SetActive(true);

        SoundManager.Instance.SoundWrongPlay();
        // A miss ends the combo and removes any hint on screen.
        ResetCombo();
        DisableHint();
    }

    /// <summary>
    /// Reset wrong answers after the penalty
    /// </summary>
    public void ResetWrongAnswers()
    {
        // Does nothing when no wrong taps are counted, so the WrongAnswer markers stay up in that
        // case.
        if (numberOfWrongAnswers > 0)
        {
            numberOfWrongAnswers = 0;
            timerForWrongAnswers = 0f;
            isWrongAnswer = false;

            //find wronganswers and deactivate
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
    /// Pauses the game on five wrong answers
    /// </summary>
    public void PauseGameOnFiveWrongAnswers()
    {
        // Checked each frame from Update. The count is cleared first, so the penalty fires once
        // for five taps.
        if (numberOfWrongAnswers >= 5)
        {
            numberOfWrongAnswers = 0;
            timerForWrongAnswers = 0f;
            isWrongAnswer = false;

            // PauseGame shows the normal pause menu; it is hidden again at once and replaced by
            // the penalty menu.
            PauseGame();

            if (menus.pauseMenu.activeSelf)
            {
                menus.pauseMenu.SetActive(false);
            }

            menuManager.ShowMenu(menus.penaltyPauseMenu);            
            // Reruns that script's Start through SendMessage each time the penalty menu appears.
            scripts.penaltyPauseMenuScript.SendMessage("Start");
        }
    }

    #endregion
    #region Hints

    /// <summary>
    /// Hint
    /// </summary>
    public void Hint()
    {
        //hint, if the hint is not on
        if (!hints.hintOn)
        {
            // The price is taken and saved to PlayerPrefs before the hint is placed. Without
            // enough coins, the coin menu opens instead.
            if (GeneralSettings.coins >= GeneralSettings.coinsForHint)
            {
                GeneralSettings.coins = GeneralSettings.coins - GeneralSettings.coinsForHint;
                PlayerPrefs.SetInt("coins", GeneralSettings.coins);
                PlayerPrefs.Save();

                CheckCoinsForHint();

                HintTheObject();
            }
            else
            {
                Debug.LogWarning("coins<: ");
                BuyCoins();
            }
        }

        // The combo resets and the click sounds on every press, even when a hint is already
        // showing.
        ResetCombo();
        SoundManager.Instance.SoundClickPlay();
    }

    /// <summary>
    /// Call the pooler for a hint
    /// </summary>
    private void HintTheObject()
    {
        //referenca hidden objects za for petlju
        GameObject hiddenObjectsFolder = GameObject.Find("HiddenObjects");

        //objects
        int childCountHiddenObjects = hiddenObjectsFolder.transform.childCount;

        //petlja, za proveru prvog objekta kojeg nema
        for (int i = 0; i < childCountHiddenObjects; i++)
        {
            // Walks the children of HiddenObjects in order and marks the first one whose collider
            // is enabled, which is an object EnableCollider has put into play. Each call marks at
            // most one object.
            if (hiddenObjectsFolder.transform.GetChild(i).GetComponent<Collider2D>().enabled)
            {
                GameObject hintTriangle = HintObjectPooler.instance.GetPooledObject();

                if (hintTriangle == null)
                {
                    return;
                }

                // hintOn is set before the triangle is placed, so DisableHintAfterSeconds starts
                // counting its 5 s from the next frame.
                hints.hintOn = true;

                hintTriangle.transform.position = new Vector3(hiddenObjectsFolder.transform.GetChild(i).transform.position.x, hiddenObjectsFolder.transform.GetChild(i).transform.position.y, 20f);
                hintTriangle.transform.rotation = hiddenObjectsFolder.transform.GetChild(i).transform.rotation;//object  rotacija
                hintTriangle.SetActive(true);

                if (hintTriangle.activeInHierarchy)
                {
                    // The button stays locked while the hint shows; DisableHint enables it again.
                    DisableBtnHint();
                }

                break;
            }
        }
    }

    /// <summary>
    /// Disable the hint object
    /// </summary>
    public void DisableHint()
    {
        // Ends any hint at once and restores both hint timers to their starting values, so the
        // next hint again lasts 5 s and the nudge again waits 10 s.
        hints.hintOn = false;
        hints.hintDisableTime = 5f;
        hints.hintInactivityTime = 10f;

        //otkljucavanje taga
        GameObject[] hintsArray = GameObject.FindGameObjectsWithTag("Hint");

        for (int i = 0; i < hintsArray.Length; i++)
        {
            hintsArray[i].SetActive(false);
        }

        hints.hintInactivityTime = 10f;

        // The button is enabled here without checking coins, unlike in CheckCoinsForHint.
        EnableBtnHint();
    }

    /// <summary>
    /// If there are enough coins, enable the hint button
    /// </summary>
    void CheckCoinsForHint()
    {
        // Only ever enables the button; when coins are short, the button keeps its current state.
        if (GeneralSettings.coins >= GeneralSettings.coinsForHint)
        {
            EnableBtnHint();
        }
    }

    /// <summary>
    /// Enable hint button
    /// </summary>
    void EnableBtnHint()
    {
        hints.btnHint.interactable = true;
    }

    /// <summary>
    /// Disable hint button
    /// </summary>
    void DisableBtnHint()
    {
        hints.btnHint.interactable = false;
    }

    /// <summary>
    /// Set the scene for buying coins
    /// </summary>
    void BuyCoins()
    {
        // Opening the coin menu pauses the game like PauseGame: the flags switch, every coroutine
        // stops and the game area hides.
        try
        {
            //ukljucivanje canvasa za kupovinu hintova
            menuManager.ShowMenu(menus.videoForCoinsMenu);

            //iskljucivanje koji je ukljucen, pause ili gameplay
            Variables.startGame = false;
            Variables.pauseOn = true;
            StopAllCoroutines();

            if (games.game1.activeSelf)
            {
                games.game1.SetActive(false);
            }

            ResetCombo();
            DisableHint();

            #region sound
            SoundManager.Instance.BackgroundMusicStop();
            SoundManager.Instance.BackgroundMenuMusicPlay();
            SoundManager.Instance.SoundClickPlay();
            #endregion
        }
        catch (UnityException unityException)
        {
            // Only UnityException is caught and logged; other exceptions pass to the caller.
            Debug.LogError("ex.Message: " + unityException.Message);
        }        
    }

    /// <summary>
    /// If the player wants to watch the video for more coins.
    /// </summary>
    public void VideoForCoinsYes()
    {
        // The ad call is made and the game resumes at once in the same call, without waiting for
        // the video to end.
        BannerAndInterstital.Instance.WatcUnityAdsVideoForCoins();

        Variables.startGame = true;
        Variables.pauseOn = false;

        // Only levels 5 and 6 restart a timer here; on other levels the flags turn on but no clock
        // runs.
        if (GeneralSettings.currentLevel == 5)
        {
            if(!games.game1.activeSelf)
            {
                games.game1.SetActive(true);
            }
            StartCoroutine(Playtimer());
        }

        if (GeneralSettings.currentLevel == 6)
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
    /// If the players exits the menu
    /// </summary>
    public void VideoForCoinsNo()
    {
        // Resumes in the same way as VideoForCoinsYes, without the ad call.
        Variables.startGame = true;
        Variables.pauseOn = false;

        if (GeneralSettings.currentLevel == 5)
        {
            if (!games.game1.activeSelf)
            {
                games.game1.SetActive(true);
            }
            StartCoroutine(Playtimer());
        }

        if (GeneralSettings.currentLevel == 6)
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

    #region Raycast 2D / screen touch

    /// <summary>
    /// Raycast from screen touch to get the name of the object 
    /// </summary>
    /// <param name="v">screen input vector3</param>    
    public string RaycastFunct2D(Vector3 v)
    {
        // A zero-direction 2D raycast at the world point hits whichever collider lies under the
        // tap, so only objects with enabled colliders are detected.
        Vector2 point = Camera.main.ScreenToWorldPoint(v);

        RaycastHit2D hit = Physics2D.Raycast(point, Vector2.zero);

        if (hit.collider != null)
        {
            // Returns the name of the hit object, for example "Object_7", or an empty string when
            // nothing is hit.
            return hit.transform.name;
        }

        return string.Empty;
    }

    #endregion
}
