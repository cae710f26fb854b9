/*
 * Runs one hidden-object level of world 2: Awake saves progress, clears score and labels, hides
 * menus, switches music and after 1.25 s StartGame shows the gameplay menu and starts a count-up
 * clock (level index 8) or a 30-second countdown (level index 9). The static flags
 * Variables.startGame and Variables.pauseOn gate all per-frame work in Update and the clock loops;
 * every pause path stops all coroutines and every resume path starts a fresh clock coroutine. A
 * correct find flows through ChangeObjectInList, SetAndRemoveText and EnableCollider, which take
 * the next entry from hiddenObjectsDictionary, while AddScore multiplies points by the combo tier
 * that FillCombo raises and ComboByTime drains. Wrong taps within 2 s of each other are counted,
 * and five of them force the penalty pause; hints cost coins and hide themselves after 1.5 s.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public class GameControllerLevelTen : MonoBehaviour
{
    /// <summary>
    /// Holds penaltyPauseMenuScript, which PauseGameOnFiveWrongAnswers sends a "Start" message to.
    /// </summary>
    public ScriptsL10 scripts;

    public ItemsL10 items;

    /// <summary>
    /// Holds the comboFull bar image and the combo2x to combo6x tier flags; FillCombo sets one tier
    /// and clears the lower ones, and AddScore reads the first true flag.
    /// </summary>
    public CombosL10 combos;

    public GamesL10 games;

    public MenusL10 menus;

    /// <summary>
    /// Holds the hint timers (hintDisableTime, hintInactivityTime), the hintOn flag, the hint
    /// button and the coin animators shared by all hint methods here.
    /// </summary>
    public HintL10 hints;

    public BingoL10 bingos;

    public MenuManager menuManager;

    /// <summary>
    /// Whole seconds counted by Playtimer; zeroed only in StartGame, so resuming continues from the
    /// value reached before the pause.
    /// </summary>
    private int playTime;

    private int minutes;

    private int seconds;

    public Text timeText;

    GameObject item1;

    GameObject item2;

    GameObject item3;

    GameObject item4;

    Text item1text;

    Text item2text;

    Text item3text;

    Text item4text;

    [HideInInspector]
    public int pointsSum;

    [HideInInspector]
    public int numberOfHiddenObjects;

    [HideInInspector]
    public Dictionary<string, string> hiddenObjectsDictionary;

    [HideInInspector]
    public float startGameTime;

    [HideInInspector]
    public float timerForWrongAnswers; //koliko brzo mogu da se nadovezuju greske, timerForWrongAnswers sluzi za vracanje pobrajanja gresaka na 0

    [HideInInspector]
    public bool isWrongAnswer; // bool za pobrajanje gresaka ukoliko greska nastupi

    [HideInInspector]
    public int numberOfWrongAnswers; //udeo pobrojanih gresaka

    int timeInt;

    /// <summary>
    /// Seconds left on the countdown; Awake sets 30 and CountdownTimer lowers it by one per second.
    /// </summary>
    public int TimeInt
    {
        get { return timeInt; }
        set { timeInt = value; }
    }

    /// <summary>
    /// Paired by index with thaiFonts; ChangeFontForThai reads indices 0 to 2 of both arrays, so
    /// each needs at least three entries.
    /// </summary>
    public Font[] normalFonts;

    public Font[] thaiFonts;

    /// <summary>
    /// Keeps ChangeFontForThai from swapping fonts twice in the same direction.
    /// </summary>
    public bool usingThaiFont = false;

    void Awake()
    {
        // Stores the current world-2 level and world number and writes PlayerPrefs to disk at
        // once.
        PlayerPrefs.SetInt("world2Level", GeneralSettings.world2CurrentLevel);
        PlayerPrefs.SetInt("world", GeneralSettings.currentWorld);
        PlayerPrefs.Save();

        // Indexes world2GameNumberInLevel by the current level, so that array must have an entry
        // for it.
        print("game in level " + GeneralSettings.world2CurrentLevel + ": "
                            + GeneralSettings.world2GameNumberInLevel[GeneralSettings.world2CurrentLevel]
                            );

        startGameTime = 1.25f;

        // Chained assignment zeroes the local score, the hidden-object count and the global
        // world-2 score in one step.
        pointsSum = numberOfHiddenObjects = GeneralSettings.world2PointsSum = 0;

        // All four item labels start empty and are only filled when SetAndRemoveText writes a
        // dictionary value into one.
        items.item1text.text = items.item2text.text = items.item3text.text = items.item4text.text = string.Empty;

        timerForWrongAnswers = 0;
        numberOfWrongAnswers = 0;

        // animacije
        bingos.bingoStateHash = Animator.StringToHash("Base Layer.Bingo2Animation");

        // Matches the 00:30 shown by StartGame for level index 9; the countdown is not reset on
        // resume, so it continues from the remaining value.
        timeInt = 30; //vrednost za countdown timer
        // These two starting values (1.5 s visible hint, 10 s idle before the button pulses) are
        // the same ones DisableHint and DisableHintAfterSeconds restore.
        hints.hintDisableTime = 1.5f;
        hints.hintInactivityTime = 10;
        hints.lostCoinsState = Animator.StringToHash("Base Layer.LoseCoins");
        hints.buyCoinsState = Animator.StringToHash("Base Layer.BuyHints");


        //popuniti niz koji sadrzi objekte koji treba da se iskljuce ukoliko se otvaraju 
        menuManager.disabledObjects = new GameObject[5];
        // The five menus menuManager is given to manage; each one is hidden right after.
        menuManager.disabledObjects[0] = menus.pauseMenu;
        menuManager.disabledObjects[1] = menus.highScoreMenu;
        menuManager.disabledObjects[2] = menus.penaltyPauseMenu;
        menuManager.disabledObjects[3] = menus.gamePlayMenu;
        menuManager.disabledObjects[4] = menus.videoForCoinsMenu;




        // deaktivirati sve menije
        menuManager.DisableObject(menus.pauseMenu);
        menuManager.DisableObject(menus.highScoreMenu);
        menuManager.DisableObject(menus.penaltyPauseMenu);
        menuManager.DisableObject(menus.gamePlayMenu);
        menuManager.DisableObject(menus.videoForCoinsMenu);


        //staviti da je gemeObject game1 aktivan (na pocetku igranja)
        if (!games.game1.activeSelf)
        {
            games.game1.SetActive(true);
        }

        //proveriti da li korisnik ima dovoljno novca za hint

        CheckCoinsForHint();



        //zaustaviti background music on menus
        SoundManager.Instance.BackgroundMenuMusicStop();
        //pokrenuti background music u toku igre
        SoundManager.Instance.BackgroundMusicPlay();



        //pokrenuti startGame funkciju koja ce ukljuciti gamePlayMenu, potom i timer
        StartCoroutine(StartGame(startGameTime));

        // Runs in the same frame as Awake, while StartGame is still waiting out its delay, so
        // fonts are swapped before the gameplay menu appears.
        ChangeFontForThai();
    }


    /// <summary>
    /// Swaps every Text between the normal and Thai font sets by index whenever the stored
    /// "choosenLanguage" value and usingThaiFont disagree; nothing happens when they already agree.
    /// </summary>
    public void ChangeFontForThai()
    {
        if (PlayerPrefs.GetString("choosenLanguage") == "_th" && !usingThaiFont)
        {
            usingThaiFont = true;
            // FindObjectsOfTypeAll also returns Text components on inactive objects, so texts
            // inside hidden menus are switched too.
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
                    // A Text whose font is none of the three normal fonts still ends up with
                    // thaiFonts[0].
                    texts[i].font = thaiFonts[0];
                }

                // The Thai branch also rewrites each text through ThaiFontAdjuster.Adjust; the
                // branch below only swaps fonts back and leaves the text as it is.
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
                    // Same fallback as the Thai branch: unknown fonts become normalFonts[0].
                    texts[i].font = normalFonts[0];
                }
            }
        }
    }



    /// <summary>
    /// Waits startGameTime seconds, then opens the gameplay menu, sets Variables.startGame so
    /// Update starts its per-frame work, clears the combo and clock fields and starts the clock
    /// that matches the level.
    /// </summary>
    IEnumerator StartGame(float startGameTime)
    {
        yield return new WaitForSeconds(startGameTime);

        HelperClass.AdjustThaiLanguageForAllTextComponents();

        //ukljuciti pocetni playMenu
        menuManager.ShowMenu(menus.gamePlayMenu);

        //pokrenuti varijablu za pocetak

        Variables.startGame = true;
        // turning off combo on beginning
        combos.comboFull.fillAmount = 0;
        combos.combo2x = combos.combo3x = combos.combo4x = combos.combo5x = combos.combo6x = false;

        // Clearing these here means each fresh start counts from 00:00, while the resume paths
        // keep the old values.
        playTime = 0; // on every start game starting playTime
        seconds = 0;
        minutes = 0;
        // Only level indices 8 and 9 get a clock; for any other index no timer coroutine starts
        // and timeText keeps its old text.
        if (GeneralSettings.world2CurrentLevel == 8)
        {
            StartCoroutine(Playtimer());
        }
        else if (GeneralSettings.world2CurrentLevel == 9)
        {
            //postaviti da je text na 00:30
            timeText.text = string.Format("{0:00}:{1:00}", minutes, 30);
            // The text is set before the first tick because CountdownTimer only writes it after a
            // one-second wait.
            StartCoroutine(CountdownTimer());
        }
    }
    /// <summary>
    /// Per-frame hint and wrong-answer handling runs only while the game is active, but the escape
    /// check runs every frame so it can also end a pause.
    /// </summary>
    void Update()
    {
        //proveriti da state startGame je true, onda izvrsiti sledece

        if (Variables.startGame)
        {
            //postaviti hintInactivity
            HintBtnInactivity();
            DisableHintAfterSeconds();

            // ovde je za error
            if (isWrongAnswer)
            {
                // The window drains only while a mistake is pending, at one second per second of
                // real frame time.
                timerForWrongAnswers -= Time.deltaTime;
            }
            // When the 2 s window runs out the count goes back to 0, so only mistakes each made
            // within 2 s of the previous one add up; for example taps at 0, 1.5, 3, 4.4 and 5.9 s
            // reach five, while a 2.5 s gap starts over.
            if (timerForWrongAnswers <= 0)
            {
                timerForWrongAnswers = 0;
                numberOfWrongAnswers = 0;
                isWrongAnswer = false;
            }


            //proveriti da li je presao 5 gresaka, ukoliko jeste pauzirati igru
            PauseGameOnFiveWrongAnswers();

        }

        //staviti klik na tastaturi na escape kao taster za pauzu, ili za povratak iz nje ukoliko je otvorena
        PauseGameOnBackspace();

    }

    /// <summary>
    /// Reacts to the escape key being released: pauses a running game, or resumes a paused one.
    /// </summary>
    void PauseGameOnBackspace()
    {
        // ovde je otvaranje pauze i zatvaranje
        if (Input.GetKeyUp("escape"))
        {
            //ukoliko je startGame true znaci da je igra aktivna, ukoliko je to slucaj otvoriti Pauzu
            if (Variables.startGame)
            {
                PauseGame();
            }
            else if (Variables.pauseOn) //ukoliko je pauzirana, nastaviti igru
            {
                // When neither flag is set, such as during the start delay before StartGame sets
                // startGame, the key does nothing.
                ResumeGame();
            }
        }
    }


    /// <summary>
    /// Count-up clock: once per second while the game runs it adds one to playTime and writes it as
    /// minutes:seconds.
    /// </summary>
    IEnumerator Playtimer()
    {

        while (Variables.startGame)
        {
            yield return new WaitForSeconds(1);
            playTime++;
            // Example: playTime 125 gives seconds 5 and minutes 2, shown as "02:05"; minutes wrap
            // after 59.
            seconds = playTime % 60;
            minutes = (playTime / 60) % 60;

            timeText.text = string.Format("{0:00}:{1:00}", minutes, seconds);

        }
    }


    // COUNTDOWN TIMER
    IEnumerator CountdownTimer()
    {

        // The loop condition is only checked again after each one-second wait, and the pause paths
        // also stop this coroutine directly.
        while (Variables.startGame)
        {
            yield return new WaitForSeconds(1);

            if (timeInt > 0)
            {
                // The clock sound plays on the ticks that start at 5, 4, 3, 2 and 1, before the
                // value is lowered.
                if (timeInt <= 5 && timeInt > 0)
                {
                    SoundManager.Instance.ClockPlay();
                }

                timeInt -= 1;
                // Example: timeInt 5 becomes 4 and shows "00:04"; 75 would become 74 and show
                // "01:14".
                seconds = timeInt % 60;
                minutes = (timeInt / 60) % 60;

                timeText.text = string.Format("{0:00}:{1:00}", minutes, seconds);
            }
            else
            {
                // Once timeInt is 0 this branch shows 00:00 and plays the stop and end clock
                // sounds on every later tick for as long as startGame stays true.
                timeText.text = string.Format("{0:00}:{1:00}", minutes, timeInt);
                SoundManager.Instance.ClockPlayStop();
                SoundManager.Instance.ClockEndPlay();
            }

        }
    }


    //osvezavati hint btn posle 10 sec neaktivnosti
    private void HintBtnInactivity()
    {
        // While no hint is shown and coins cover a hint, the idle timer counts down; it only fires
        // on the frame after it drops below 0.
        if (hints.hintInactivityTime >= 0 && hints.hintOn == false && GeneralSettings.coins >= GeneralSettings.coinsForHint)
        {
            hints.hintInactivityTime -= Time.deltaTime;
        }
        else if (hints.hintOn == false && GeneralSettings.coins >= GeneralSettings.coinsForHint)
        {
            // Pulses the hint button and plays its sound, then restarts the 10 s idle wait.
            hints.buttonHintAnimHolder.GetComponent<Animation>().Play();
            SoundManager.Instance.SoundHintInactivity();
            hints.hintInactivityTime = 10;
        }
        else if (hints.hintOn == true || GeneralSettings.coins < GeneralSettings.coinsForHint)
        {
            // A visible hint or too few coins hold the timer at 10 s, so the pulse can only come
            // 10 s after those conditions end.
            hints.hintInactivityTime = 10;
        }
    }


    /// <summary>
    /// While a hint is shown, counts its 1.5 s lifetime down; at 0 it turns the hint off, hides
    /// every active object tagged "Hint", restores both timers and re-enables the button if coins
    /// allow.
    /// </summary>
    private void DisableHintAfterSeconds()
    {
        if (hints.hintOn == true)
        {

            hints.hintDisableTime -= Time.deltaTime;
            if (hints.hintDisableTime <= 0)
            {
                // hintOn is true inside this block, so the toggle always sets it to false.
                hints.hintOn = !hints.hintOn;

                // ovde se iskljucuju svi aktivni hintovi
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


    //PAUSE I FITURE VEZANE ZA NJE
    //PAUSE I FITURE VEZANE ZA NJE
    //PAUSE I FITURE VEZANE ZA NJE

    //sacekati da se zavrsi animacija za pausemenu ili neki drugi meni
    public IEnumerator WaitForAnimation(Animator animator)
    {
        // The do-while waits at least one frame before reading the state, then keeps waiting until
        // layer 0's current state reports normalizedTime of 1 or more.
        do
        {
            yield return null;
        } while (animator.GetCurrentAnimatorStateInfo(0).normalizedTime < 1f);

        //ovde kad se zavrsi animacija izvrsiti: 

        games.game1.SetActive(false);
     
        // Stops every coroutine on this component, including any clock loop, before the combo and
        // hint are cleared and the menu music starts.
        StopAllCoroutines();
        ResetCombo();
        DisableHint();

        //zaustaviti background music u toku igre
        SoundManager.Instance.BackgroundMusicStop();
        //pokrenuti background music on menus
        SoundManager.Instance.BackgroundMenuMusicPlay();


        SoundManager.Instance.SoundClickPlay();
    }



    /// <summary>
    /// Opens the pause menu, flips the flags so Update and the clock loops stop, then starts
    /// WaitForAnimation to finish the pause once the menu animation ends.
    /// </summary>
    public void PauseGame()
    {
        //ukljuciti animaciju na PauseMenu elementu
        menuManager.ShowMenu(menus.pauseMenu);
        Variables.startGame = false;
        Variables.pauseOn = true;
        // The timer stops at once, so a resume before the menu's animation ends leaves no old loop running.
        StopAllCoroutines();

        //pokrenuti fju za waiting animacije


        StartCoroutine(WaitForAnimation(menus.pauseMenu.GetComponent<Animator>()));


        BannerAndInterstital.Instance.ShowBanner();

    }

    /// <summary>
    /// Opens the gameplay menu and re-enables the level right away, but the game flags are only set
    /// by WaitForPauseMenuToClose once both pause menus are inactive.
    /// </summary>
    public void ResumeGame()
    {
        BannerAndInterstital.Instance.HideBanner();
        //ukljuciti gamePlayMenu
        menuManager.ShowMenu(menus.gamePlayMenu);

        // Until this coroutine ends, startGame stays false, so Update does no hint or wrong-answer
        // work while a pause menu is still closing.
        StartCoroutine(WaitForPauseMenuToClose());

        //paliti animaciju na glavnim objektima
        if (!games.game1.activeSelf)
        {
            games.game1.SetActive(true);
        }

        //zaustaviti background music on menus
        SoundManager.Instance.BackgroundMenuMusicStop();
        //pokrenuti background music u toku igre
        SoundManager.Instance.BackgroundMusicPlay();

        SoundManager.Instance.SoundClickPlay();
    }


    /// <summary>
    /// Polls each frame until both the pause menu and the penalty pause menu are inactive, then
    /// marks the game running and starts a new clock for the level.
    /// </summary>
    IEnumerator WaitForPauseMenuToClose()
    {
        do
        {
            yield return null;
        } while (menus.pauseMenu.activeSelf || menus.penaltyPauseMenu.activeSelf);

        Variables.startGame = true;
        Variables.pauseOn = false;

        // Neither clock field is reset here, so the count-up continues from playTime and the
        // countdown from the remaining timeInt.
        if (GeneralSettings.world2CurrentLevel == 8)
        {
            StartCoroutine(Playtimer());
        }
        else if (GeneralSettings.world2CurrentLevel == 9)
        {
            StartCoroutine(CountdownTimer());
        }




    }
    //PAUSE I FITURE VEZANE ZA NJE
    //PAUSE I FITURE VEZANE ZA NJE
    //PAUSE I FITURE VEZANE ZA NJE

    public void ChangeObjectInList(string key, string value)
    {

        //u itemsText! onaj sto je pogodjen ukloniti odatle, ovde se dobija drugi pomocu dictionaryja
        if (items.item1text.text.Equals(value))
        {
            // The value is matched against the four labels in order and only the first match is
            // replaced; if none match, no label changes and no collider is enabled.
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
    /// Writes the next object's name into the label that was just found, or clears it and plays the
    /// disappear animation when nothing is left, then enables that next object's collider.
    /// </summary>
    private void SetAndRemoveText(Text itemText, GameObject itemAnimationHolder)
    {
        if (hiddenObjectsDictionary.Count > 0)
        {
            // The text must be read before EnableCollider, because EnableCollider removes this
            // same first entry.
            itemText.text = hiddenObjectsDictionary.First().Value;
            itemAnimationHolder.GetComponent<Animation>().Play("ItemsAnimation");
        }
        else
        {
            itemText.text = string.Empty;
            itemAnimationHolder.GetComponent<Animation>().Play("ItemsDisapearAnimation");
        }
        // Runs in both branches, but EnableCollider does nothing once the dictionary is empty.
        EnableCollider();
    }



    /// <summary>
    /// Turns on the collider of the scene object for the dictionary's first key, making it
    /// clickable, then removes that entry so the next call moves to the following one.
    /// </summary>
    public void EnableCollider()
    {
        //izvuci prvo sa first
        if (hiddenObjectsDictionary.Count > 0)
        {

            // Each key maps to one object named Object_1 to Object_44; GameObject.Find only finds
            // active objects, so the named object must be active and have a Collider2D.
            switch (hiddenObjectsDictionary.First().Key)
            {
                case "Ajkula":
                    GameObject.Find("Object_1").GetComponent<Collider2D>().enabled = true;
                    break;
                case "Lopta za palzu":
                    GameObject.Find("Object_2").GetComponent<Collider2D>().enabled = true;
                    break;
                case "Lisisce":
                    GameObject.Find("Object_3").GetComponent<Collider2D>().enabled = true;
                    break;
                case "Sidro":
                    GameObject.Find("Object_4").GetComponent<Collider2D>().enabled = true;
                    break;
                case "Dobos":
                    GameObject.Find("Object_5").GetComponent<Collider2D>().enabled = true;
                    break;
                case "Oko":
                    GameObject.Find("Object_6").GetComponent<Collider2D>().enabled = true;
                    break;
                case "List":
                    GameObject.Find("Object_7").GetComponent<Collider2D>().enabled = true;
                    break;
                case "Koktel":
                    GameObject.Find("Object_8").GetComponent<Collider2D>().enabled = true;
                    break;
                case "Patkica":
                    GameObject.Find("Object_9").GetComponent<Collider2D>().enabled = true;
                    break;
                case "Knjige":
                    GameObject.Find("Object_10").GetComponent<Collider2D>().enabled = true;
                    break;
                case "Pescani sat":
                    GameObject.Find("Object_11").GetComponent<Collider2D>().enabled = true;
                    break;
                case "Merdevine":
                    GameObject.Find("Object_12").GetComponent<Collider2D>().enabled = true;
                    break;
                case "Skejt":
                    GameObject.Find("Object_13").GetComponent<Collider2D>().enabled = true;
                    break;
                case "Gitara":
                    GameObject.Find("Object_14").GetComponent<Collider2D>().enabled = true;
                    break;
                case "Sova":
                    GameObject.Find("Object_15").GetComponent<Collider2D>().enabled = true;
                    break;
                case "Teleskop":
                    GameObject.Find("Object_16").GetComponent<Collider2D>().enabled = true;
                    break;
                case "Scroll":
                    GameObject.Find("Object_17").GetComponent<Collider2D>().enabled = true;
                    break;
                case "Kockice":
                    GameObject.Find("Object_18").GetComponent<Collider2D>().enabled = true;
                    break;
                case "Peraja":
                    GameObject.Find("Object_19").GetComponent<Collider2D>().enabled = true;
                    break;
                case "Cizme":
                    GameObject.Find("Object_20").GetComponent<Collider2D>().enabled = true;
                    break;
                case "Kucica za ptice":
                    GameObject.Find("Object_21").GetComponent<Collider2D>().enabled = true;
                    break;
                case "Surf daska":
                    GameObject.Find("Object_22").GetComponent<Collider2D>().enabled = true;
                    break;
                case "Pelikan":
                    GameObject.Find("Object_23").GetComponent<Collider2D>().enabled = true;
                    break;
                case "Slem za ronjenje":
                    GameObject.Find("Object_24").GetComponent<Collider2D>().enabled = true;
                    break;
                case "Globus":
                    GameObject.Find("Object_25").GetComponent<Collider2D>().enabled = true;
                    break;
                case "Pingvin":
                    GameObject.Find("Object_26").GetComponent<Collider2D>().enabled = true;
                    break;
                case "Pikado":
                    GameObject.Find("Object_27").GetComponent<Collider2D>().enabled = true;
                    break;
                case "Kruna":
                    GameObject.Find("Object_28").GetComponent<Collider2D>().enabled = true;
                    break;
                case "Zlato":
                    GameObject.Find("Object_29").GetComponent<Collider2D>().enabled = true;
                    break;
                case "Kraba":
                    GameObject.Find("Object_30").GetComponent<Collider2D>().enabled = true;
                    break;
                case "Sladoled":
                    GameObject.Find("Object_31").GetComponent<Collider2D>().enabled = true;
                    break;
                case "Naocare":
                    GameObject.Find("Object_32").GetComponent<Collider2D>().enabled = true;
                    break;
                case "Sesir":
                    GameObject.Find("Object_33").GetComponent<Collider2D>().enabled = true;
                    break;
                case "Disko kugla":
                    GameObject.Find("Object_34").GetComponent<Collider2D>().enabled = true;
                    break;
                case "Suncokret":
                    GameObject.Find("Object_35").GetComponent<Collider2D>().enabled = true;
                    break;
                case "Kormilo":
                    GameObject.Find("Object_36").GetComponent<Collider2D>().enabled = true;
                    break;
                case "Top":
                    GameObject.Find("Object_37").GetComponent<Collider2D>().enabled = true;
                    break;
                case "Sekira":
                    GameObject.Find("Object_38").GetComponent<Collider2D>().enabled = true;
                    break;
                case "Truba":
                    GameObject.Find("Object_39").GetComponent<Collider2D>().enabled = true;
                    break;
                case "Hot air baloon":
                    GameObject.Find("Object_40").GetComponent<Collider2D>().enabled = true;
                    break;
                case "Zvezda lampion":
                    GameObject.Find("Object_41").GetComponent<Collider2D>().enabled = true;
                    break;
                case "Lepeza":
                    GameObject.Find("Object_42").GetComponent<Collider2D>().enabled = true;
                    break;
                case "More levo":
                    GameObject.Find("Object_43").GetComponent<Collider2D>().enabled = true;
                    break;
                case "More desno":
                    GameObject.Find("Object_44").GetComponent<Collider2D>().enabled = true;
                    break;
            }


            //izbaciti prvi element
            hiddenObjectsDictionary.Remove(hiddenObjectsDictionary.First().Key);
        }
    }


    /// <summary>
    /// Adds pointsPerObject times the multiplier of the first true combo flag, checked from 2x up
    /// to 6x; example: with combo3x set, 10 points adds 30.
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
        // Keeps the global world-2 score equal to the local total after every addition.
        GeneralSettings.world2PointsSum = pointsSum;

    }


    //okida se kad je pogodjen novi objekat
    public void FillCombo()
    {

        // With no hidden objects counted, the combo stays as it is, but the sound and idle-timer
        // reset below still happen.
        if (numberOfHiddenObjects > 0)
        {
            // ukoliko je fillAmount 0, aktivira se combo2x
            if (combos.comboFull.fillAmount == 0)
            {
                // An empty bar starts the 2x tier at full.
                combos.comboFull.fillAmount = 1f;
                combos.combo2x = true;
            }
            //ukoliko je trenutno combo2x, setuje se da je fillamount 1 po novom objektu
            else if (combos.comboFull.fillAmount < 1f && combos.combo2x)
            {
                // Each find while the bar is partly drained moves up one tier and refills the bar;
                // example: 2x with the bar at 0.6 becomes 3x at 1.
                combos.comboFull.fillAmount = 1f;
                combos.combo2x = false;
                combos.combo3x = true;
            }
            //isto i dole samo inkrementira comboX
            else if (combos.comboFull.fillAmount < 1f && combos.combo3x)
            {
                combos.comboFull.fillAmount = 1f;
                // Tier flags below the new one are cleared so AddScore, which reads 2x first, uses
                // the new multiplier.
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
                // 6x is the top tier; another find only refills the bar.
                combos.comboFull.fillAmount = 1f;
                combos.combo2x = combos.combo3x = combos.combo4x = combos.combo5x = false;
                combos.combo6x = true;
            }
        }
        SoundManager.Instance.SoundCorrectPlay();
        // Any correct find restarts the 10 s wait before the hint button pulses.
        hints.hintInactivityTime = 10;
    }


    /// <summary>
    /// Drains the combo bar while a tier is active and drops all tiers once it is empty.
    /// </summary>
    public void ComboByTime()
    {
        if (combos.combo2x)
        {
            // 0.333333 per second empties a full bar in about 3 s, which is how long the player
            // has to find the next object to keep the tier.
            combos.comboFull.fillAmount -= 0.333333f * Time.deltaTime;

            if (combos.comboFull.fillAmount <= 0f)
            {
                combos.combo2x = combos.combo3x = combos.combo4x = combos.combo5x = combos.combo6x = false;
            }
        }

        else if (combos.combo3x)
        {
            // Each tier branch clears the lower flags so only the current tier stays set.
            combos.combo2x = false;

            combos.comboFull.fillAmount -= 0.333333f * Time.deltaTime;

            if (combos.comboFull.fillAmount <= 0f)
            {
                combos.combo2x = combos.combo3x = combos.combo4x = combos.combo5x = combos.combo6x = false;
            }
        }

        else if (combos.combo4x)
        {
            combos.combo2x = combos.combo3x = false;

            combos.comboFull.fillAmount -= 0.333333f * Time.deltaTime;
            if (combos.comboFull.fillAmount <= 0f)
            {
                combos.combo2x = combos.combo3x = combos.combo4x = combos.combo5x = combos.combo6x = false;
            }
        }

        else if (combos.combo5x)
        {
            combos.combo2x = combos.combo3x = combos.combo4x = false;

            combos.comboFull.fillAmount -= 0.333333f * Time.deltaTime;

            if (combos.comboFull.fillAmount <= 0f)
            {
                combos.combo2x = combos.combo3x = combos.combo4x = combos.combo5x = combos.combo6x = false;
            }
        }

        else if (combos.combo6x)
        {
            combos.combo2x = combos.combo3x = combos.combo4x = combos.combo5x = false;

            combos.comboFull.fillAmount -= 0.333333f * Time.deltaTime;

            if (combos.comboFull.fillAmount <= 0f)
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
    /// Records a wrong tap: restarts the 2 s mistake window, adds one to the count, shows a pooled
    /// marker where the tap landed, then plays the wrong sound and clears the combo and any hint.
    /// </summary>
    public void WrongAnswer()
    {
        isWrongAnswer = true;
        timerForWrongAnswers = 2f;



        // ovde ide pobrajanje pogresnih odgovora
        if (timerForWrongAnswers >= 0)
        {
            numberOfWrongAnswers += 1;
        }


        //greska kad igrac udara u prazan prostor
        Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
        // ScreenPointToRay on the mouse position gives the tap's point in world space; only its x
        // and y are kept.
        Vector3 rayOrigin = ray.origin;

        GameObject pooledObject = WrongAnswerObjectPooler.instance.GetPooledObject();
        // With no free pooled marker the method returns here, so the sound, combo reset and hint
        // removal below are skipped.
        if (pooledObject == null) return;

        // The marker is placed at z 20, the same depth HintTheObject uses for hint markers.
        pooledObject.transform.position = new Vector3(rayOrigin.x, rayOrigin.y, 20);
        pooledObject.transform.rotation = transform.rotation;
        pooledObject.SetActive(true);


        SoundManager.Instance.SoundWrongPlay();

        ResetCombo();
        DisableHint();
    }

    /// <summary>
    /// Clears the mistake count and window and hides every active marker tagged "WrongAnswer"; it
    /// does nothing while the count is already 0.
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
    /// Called every frame while the game runs; at five or more counted mistakes it pauses the game
    /// and shows the penalty pause menu instead of the normal pause menu.
    /// </summary>
    public void PauseGameOnFiveWrongAnswers()
    {
        //pozvati PauseGame funkciju ovde i ukljuciti penaltyPauseMenu
        if (numberOfWrongAnswers >= 5)
        {
            // Counters are cleared first so the penalty triggers once and the next five mistakes
            // start from zero.
            numberOfWrongAnswers = 0;
            timerForWrongAnswers = 0;
            isWrongAnswer = false;

            PauseGame();

            if (menus.pauseMenu.activeSelf)
            {
                // PauseGame has just opened the normal pause menu, so it is hidden again before
                // the penalty menu is shown.
                menus.pauseMenu.SetActive(false);
            }

            //ukljuciti penaltyPauseMenu
            menuManager.ShowMenu(menus.penaltyPauseMenu);
            //zvati StartPenaltyPauseMenu manually 
            scripts.penaltyPauseMenuScript.SendMessage("Start");
        }
    }

    /// <summary>
    /// Clears every tier flag and empties the bar; AddScore then uses the 1x multiplier.
    /// </summary>
    public void ResetCombo()
    {
        combos.combo2x = combos.combo3x = combos.combo4x = combos.combo5x = combos.combo6x = false;
        combos.comboFull.fillAmount = 0f;
    }
    //funkcije za Hint button
    //funkcije za Hint button
    //funkcije za Hint button
    public void Hint()
    {
        // A request while a hint is already shown spends no coins, but the combo reset and click
        // below still happen.
        if (hints.hintOn == false)
        {
            if (GeneralSettings.coins >= GeneralSettings.coinsForHint)
            {
                // Coins are deducted and saved to PlayerPrefs before the hint is placed.
                GeneralSettings.coins -= GeneralSettings.coinsForHint;
                PlayerPrefs.SetInt("coins", GeneralSettings.coins);
                PlayerPrefs.Save();

                // Restarts the lost-coins animation from its beginning on the default layer.
                hints.lostCoinsAnimator.Play(hints.lostCoinsState, -1, 0f);
                HintTheObject();
            }
            else
            {
                Debug.LogWarning("coins<: ");

                //ponuditi gledanje reklame za coine
                BuyCoins();
            }
        }
        //restoration of combo
        ResetCombo();

        SoundManager.Instance.SoundClickPlay();
    }

    /// <summary>
    /// Finds the first child of the "HiddenObjects" object whose collider is enabled, puts a pooled
    /// hint marker on it and disables the hint button; only the first such child is hinted.
    /// </summary>
    private void HintTheObject()
    {

        //da se pogodjeni ne prikazuju jer se iskljucuje njegov collider
        GameObject hiddenObjects = GameObject.Find("HiddenObjects");

        //proveriti da nije null:
        if (hiddenObjects != null)
        {
            // Each child must have a Collider2D, since GetComponent's result is read without a
            // null check.
            int hiddObjCount = hiddenObjects.transform.childCount;
            //iterirati kroz niz dok se ne dodje do objekta sa aktivnim colliderom
            for (int i = 0; i < hiddObjCount; i++)
            {
                if (hiddenObjects.transform.GetChild(i).GetComponent<Collider2D>().enabled == true)
                {
                    GameObject pooledObject = HintObjectPooler.instance.GetPooledObject();
                    // If the pool has no free object, the hint is not shown and hintOn stays
                    // false.
                    if (pooledObject == null) return;

                    hints.hintOn = true;

                    //koriste se world point koordinate
                    pooledObject.transform.position = new Vector3(hiddenObjects.transform.GetChild(i).transform.position.x,
                                                                    hiddenObjects.transform.GetChild(i).transform.position.y,
                                                                    20);
                    pooledObject.transform.rotation = hiddenObjects.transform.GetChild(i).transform.rotation;
                    pooledObject.SetActive(true);

                    //disable hint button
                    if (pooledObject.activeInHierarchy)
                    {
                        DisableBtnHint();
                    }
                    return;
                }
            }
        }
        else
        {
            Debug.LogWarning("hiddenObjects is null: " + hiddenObjects);
        }
    }

    /// <summary>
    /// Hides every active object tagged "Hint", restores both hint timers and re-enables the hint
    /// button whatever the coin balance.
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
    /// Enables the hint button when coins cover a hint; it never disables it.
    /// </summary>
    private void CheckCoinsForHint()
    {
        //proveriti coinse
        if (GeneralSettings.coins >= GeneralSettings.coinsForHint)
        {
            EnableBtnHint();
        }
    }

    private void EnableBtnHint()
    {
        //vrati enable na btnHint
        hints.btnHint.interactable = true;
    }
    private void DisableBtnHint()
    {
        //ukloni enable btnHint-a
        hints.btnHint.interactable = false;
    }
    //funkcije za Hint button
    //funkcije za Hint button
    //funkcije za Hint button

    private void BuyCoins()
    {
        try
        {
            //okini otvaranje videoForCoinsMenu-a
            menuManager.ShowMenu(menus.videoForCoinsMenu);

            // Pauses without waiting for an animation. The running clock loop is stopped here.
            Variables.startGame = false;
            Variables.pauseOn = true;
            // Stops the running clock; VideoForCoinsYes or VideoForCoinsNo start a new one.
            StopAllCoroutines();

            //ugasi tekuci level
            if (games.game1.activeSelf)
            {
                games.game1.SetActive(false);
            }
            ResetCombo();
            DisableHint();

            //zaustaviti background music u toku igre
            SoundManager.Instance.BackgroundMusicStop();
            //pokrenuti background music on menus
            SoundManager.Instance.BackgroundMenuMusicPlay();

            SoundManager.Instance.SoundClickPlay();
        }
        catch (UnityException ex)
        {
            Debug.LogError("ex.Message: " + ex.Message);
        }
    }

    /// <summary>
    /// Requests the ad video and resumes at once without waiting for it, restarting the clock for
    /// level index 8 or 9 and reopening the gameplay menu.
    /// </summary>
    public void VideoForCoinsYes()
    {
        BannerAndInterstital.Instance.WatcUnityAdsVideoForCoins();

        // Play resumes right away and a new clock coroutine starts.
        Variables.startGame = true;
        Variables.pauseOn = false;

        //paliti animaciju na glavnim objektima
        if (GeneralSettings.world2CurrentLevel == 8)
        {
            if (!games.game1.activeSelf)
            {
                games.game1.SetActive(true);
            }

            StartCoroutine(Playtimer());
        }
        else if (GeneralSettings.world2CurrentLevel == 9)
        {
            // For level index 9 the level is enabled without first checking whether it is active.
            games.game1.SetActive(true);
            StartCoroutine(CountdownTimer());
        }

        //zaustaviti background music on menus
        SoundManager.Instance.BackgroundMenuMusicStop();
        //pokrenuti background music u toku igre
        SoundManager.Instance.BackgroundMusicPlay();

        SoundManager.Instance.SoundClickPlay();

        SoundManager.Instance.SoundClickPlay();

        menuManager.ShowMenu(menus.gamePlayMenu);
    }

    /// <summary>
    /// Resumes play without the ad: sets the flags, re-enables the level and restarts the clock for
    /// level index 8 or 9, then reopens the gameplay menu.
    /// </summary>
    public void VideoForCoinsNo()
    {
        // Same resume as VideoForCoinsYes but without the ad.
        Variables.startGame = true;
        Variables.pauseOn = false;

        if (GeneralSettings.world2CurrentLevel == 8)
        {
            //paliti animaciju na glavnim objektima
            if (!games.game1.activeSelf)
            {
                games.game1.SetActive(true);
            }
            StartCoroutine(Playtimer());
        }
        else if (GeneralSettings.world2CurrentLevel == 9)
        {
            if (!games.game1.activeSelf)
            {
                games.game1.SetActive(true);
            }
            StartCoroutine(CountdownTimer());
        }

        //zaustaviti background music on menus
        SoundManager.Instance.BackgroundMenuMusicStop();
        //pokrenuti background music u toku igre
        SoundManager.Instance.BackgroundMusicPlay();

        // The click sound is played twice in a row, as in VideoForCoinsYes.
        SoundManager.Instance.SoundClickPlay();
        SoundManager.Instance.SoundClickPlay();

        //ukljuciti gameplay meni bez uslova
        menuManager.ShowMenu(menus.gamePlayMenu);
    }
    //funkcija za click i procitavanje
    //funkcija za click i procitavanje
    //funkcija za click i procitavanje
    public string RaycastFunct2D(Vector3 v)
    {
        //function that take v from recent touch position
        Vector2 worldPoint = Camera.main.ScreenToWorldPoint(v);
        // A zero-direction raycast returns the collider under the point; disabled colliders are
        // not hit, so an object only becomes clickable once EnableCollider turns its collider on.
        RaycastHit2D hit = Physics2D.Raycast(worldPoint, Vector2.zero);

        if (hit.collider != null)
        {
            //and return string from name of hitted object
            return hit.transform.name;
        }

        // An empty string means nothing with an enabled collider was under the point.
        return string.Empty;
    }
}
