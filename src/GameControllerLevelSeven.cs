/*
 * Runs one hidden-object round. Awake saves the current level, resets score, wrong-answer and hint
 * state, hides every menu, shows the game and schedules StartGame. After 1.25 seconds StartGame
 * shows the gameplay menu, sets Variables.startGame and starts a count-up timer on level 2 or a
 * 30-second countdown on level 3. While startGame is true, Update ticks the hint-inactivity,
 * hint-display and wrong-answer timers, and five quick wrong taps swap the pause menu for the
 * penalty menu. Scoring runs through the public RaycastFunct2D, ChangeObjectInList, AddScore,
 * FillCombo and WrongAnswer, with hiddenObjectsDictionary used as a queue whose first entry feeds
 * the next list slot and the next tappable collider. Pausing, buying coins and the penalty stop
 * every coroutine, so each resume path restarts the level's timer itself, and Variables.startGame
 * and Variables.pauseOn tell Escape whether to pause or resume.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public class GameControllerLevelSeven : MonoBehaviour 
{
    //making a class instance of unity components that are used in this script
    public ScriptsL7 scripts;
    /// <summary>
    /// These holders, like scripts above, are filled in the Inspector; the methods below read and
    /// write their fields directly, so the combo flags, hint timers and menu objects live there and
    /// not in this class.
    /// </summary>
    public ItemsL7 items;
    public CombosL7 combos;
    public GamesL7 games;
    public MenusL7 menus;
    public HintL7 hints;
    public BingoL7 bingos;

    /// <summary>
    /// Receives the five menu objects in Awake and hides or shows them; most menu switches in this
    /// class go through its ShowMenu.
    /// </summary>
    public MenuManager menuManager;
    
    //timer - start
    private int playTime;    
    /// <summary>
    /// minutes and seconds hold the last values shown in timeText; the count-up timer derives them
    /// from playTime and the countdown derives them from timeInt.
    /// </summary>
    private int minutes;
    private int seconds;
    public Text timeText;    
    //timer - end
    
    //items - start
    private GameObject item1, item2, item3, item4;
    private Text item1text, item2text, item3text, item4text;
    //items - end

    //all hidden objects will be stored in this dictionary 
    [HideInInspector]
    public Dictionary<string, string> hiddenObjectsDictionary;
    //pointsSum is sum of all points;
    [HideInInspector]
    public int pointsSum; 
    //numberOfHiddenObjects is for the right answers... when after 10 we get bingo
    [HideInInspector]
    public int numberOfHiddenObjects;
    //it is here for sometime when victory sound will be played... waiting before showing HighScore
    [HideInInspector]
    public float startGameTime;

    //penaltyPauseMenu will be on when 5 wrongAnswers occur - WRONG ANSWERS - start
    [HideInInspector]
    public float timerForWrongAnswers;
    /// <summary>
    /// True from a wrong tap until timerForWrongAnswers runs out; Update drains that timer only
    /// while this is set.
    /// </summary>
    private bool isWrongAnswer;
    [HideInInspector]
    public int numberOfWrongAnswers;
    // WRONG ANSWERS - end

    //--massive 2 - start
    public int TimeInt { get => timeInt; set => timeInt = value; }
    /// <summary>
    /// Seconds left on the level-3 countdown. Awake sets it to 30 and no resume path resets it, so
    /// an interrupted round continues from the value it had; TimeInt exposes it to other scripts.
    /// </summary>
    private int timeInt;
    //--massive 2 - end

    //before change to Thai font | after change to Thai font
    //[0] - normal [0] - Thai
    //[1] - bold   [1] - bold
    //[2] - italic [2] - italic
    public Font[] normalFonts;
    /// <summary>
    /// Must line up index for index with normalFonts (normal, bold, italic), because
    /// ChangeFontForThai swaps fonts by matching position.
    /// </summary>
    public Font[] thaiFonts;
    /// <summary>
    /// Records which font set is applied, so ChangeFontForThai converts only when the chosen
    /// language and the current fonts disagree, and a repeated call does nothing.
    /// </summary>
    public bool usingThaiFont;
    

    // AWAKE ********************************************   
    private void Awake()
    {        
        // Stores the current world-2 level at scene load; Save writes it out at once rather than
        // when the application quits.
        PlayerPrefs.SetInt("world2Level", GeneralSettings.world2CurrentLevel);
        PlayerPrefs.Save();
        print("game in level "+ GeneralSettings.world2CurrentLevel + ": " +GeneralSettings.world2GameNumberInLevel[GeneralSettings.world2CurrentLevel]);
        // Delay before StartGame shows the gameplay menu and starts the timer.
        startGameTime = 1.25f;       

        //--dictionary
        numberOfHiddenObjects = 0;
        // Score starts at zero both locally and in the shared GeneralSettings copy that AddScore
        // keeps in step.
        pointsSum = GeneralSettings.world2PointsSum = 0;

        // The four list slots start blank; SetAndRemoveText later fills them from
        // hiddenObjectsDictionary.
        items.item1text.text = items.item2text.text = items.item3text.text = items.item4text.text = string.Empty;

        //--penaltyPauseMenu will be on when 5 wrongAnswers occur - WRONG ANSWERS - start
        timerForWrongAnswers = 0;
        numberOfWrongAnswers = 0;
        // WRONG ANSWERS - end

        bingos.bingoStateHash = Animator.StringToHash("Base Layer.Bingo2Animation");
        // Countdown length for level 3; after its first second CountdownTimer shows 00:29.
        timeInt = 30;
        // hints, hintDisableTime,hintInactivityTime
        hints.hintDisableTime = 1.5f;
        hints.hintInactivityTime = 10f;
        //--end
                
        hints.lostCoinsState = Animator.StringToHash("Base Layer.LoseCoins");
        hints.buyCoinsState = Animator.StringToHash("Base Layer.BuyHints");

        //--disable all menus and enable one that have to be enabled
        menuManager.disabledObjects = new GameObject[5];
        menuManager.disabledObjects[0] = menus.pauseMenu;
        menuManager.disabledObjects[1] = menus.highScoreMenu;
        menuManager.disabledObjects[2] = menus.penaltyPauseMenu;
        menuManager.disabledObjects[3] = menus.gamePlayMenu;
        menuManager.disabledObjects[4] = menus.videoForCoinsMenu;

        // Every menu starts hidden; StartGame later shows gamePlayMenu.
        menuManager.DisableObject(menus.pauseMenu);
        menuManager.DisableObject(menus.highScoreMenu);
        menuManager.DisableObject(menus.penaltyPauseMenu);
        menuManager.DisableObject(menus.gamePlayMenu);
        menuManager.DisableObject(menus.videoForCoinsMenu);

        //--enable specific game + its background
        if (games.game1.activeSelf == false)
        {
            // game1 holds the level's scene. It is switched off whenever the pause, video or
            // penalty menus cover it, and the resume paths switch it back on.
            games.game1.SetActive(true);
        }       
        //--end        
        
        CheckCoinsForHint();

        //sound and menu music
        SoundManager.Instance.BackgroundMenuMusicStop();

        // Menu music is stopped first so only the level music plays.
        SoundManager.Instance.BackgroundMusicPlay();

        // The delayed start runs as a coroutine, so Awake returns and the scene renders while the
        // delay passes.
        StartCoroutine(StartGame(startGameTime));

        // FindObjectsOfTypeAll also returns Text on inactive objects, so the menus hidden above
        // are converted as well.
        ChangeFontForThai();      
    }

    
    //change to Thai language font in all text components
    public void ChangeFontForThai()
    {
        // Converting to Thai: a Text whose font is the normal, bold or italic face gets the Thai
        // face at the same index, and any other font falls back to thaiFonts[0]. Only in this
        // direction is the text itself passed through ThaiFontAdjuster.
        if ((PlayerPrefs.GetString("choosenLanguage") == "_th") && !usingThaiFont)
        {
            usingThaiFont = true;

            //find all applicable object
            Text[] textComponents = Resources.FindObjectsOfTypeAll<Text>();

            for (int i = 0; i < textComponents.Length; i++)
            {
                //change the font
                if (textComponents[i].font == normalFonts[0])
                {
                    textComponents[i].font = thaiFonts[0];
                }
                else if (textComponents[i].font == normalFonts[1])
                {
                    textComponents[i].font = thaiFonts[1];
                }
                else if (textComponents[i].font == normalFonts[2])
                {
                    textComponents[i].font = thaiFonts[2];
                }
                else
                {
                    textComponents[i].font = thaiFonts[0];
                }

                //Adjust Thai letters
                textComponents[i].text = ThaiFontAdjuster.Adjust(textComponents[i].text);
            }

        }

        // Converting back after another language is chosen: Thai faces map to the normal face at
        // the same index and unknown fonts to normalFonts[0]. The text content is not touched in
        // this direction.
        if ((PlayerPrefs.GetString("choosenLanguage") != "_th") && usingThaiFont)
        {
            usingThaiFont = false;

            //find all applicable object
            Text[] textComponents = Resources.FindObjectsOfTypeAll<Text>();

            for (int i = 0; i < textComponents.Length; i++)
            {
                if (textComponents[i].font == thaiFonts[0])
                {
                    textComponents[i].font = normalFonts[0];
                }
                else if (textComponents[i].font == thaiFonts[1])
                {
                    textComponents[i].font = normalFonts[1];
                }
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

    
    // START_GAME ********************************************       
    private IEnumerator StartGame(float startGameTime)
    {
        // Waits for the delay set in Awake; all menus stay hidden until then.
        yield return new WaitForSeconds(startGameTime);

        //Update all text component for new language
        HelperClass.AdjustThaiLanguageForAllTextComponents();

        //show gamePlayMenu - canvas
        menuManager.ShowMenu(menus.gamePlayMenu);

        // From here on, Update runs the hint and wrong-answer logic, and Escape pauses instead of
        // resuming.
        Variables.startGame = true;
        // The combo bar and every multiplier start empty, so AddScore begins at 1x.
        combos.comboFull.fillAmount = 0;        
        combos.combo2x = combos.combo3x = combos.combo4x = combos.combo5x = combos.combo6x = false;        

        //Timer func called
        playTime = 0;
        seconds = 0;
        minutes = 0;
        // Only levels 2 and 3 get a timer: level 2 counts up from 00:00, while level 3 shows 00:30
        // at once and then counts down. On any other level timeText is left unchanged.
        if (GeneralSettings.world2CurrentLevel == 2)
        {
            StartCoroutine(Playtimer());
        }
        else if (GeneralSettings.world2CurrentLevel == 3)
        {
            timeText.text = string.Format("{0:00}:{1:00}", minutes, 30);
            StartCoroutine(CountdownTimer());
        }
    }


    // UPDATE ************************************************
    private void Update()
    {
        // Everything in this block stops while the game is paused, since the pause paths clear
        // Variables.startGame.
        if (Variables.startGame)
        {     
            HintBtnInactivity();            
            DisableHintAfterSeconds();   
            
            // Each wrong tap sets a 2-second window, and once it drains to zero the wrong-answer
            // count is cleared. The five-wrong penalty therefore fires only when wrong taps follow
            // each other within 2 seconds.
            if (isWrongAnswer)
            {
                timerForWrongAnswers -= Time.deltaTime;
            }            

            // Also clamps the timer at zero, since one frame's deltaTime can take it below zero.
            if (timerForWrongAnswers <= 0)
            {
                timerForWrongAnswers = 0;
                numberOfWrongAnswers = 0;
                isWrongAnswer = false;
            }
            
            PauseGameOnFiveWrongAnswers(); 
        }        
        
        // Checked outside the startGame block so that Escape can also resume from the paused
        // state.
        PauseGameOnBackspace();
    }


    private void PauseGameOnBackspace()
    {
        // GetKeyUp fires once per press, on release. Escape pauses a running game or resumes one
        // paused with pauseOn set; with neither flag set it does nothing.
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

    //Timer method
    IEnumerator Playtimer()
    {
        // Counts whole seconds while the game runs, and the loop ends at the first check after
        // startGame goes false. The resume paths start a fresh coroutine that continues from the
        // kept playTime. Example: playTime 125 gives seconds 5 and minutes 2, shown as 02:05;
        // minutes wrap to 00 after an hour.
        while (Variables.startGame)
        {
            yield return new WaitForSeconds(1);
            playTime++;
            seconds = playTime % 60;
            minutes = ((playTime / 60) % 60);
            timeText.text = string.Format("{0:00}:{1:00}", minutes, seconds);
        }
    }

    //--massive 3 - start
    IEnumerator CountdownTimer()
    {
        while (Variables.startGame)
        {
            yield return new WaitForSeconds(1);
            // While time remains, the clock sound plays on each tick that begins at 5 down to 1,
            // and then one second is taken off. For example, timeInt 5 plays the clock and
            // displays 00:04.
            if (timeInt > 0)
            {
                if ((timeInt <= 5) && (timeInt > 0))
                {
                    SoundManager.Instance.ClockPlay();
                }
                timeInt--;
                seconds = timeInt % 60;
                minutes = ((timeInt / 60) % 60);
                timeText.text = string.Format("{0:00}:{1:00}", minutes, seconds);
            }
            else
            {
                // At zero the display shows 00:00, since minutes is 0 from the last tick. The end
                // sound then repeats every further second until startGame goes false.
                timeText.text = string.Format("{0:00}:{1:00}", minutes, timeInt);
                SoundManager.Instance.ClockPlayStop();
                SoundManager.Instance.ClockEndPlay();
            }            
        }
    }
    //--massive 3 - end  
    
    private void HintBtnInactivity ()
    {
        // While no hint is showing and a hint is affordable, the 10-second inactivity timer
        // drains. Once it drops below zero, the next frame plays the hint button's animation and
        // sound and restarts the wait. Whenever a hint is showing or coins are short, the timer is
        // held at 10.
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

    
    private void DisableHintAfterSeconds()
    {
        // Drains the 1.5-second display time only while a hint is showing. When it runs out, every
        // active Hint-tagged object is hidden (FindGameObjectsWithTag returns only active
        // objects), both timers return to their defaults, and the button is re-enabled if coins
        // still cover another hint.
        if (hints.hintOn)
        {
            hints.hintDisableTime -= Time.deltaTime;

            if (hints.hintDisableTime <= 0)
            {
                // hintOn is known to be true here, so the toggle sets it false.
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
    /// PauseGame passes in the pause menu's Animator. The coroutine yields once so the animator has
    /// entered its new state, then waits until layer 0's normalizedTime reaches 1, the end of one
    /// play of that state. Only then is the game hidden behind the menu, combo and hint cleared,
    /// and the level music swapped for menu music.
    /// </summary>
    public IEnumerator WaitForAnimation(Animator animator)
    {
        AnimatorStateInfo animStateInfo;
        
        do
        {
            yield return null;
            animStateInfo = animator.GetCurrentAnimatorStateInfo(0);

        } while (animStateInfo.normalizedTime < 1.0f);

        games.game1.SetActive(false);
             
        // Stops this component's coroutines so no timer ticks while the menu is up.
        StopAllCoroutines();      
        
        ResetCombo();
        DisableHint();

        //sound and menu music
        SoundManager.Instance.BackgroundMusicStop();

        SoundManager.Instance.BackgroundMenuMusicPlay();

        SoundManager.Instance.SoundClickPlay();
    }

    
    /// <summary>
    /// Shows the pause menu and freezes play at once; the scene itself is hidden later, in
    /// WaitForAnimation, after the menu's animation finishes.
    /// </summary>
    public void PauseGame()
    {
        //show pauseMenu
        menuManager.ShowMenu(menus.pauseMenu);       
        
        //pauses the game
        Variables.startGame = false;
        // startGame false stops the hint and wrong-answer timers in Update, and the timer loop is
        // stopped below; pauseOn lets Escape resume.
        Variables.pauseOn = true;
        // Order matters: StopAllCoroutines ends the timers before WaitForAnimation starts, so the
        // new coroutine is not stopped with them.
        StopAllCoroutines();
        StartCoroutine(WaitForAnimation(menus.pauseMenu.GetComponent<Animator>()));

        //Admob banner on
        BannerAndInterstital.Instance.ShowBanner();
    }

    /// <summary>
    /// Shows the gameplay menu but does not set startGame itself. WaitForPauseMenuToClose does that
    /// once the pause and penalty menus are both inactive, and it also restarts the timer. game1
    /// and the level music come back at once.
    /// </summary>
    public void ResumeGame()
    {
        //Admob banner hide
        BannerAndInterstital.Instance.HideBanner();

        //show gamePlayMenu - canvas
        menuManager.ShowMenu(menus.gamePlayMenu);       


        StartCoroutine(WaitForPauseMenuToClose());

        if (games.game1.activeSelf == false)
        {
            games.game1.SetActive(true);
        }
        
        SoundManager.Instance.BackgroundMenuMusicStop();         

        SoundManager.Instance.BackgroundMusicPlay();               

        SoundManager.Instance.SoundClickPlay();        
    }

    /// <summary>
    /// Polls every frame until neither the pause menu nor the penalty menu is active. It then
    /// restores the flags PauseGame set and starts a fresh timer for level 2 or 3, continuing from
    /// the kept playTime or timeInt.
    /// </summary>
    private IEnumerator WaitForPauseMenuToClose ()
    {
        do
        {            
            yield return null;
        } while (menus.pauseMenu.activeSelf || menus.penaltyPauseMenu.activeSelf);

        Variables.startGame = true;
        Variables.pauseOn = false;

        if (GeneralSettings.world2CurrentLevel == 2)
        {
            StartCoroutine(Playtimer());
        }
        else if (GeneralSettings.world2CurrentLevel == 3)
        {
            StartCoroutine(CountdownTimer());
        }
    }

    //this method and RaycastFunct2D change object in bingo list
    public void ChangeObjectInList(string key, string value)
    {
        // Refills the first of the four list slots whose text equals value; if no slot shows
        // value, nothing changes. Slots are checked in order, so when texts are duplicated only
        // the earliest matching slot is replaced.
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
    /// The next queued name (the first dictionary entry's value) is shown with the appear
    /// animation, or the slot is blanked with the disappear animation once the queue is empty.
    /// EnableCollider then works on the same first entry, so the name shown and the collider
    /// switched on belong to the same object.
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

    public void EnableCollider()
    {
        // The first key decides which scene object, Object_1 to Object_40, gets its Collider2D
        // enabled so it can be tapped; a key not listed enables nothing. GameObject.Find searches
        // active objects by name.
        if (hiddenObjectsDictionary.Count > 0)
        {
            switch (hiddenObjectsDictionary.First().Key)
            {
                case "Odbojkaska lopta": GameObject.Find("Object_1").GetComponent<Collider2D>().enabled = true; break;
                case "Bista": GameObject.Find("Object_2").GetComponent<Collider2D>().enabled = true; break;
                case "Slika": GameObject.Find("Object_3").GetComponent<Collider2D>().enabled = true; break;
                case "Kokicve": GameObject.Find("Object_4").GetComponent<Collider2D>().enabled = true; break;
                case "Globus": GameObject.Find("Object_5").GetComponent<Collider2D>().enabled = true; break;
                case "Vino": GameObject.Find("Object_6").GetComponent<Collider2D>().enabled = true; break;
                case "Pescani sat": GameObject.Find("Object_7").GetComponent<Collider2D>().enabled = true; break;
                case "Zlatni ram": GameObject.Find("Object_8").GetComponent<Collider2D>().enabled = true; break;
                case "Plava vaza": GameObject.Find("Object_9").GetComponent<Collider2D>().enabled = true; break;
                case "Pauk": GameObject.Find("Object_10").GetComponent<Collider2D>().enabled = true; break;
                case "Termometar": GameObject.Find("Object_11").GetComponent<Collider2D>().enabled = true; break;
                case "Skull": GameObject.Find("Object_12").GetComponent<Collider2D>().enabled = true; break;
                case "Prase": GameObject.Find("Object_13").GetComponent<Collider2D>().enabled = true; break;
                case "Auto": GameObject.Find("Object_14").GetComponent<Collider2D>().enabled = true; break;
                case "Kamera": GameObject.Find("Object_15").GetComponent<Collider2D>().enabled = true; break;
                case "Gas maska": GameObject.Find("Object_16").GetComponent<Collider2D>().enabled = true; break;
                case "Carobni stap": GameObject.Find("Object_17").GetComponent<Collider2D>().enabled = true; break;
                case "Rende": GameObject.Find("Object_18").GetComponent<Collider2D>().enabled = true; break;
                case "Radio": GameObject.Find("Object_19").GetComponent<Collider2D>().enabled = true; break;
                case "Zabs": GameObject.Find("Object_20").GetComponent<Collider2D>().enabled = true; break;
                case "Stap za pecanje": GameObject.Find("Object_21").GetComponent<Collider2D>().enabled = true; break;
                case "Flauta": GameObject.Find("Object_22").GetComponent<Collider2D>().enabled = true; break;
                case "Sword": GameObject.Find("Object_23").GetComponent<Collider2D>().enabled = true; break;
                case "Guster": GameObject.Find("Object_24").GetComponent<Collider2D>().enabled = true; break;
                case "Ornament zlatan": GameObject.Find("Object_25").GetComponent<Collider2D>().enabled = true; break;                
                case "Lopata": GameObject.Find("Object_26").GetComponent<Collider2D>().enabled = true; break;
                case "Satara": GameObject.Find("Object_27").GetComponent<Collider2D>().enabled = true; break;
                case "Tanjir": GameObject.Find("Object_28").GetComponent<Collider2D>().enabled = true; break;
                case "Cupcake": GameObject.Find("Object_29").GetComponent<Collider2D>().enabled = true; break;
                case "Jabuka": GameObject.Find("Object_30").GetComponent<Collider2D>().enabled = true; break;
                case "Klupko": GameObject.Find("Object_31").GetComponent<Collider2D>().enabled = true; break;
                case "Tegla": GameObject.Find("Object_32").GetComponent<Collider2D>().enabled = true; break;
                case "Durbin": GameObject.Find("Object_33").GetComponent<Collider2D>().enabled = true; break;
                case "Odvrtac za matice": GameObject.Find("Object_34").GetComponent<Collider2D>().enabled = true; break;
                case "Maska": GameObject.Find("Object_35").GetComponent<Collider2D>().enabled = true; break;
                case "Lupa": GameObject.Find("Object_36").GetComponent<Collider2D>().enabled = true; break;
                case "Cipela": GameObject.Find("Object_37").GetComponent<Collider2D>().enabled = true; break;
                case "Masna": GameObject.Find("Object_38").GetComponent<Collider2D>().enabled = true; break;
                case "Libela": GameObject.Find("Object_39").GetComponent<Collider2D>().enabled = true; break;
                case "Pita": GameObject.Find("Object_40").GetComponent<Collider2D>().enabled = true; break;
            }

            // The entry is removed after its collider is enabled, so each call takes one object
            // off the front of the queue; with an empty dictionary the method does nothing.
            hiddenObjectsDictionary.Remove(hiddenObjectsDictionary.First().Key);
        }
    }

   
    //pointsPerObject is value that is given from tags (value 1 given in Collider2D for simplicity)
    public void AddScore(int pointsPerObject)
    {
        // Uses the first multiplier flag that is set, checked in 2x to 6x order, or 1x when none
        // is set. Example: with combo4x set and pointsPerObject 1, pointsSum grows by 4. The total
        // is copied to GeneralSettings.world2PointsSum after every call.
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

   
    public void FillCombo()
    {
        // Runs only once numberOfHiddenObjects is above zero, so a caller must count the find
        // first. An empty bar starts 2x with the bar full, and a find after the bar has drained at
        // all steps up one level (3x, 4x, 5x, 6x) and refills it; 6x stays 6x. A find while the
        // bar is still exactly full changes nothing.
        if (numberOfHiddenObjects > 0)
        {
            if (combos.comboFull.fillAmount == 0)
            {
                combos.comboFull.fillAmount = 1;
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
                combos.comboFull.fillAmount = 1f;
                combos.combo2x = combos.combo3x = combos.combo4x = combos.combo5x = false;
                combos.combo6x = true;                
            }
        }

        // The correct sound and the hint-inactivity reset happen on every call, even when the
        // combo is not touched.
        SoundManager.Instance.SoundCorrectPlay();
        hints.hintInactivityTime = 10;
    }


    /// <summary>
    /// Drains the bar by a third per second using deltaTime, so a full bar lasts 3 seconds when
    /// this is called once per frame (about 180 frames at 60 fps). When the bar reaches 0, every
    /// multiplier is cleared and FillCombo restarts at 2x. Each branch also clears the lower flags
    /// so only the highest stays set.
    /// </summary>
    public void ComboByTime()
    {
        if (combos.combo2x)
        {
            combos.comboFull.fillAmount -= 1.0f / 3f * Time.deltaTime;
            if (combos.comboFull.fillAmount <= 0)
            {
                combos.combo2x = combos.combo3x = combos.combo4x = combos.combo5x = combos.combo6x = false;
            }
        }
        else if (combos.combo3x)
        {
            combos.combo2x = false;
            combos.comboFull.fillAmount -= 1.0f / 3f * Time.deltaTime;
            if (combos.comboFull.fillAmount <= 0)
            {
                combos.combo2x = combos.combo3x = combos.combo4x = combos.combo5x = combos.combo6x = false;
            }
        }
        else if (combos.combo4x)
        {
            combos.combo2x = combos.combo3x = false;
            combos.comboFull.fillAmount -= 1.0f / 3f * Time.deltaTime;

            if (combos.comboFull.fillAmount <= 0)
            {
                combos.combo2x = combos.combo3x = combos.combo4x = combos.combo5x = combos.combo6x = false;
            }
        }
        else if (combos.combo5x)
        {
            combos.combo2x = combos.combo3x = combos.combo4x = false;
            combos.comboFull.fillAmount -= 1.0f / 3f * Time.deltaTime;
            if (combos.comboFull.fillAmount <= 0)
            {
                combos.combo2x = combos.combo3x = combos.combo4x = combos.combo5x = combos.combo6x = false;
            }
        }
        else if (combos.combo6x)
        {
            combos.combo2x = combos.combo3x = combos.combo4x = combos.combo5x = false;
            combos.comboFull.fillAmount -= 1.0f / 3f * Time.deltaTime;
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

    //touch was on the wrong item/background
    public void WrongAnswer()
    {
        // A wrong tap opens a fresh 2-second window and adds one to the count that Update compares
        // with 5.
        isWrongAnswer = true;
        timerForWrongAnswers = 2f;

        if (timerForWrongAnswers >= 0)
        {
            numberOfWrongAnswers++;
        }

        //--WRONG ANSWERS - END      

        Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);        
        // The mouse position becomes a world ray, and its origin's x and y place the wrong-answer
        // marker, with z fixed at 20.
        Vector3 origin = ray.origin;

        GameObject pooledObject = WrongAnswerObjectPooler.instance.GetPooledObject();        

        // With no free marker in the pool, the method returns here. The count has already been
        // raised, but the sound, combo reset and hint reset are skipped.
        if (pooledObject == null)
        {
            return;
        }
        
        pooledObject.transform.position = new Vector3(origin.x, origin.y, 20f);
        pooledObject.transform.rotation = transform.rotation;
        pooledObject.SetActive(true);

        SoundManager.Instance.SoundWrongPlay();

        ResetCombo();
        DisableHint();
    }

    /// <summary>
    /// Clears the wrong-answer streak and hides every active WrongAnswer marker; with no wrong
    /// answers counted it does nothing, even if markers are still visible.
    /// </summary>
    public void ResetWrongAnswers ()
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

    //WRONG_ANSWERS
    public void PauseGameOnFiveWrongAnswers ()
    {
        // The counters are cleared before pausing, so this fires once per streak. PauseGame shows
        // the pause menu, which is then switched off and replaced by the penalty menu. SendMessage
        // runs the penalty script's Start method again each time, and ResumeGame waits for this
        // menu to close too.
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
    /// Clears every multiplier and empties the bar, so AddScore counts 1x until the next FillCombo
    /// starts 2x.
    /// </summary>
    public void ResetCombo()
    {
        combos.combo2x = combos.combo3x = combos.combo4x = combos.combo5x = combos.combo6x = false;
        combos.comboFull.fillAmount = 0;        
    }

    /// <summary>
    /// When a hint is already showing, coins are left alone. Otherwise an affordable hint takes
    /// coinsForHint coins, saves the balance right away and restarts the lost-coins animation,
    /// while too few coins open the video-for-coins menu instead. The combo resets on every press.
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
    /// Marks the first child of HiddenObjects, in hierarchy order, whose Collider2D is enabled, and
    /// every child must carry a Collider2D. Coins are taken before this runs, so when no child is
    /// enabled or the pool is empty, no hint appears and hintOn stays false.
    /// </summary>
    private void HintTheObject()
    {
        GameObject hiddenObjects = GameObject.Find("HiddenObjects");

        if (hiddenObjects != null)
        {
            int childsInHiddenObjects = hiddenObjects.transform.childCount;

            for (int i = 0; i < childsInHiddenObjects; i++)
            {
                if (hiddenObjects.transform.GetChild(i).GetComponent<Collider2D>().enabled)
                {
                    GameObject pooledObject = HintObjectPooler.instance.GetPooledObject();

                    if (pooledObject == null)
                    {
                        return;
                    }

                    hints.hintOn = true;

                    // The marker takes the object's x and y, the same z of 20 used for
                    // wrong-answer markers, and the object's rotation.
                    pooledObject.transform.position = new Vector3(hiddenObjects.transform.GetChild(i).transform.position.x, hiddenObjects.transform.GetChild(i).transform.position.y, 20f);

                    pooledObject.transform.rotation = hiddenObjects.transform.GetChild(i).transform.rotation;

                    pooledObject.SetActive(true);

                    // The button is disabled only once the marker is actually active in the
                    // hierarchy; break stops after the first enabled object.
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
    /// Cancels any showing hint at once: it resets both timers, hides every active Hint-tagged
    /// marker and re-enables the button without checking coins, since Hint checks coins when
    /// pressed.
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
    /// Only ever enables the button; when the balance is short, the button keeps its current state.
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
    /// Enters the same frozen state as PauseGame, but behind the video-for-coins menu and without
    /// waiting for an animation. The game is hidden at once, coroutines stop, and combo and hint
    /// are cleared. Only a UnityException from these steps is caught and logged.
    /// </summary>
    private void BuyCoins ()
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

            //sound and menu music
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
    /// Starts the rewarded video and resumes play straight away: the flags are restored, game1 is
    /// shown, and the level's timer restarts from its kept value.
    /// </summary>
    public void VideoForCoinsYes()
    {
        //Unity Ads button video
        BannerAndInterstital.Instance.WatcUnityAdsVideoForCoins();
        

        Variables.startGame = true;
        Variables.pauseOn = false;

        if (GeneralSettings.world2CurrentLevel == 2)
        {
            if (games.game1.activeSelf == false)
            {
                games.game1.SetActive(true);
            }
            StartCoroutine(Playtimer());
        }
        else if (GeneralSettings.world2CurrentLevel == 3)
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
    /// Same resume as VideoForCoinsYes, without starting the video.
    /// </summary>
    public void VideoForCoinsNo()
    {
        Variables.startGame = true;
        Variables.pauseOn = false;

        if (GeneralSettings.world2CurrentLevel == 2)
        {
            if (games.game1.activeSelf == false)
            {
                games.game1.SetActive(true);
            }
            StartCoroutine(Playtimer());
        }
        else if (GeneralSettings.world2CurrentLevel == 3)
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
    /// Turns a screen position into a world point and casts a zero-length ray there, which acts as
    /// a point test against enabled 2D colliders. Returns the hit object's name, such as Object_3,
    /// or an empty string when nothing is under the point.
    /// </summary>
    public string RaycastFunct2D(Vector3 v)
    {
        // Convert the screen position to a world point
        Vector2 worldV2 = Camera.main.ScreenToWorldPoint(v);

        // Perform the raycast and store any information gathered in a RaycastHit2D object  
        RaycastHit2D hit = Physics2D.Raycast(worldV2, Vector2.zero);

        // Check if we hit an object  
        if (hit.collider != null)
        {
            return hit.transform.name;
        }
        
        return string.Empty;
    }
}
