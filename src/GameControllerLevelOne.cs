/*
 * Runs one level of a hidden-object game from a single Unity component. Awake resets state and
 * hides the menus, then StartGame, after a 1.25 s delay, sets the shared Variables.startGame flag
 * that gates Update, the one-second Playtimer clock and the hint timers. Each find goes through
 * ChangeObjectInList, which refills a list slot from hiddenObjectsDictionary and enables the
 * collider of the next wanted object, while AddScore and FillCombo turn finds into points with a
 * 2x to 6x multiplier. Wrong taps are counted inside a two-second window, and five of them force a
 * penalty pause. Hints cost coins; without enough coins the game pauses into a video-for-coins
 * menu.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Pause, resume and the video-for-coins menu all toggle Variables.startGame and Variables.pauseOn,
/// so any new screen that stops play has to set both flags and stop or restart Playtimer the same
/// way.
/// </summary>
public class GameControllerLevelOne : MonoBehaviour {

    public Scripts scripts;
    public Items items;

    public Combos combos;
    public Games games;
    public Menus menus;
    public Hint hints;
    public Bingo bingos;
    public MenuManager menuManager;

    /// <summary>
    /// playTime counts whole seconds of play; minutes and seconds are derived from it in Playtimer
    /// and only displayed by TimeStart.
    /// </summary>
    int playTime, minutes, seconds;

    public Text timeText;

    GameObject item1, item2, item3, item4;

    Text item1text, item2text, item3text, item4text;

    [HideInInspector]
    public int pointsSum;
    [HideInInspector]
    public int numberOfHiddenObjects;
    [HideInInspector]
    public Dictionary<string, string> hiddenObjectsDictionary;
    [HideInInspector]
    public float startGameTime, timerForWrongAnswers;
    /// <summary>
    /// True while a wrong-answer window is running; Update decrements the timer only while this is
    /// set.
    /// </summary>
    bool isWrongAnswer;
    [HideInInspector]
    public int numberOfWrongAnswers;

    /// <summary>
    /// Parallel arrays: normalFonts[i] is swapped with thaiFonts[i] for i 0 to 2, so each needs at
    /// least three entries.
    /// </summary>
    public Font[] normalFonts, thaiFonts;
    /// <summary>
    /// Records which font set is applied, so ChangeFontForThai only swaps when the chosen language
    /// and the applied set disagree.
    /// </summary>
    public bool usingThaiFont = false;

    
    void Awake()
    {
        // Stores the level being played so it can be read back from PlayerPrefs.
        PlayerPrefs.SetInt("level", GeneralSettings.currentLevel);
        PlayerPrefs.Save();
        print("game in level " + GeneralSettings.currentLevel + ": " + GeneralSettings.gameNumberInLevel[GeneralSettings.currentLevel]);

        // Delay before play begins, passed to StartGame below.
        startGameTime = 1.25f;

        pointsSum = numberOfHiddenObjects = GeneralSettings.pointsSum = 0;

        // Clears all four list slots; they are filled later through ChangeObjectInList.
        items.item1text.text = items.item4text.text = items.item3text.text = items.item2text.text = string.Empty;
        numberOfWrongAnswers = 0;

        //BINGO
        bingos.bingoStateHash = Animator.StringToHash("Base Layer.Bingo2Animation");

        //HINTS
        hints.hintDisableTime = 1.5f;
        // The hint button nudges after this many seconds without a hint being used; the same 10 s
        // is restored everywhere the timer resets.
        hints.hintInactivityTime = 10.0f;
        // Hashes let Hint replay the coin-loss animation state directly by hash.
        hints.lostCoinsState = Animator.StringToHash("Base Layer.LoseCoins");
        hints.buyCoinsState = Animator.StringToHash("Base Layer.BuyHints");

        //MENU
        menuManager.disabledObjects = new GameObject[5];
        // The same five menus are both registered with the menu manager and hidden straight away,
        // so they start closed.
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

        games.game1.SetActive(true);


        // Enables the hint button only if the stored coins already cover a hint; it never disables
        // it.
        CheckCoinsForHint();

        SoundManager.Instance.BackgroundMenuMusicStop();
        SoundManager.Instance.BackgroundMusicPlay();

        // Play flags and the clock are not set until this coroutine finishes its delay.
        StartCoroutine(StartGame(startGameTime));

        ChangeFontForThai();
    }

    public void ChangeFontForThai()
    {
        // The two branches only run on a change: switching to Thai when the normal set is applied,
        // or back when the Thai set is applied; a repeat call with the same language does nothing.
        if (PlayerPrefs.GetString("choosenLanguage") == "_th" && !usingThaiFont)
        {   
            usingThaiFont = true;

            // FindObjectsOfTypeAll also returns Text components on inactive objects, so hidden
            // menus are converted too.
            Text[] texts = Resources.FindObjectsOfTypeAll<Text>();
            for (int k = 0; k < texts.Length; k++)
            {
                // Maps each normal font to the Thai font at the same index; a Text using any other
                // font falls back to index 0.
                if (texts[k].font == normalFonts[0])
                {
                    texts[k].font = thaiFonts[0];
                }
                else if (texts[k].font == normalFonts[1])
                {
                    texts[k].font = thaiFonts[1];
                }
                else if (texts[k].font == normalFonts[2])
                {
                    texts[k].font = thaiFonts[2];
                }
                else
                {
                    texts[k].font = thaiFonts[0];
                }
                // Only the Thai direction rewrites text; the reverse branch below restores fonts
                // but leaves already adjusted text as it is.
                texts[k].text = ThaiFontAdjuster.Adjust(texts[k].text);
            }
        }
        else if (PlayerPrefs.GetString("choosenLanguage") != "_th" && usingThaiFont)
        {
            usingThaiFont = false;

            Text[] texts = Resources.FindObjectsOfTypeAll<Text>();
            for (int k = 0; k < texts.Length; k++)
            {
                if (texts[k].font == thaiFonts[0])
                {
                    texts[k].font = normalFonts[0];
                }
                else if (texts[k].font == thaiFonts[1])
                {
                    texts[k].font = normalFonts[1];
                }
                else if (texts[k].font == thaiFonts[2])
                {
                    texts[k].font = normalFonts[2];
                }
                else
                {
                    texts[k].font = normalFonts[0];
                }
            }
        }    
    }

    /// <summary>
    /// Playtimer must be started after startGame is set to true, since its loop exits at once while
    /// the flag is false.
    /// </summary>
    IEnumerator StartGame(float startGameTime)
	{
		yield return new WaitForSeconds(startGameTime);

        HelperClass.AdjustThaiLanguageForAllTextComponents();

        menuManager.ShowMenu(menus.gamePlayMenu);
        
        Variables.startGame = true;

		// Starts the combo bar empty with no multiplier and the clock at 00:00.
		combos.comboFull.fillAmount = 0.0f;
		combos.combo2x = combos.combo3x = combos.combo4x = combos.combo5x = combos.combo6x = false;

		playTime = 0;
		seconds = 0;
		minutes = 0;

		StartCoroutine(Playtimer());
	}

    void Update()
    {
        // Clock display, hint timers and wrong-answer handling only run during play; the Escape
        // check below runs in every state so a pause can be undone.
        if (Variables.startGame)
        {
            TimeStart();
            HintBtnInactivity();
            DisableHintAfterSeconds();

            // Example: wrong taps at 0, 1.5, 3.0, 4.2 and 5.9 s all fall within 2 s of the
            // previous one, so the count reaches 5; a gap of 2 s or more lets the timer reach 0
            // and resets the count.
            if (isWrongAnswer)
            {
                timerForWrongAnswers -= Time.deltaTime;
            }

            if (timerForWrongAnswers <= 0.0f)
            {
                timerForWrongAnswers = 0.0f;
                numberOfWrongAnswers = 0;
                isWrongAnswer = false;
            }            
            PauseGameOnFiveWrongAnswers();
        }
        PauseGameOnBackspace();
    }

    void PauseGameOnBackspace()
    {
        // Escape toggles between playing and paused; when neither flag is set, as in the
        // video-for-coins menu, it does nothing.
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

	void TimeStart()
	{
		// Pads both fields to two digits, e.g. minutes 3 and seconds 7 show as 03:07.
		timeText.text = string.Format("{0:00}:{1:00}", minutes, seconds);
	}

	void HintBtnInactivity()
	{
		// While a hint is affordable and none is shown, the 10 s timer runs down; the first frame
		// it drops below 0 the button animation and sound play and the timer restarts at 10.
		// Showing a hint or lacking coins holds the timer at 10.
		if (hints.hintInactivityTime >= 0.0f && !hints.hintOn && GeneralSettings.coins >= GeneralSettings.coinsForHint)
		{
			hints.hintInactivityTime -= Time.deltaTime;
		}
		else if (!hints.hintOn && GeneralSettings.coins >= GeneralSettings.coinsForHint)
		{
			hints.buttonHintAnimHolder.GetComponent<Animation>().Play();
            SoundManager.Instance.SoundHintInactivity();
            hints.hintInactivityTime = 10.0f;

		}
		else if (hints.hintOn || GeneralSettings.coins < GeneralSettings.coinsForHint)
		{
			hints.hintInactivityTime = 10.0f;
		}
	}

	void DisableHintAfterSeconds()
	{
		// A shown hint lasts 1.5 s of play; then every active object tagged Hint is hidden and
		// both hint timers return to their start values.
		if (hints.hintOn)
		{
			hints.hintDisableTime -= Time.deltaTime;
			if (hints.hintDisableTime <= 0.0f)
			{
				hints.hintOn = !hints.hintOn;
                GameObject[] gameObjects = GameObject.FindGameObjectsWithTag("Hint");
                for (int i = 0; i < gameObjects.Length; i++)
                {
                    gameObjects[i].SetActive(false);
                }

                hints.hintInactivityTime = 10.0f;
                hints.hintDisableTime = 1.5f;
                // Re-enables the button only if the player can still afford another hint.
                CheckCoinsForHint();
			}
        }
	}

	/// <summary>
	/// Waits at least one frame, then until layer 0 of the animator has completed one full pass
	/// (normalized time 1), before taking down the play field.
	/// </summary>
	public IEnumerator WaitForAnimation(Animator animator)
	{

		//Wait for anim to finish playing
		do
		{
			yield return null;
		}
		while (animator.GetCurrentAnimatorStateInfo(0).normalizedTime < 1.0f);

		games.game1.SetActive(false);
		// Stops every coroutine on this component, including Playtimer and this one, so the clock
		// stays frozen while paused.
		StopAllCoroutines();

		ResetCombo();
		DisableHint();
        SoundManager.Instance.BackgroundMusicStop();
        SoundManager.Instance.BackgroundMenuMusicPlay();
        SoundManager.Instance.SoundClickPlay();

    }

    /// <summary>
    /// Shared by Escape and the five-wrong-answer penalty; WaitForAnimation hides the play field
    /// once the pause menu's animation has played through.
    /// </summary>
    public void PauseGame()
    {
        menuManager.ShowMenu(menus.pauseMenu);

        Variables.startGame = false;
        Variables.pauseOn = true; // Setting current screen pause
        // The timer stops at once, so a resume before the menu's animation ends leaves no old loop running.
        StopAllCoroutines();
        StartCoroutine(WaitForAnimation(menus.pauseMenu.GetComponent<Animator>()));

        BannerAndInterstital.Instance.ShowBanner();

    }

    public void ResumeGame()
    {
        BannerAndInterstital.Instance.HideBanner();
        // Flags are not set here; WaitForPauseMenuToClose sets them only once both pause menus are
        // inactive, so play cannot restart while either menu is still shown.
        menuManager.ShowMenu(menus.gamePlayMenu);
        StartCoroutine(WaitForPauseMenuToClose());

        // The play field may already be active if WaitForAnimation had not finished when resume
        // was pressed.
        if (!games.game1.activeSelf)
            games.game1.SetActive(true);

        SoundManager.Instance.BackgroundMenuMusicStop();
        SoundManager.Instance.BackgroundMusicPlay();
        SoundManager.Instance.SoundClickPlay();

    }

    IEnumerator WaitForPauseMenuToClose()
    {
        do
        {
            yield return null;
        }
        while ((menus.pauseMenu.activeSelf) || (menus.penaltyPauseMenu.activeSelf));

		Variables.startGame = true;     // Continue with timer
		Variables.pauseOn = false;      // If we disabled (Button)

        // The clock coroutine is only restarted here when the current level is 0.
        if (GeneralSettings.currentLevel == 0)
        {
            StartCoroutine(Playtimer());
        }

    }

    public IEnumerator Playtimer()
	{
		// The flag is only checked after each one-second wait, so a tick already waiting when
		// startGame turns false still adds one second unless the coroutine is stopped.
		while (Variables.startGame == true)
		{
			yield return new WaitForSeconds(1);
			playTime++;
			seconds = playTime % 60;
			// Minutes wrap after an hour: playTime 3725 gives seconds 5 and minutes 62 % 60 = 2,
			// shown as 02:05.
			minutes = (playTime / 60) % 60;
		}
	}

	/// <summary>
	/// The key argument is not read; only value is matched against the slots, from slot 1 to 4, and
	/// the first match is refilled. If no slot shows value, nothing changes and no collider is
	/// enabled.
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
    /// Fills the slot with the label of the first remaining entry, or clears it when none are left,
    /// then EnableCollider consumes that same entry. The text must be taken before EnableCollider
    /// removes the entry, or the slot would show the following one.
    /// </summary>
    private void SetAndRemoveText(Text itemText, GameObject itemAnimationHolder)
    {
        if (hiddenObjectsDictionary.Count > 0)
        {
            itemText.text = System.Linq.Enumerable.First(hiddenObjectsDictionary).Value;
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
    /// Turns on the collider of the scene object tied to the first entry's key, then removes that
    /// entry. Each named object must be found in the scene, since the result of Find is used
    /// without a check. A key with no case still has its entry removed but enables nothing.
    /// </summary>
    public void EnableCollider()
    {
        if (hiddenObjectsDictionary.Count > 0)
        {
            switch (System.Linq.Enumerable.First(hiddenObjectsDictionary).Key)
            {
                case "Metle":
                    {
                        GameObject.Find("Object_1").GetComponent<Collider2D>().enabled = true;
                        break;
                    }
                case "Bure":
                    {
                        GameObject.Find("Object_2").GetComponent<Collider2D>().enabled = true;
                        break;
                    }
                case "Ogrlica":
                    {
                        GameObject.Find("Object_3").GetComponent<Collider2D>().enabled = true;
                        break;
                    }

                case "Gitara":
                    {
                        GameObject.Find("Object_4").GetComponent<Collider2D>().enabled = true;
                        break;
                    }
                case "Fudbalska lopta":
                    {
                        GameObject.Find("Object_5").GetComponent<Collider2D>().enabled = true;
                        break;
                    }
                case "Klupko":
                    {
                        GameObject.Find("Object_6").GetComponent<Collider2D>().enabled = true;
                        break;
                    }

                case "Putokaz":
                    {
                        GameObject.Find("Object_7").GetComponent<Collider2D>().enabled = true;
                        break;
                    }
                case "Candy cane":
                    {
                        GameObject.Find("Object_8").GetComponent<Collider2D>().enabled = true;
                        break;
                    }
                case "Globus":
                    {
                        GameObject.Find("Object_9").GetComponent<Collider2D>().enabled = true;
                        break;
                    }

                case "Macka":
                    {
                        GameObject.Find("Object_10").GetComponent<Collider2D>().enabled = true;
                        break;
                    }
                case "Lauta":
                    {
                        GameObject.Find("Object_11").GetComponent<Collider2D>().enabled = true;
                        break;
                    }
                case "Suncoker":
                    {
                        GameObject.Find("Object_12").GetComponent<Collider2D>().enabled = true;
                        break;
                    }

                case "Goblet":
                    {
                        GameObject.Find("Object_13").GetComponent<Collider2D>().enabled = true;
                        break;
                    }
                case "Patika":
                    {
                        GameObject.Find("Object_14").GetComponent<Collider2D>().enabled = true;
                        break;
                    }
                case "Kofa":
                    {
                        GameObject.Find("Object_15").GetComponent<Collider2D>().enabled = true;
                        break;
                    }

                case "Sat ":
                    {
                        GameObject.Find("Object_16").GetComponent<Collider2D>().enabled = true;
                        break;
                    }
                case "Ovca":
                    {
                        GameObject.Find("Object_17").GetComponent<Collider2D>().enabled = true;
                        break;
                    }
                case "Palica":
                    {
                        GameObject.Find("Object_18").GetComponent<Collider2D>().enabled = true;
                        break;
                    }

                case "Ice skates":
                    {
                        GameObject.Find("Object_19").GetComponent<Collider2D>().enabled = true;
                        break;
                    }
                case "Kais":
                    {
                        GameObject.Find("Object_20").GetComponent<Collider2D>().enabled = true;
                        break;
                    }
                case "Pahuljica":
                    {
                        GameObject.Find("Object_21").GetComponent<Collider2D>().enabled = true;
                        break;
                    }

                case "Ofinger":
                    {
                        GameObject.Find("Object_22").GetComponent<Collider2D>().enabled = true;
                        break;
                    }
                case "Zec":
                    {
                        GameObject.Find("Object_23").GetComponent<Collider2D>().enabled = true;
                        break;
                    }
                case "Kokos sejk":
                    {
                        GameObject.Find("Object_24").GetComponent<Collider2D>().enabled = true;
                        break;
                    }

                case "Maska":
                    {
                        GameObject.Find("Object_25").GetComponent<Collider2D>().enabled = true;
                        break;
                    }
                case "Vilin konjic":
                    {
                        GameObject.Find("Object_26").GetComponent<Collider2D>().enabled = true;
                        break;
                    }
                case "Knjige":
                    {
                        GameObject.Find("Object_27").GetComponent<Collider2D>().enabled = true;
                        break;
                    }

                case "Masna":
                    {
                        GameObject.Find("Object_28").GetComponent<Collider2D>().enabled = true;
                        break;
                    }
                case "Sesir":
                    {
                        GameObject.Find("Object_29").GetComponent<Collider2D>().enabled = true;
                        break;
                    }
                case "Telefon":
                    {
                        GameObject.Find("Object_30").GetComponent<Collider2D>().enabled = true;
                        break;
                    }

                case "Sekira":
                    {
                        GameObject.Find("Object_31").GetComponent<Collider2D>().enabled = true;
                        break;
                    }
                case "Durbin":
                    {
                        GameObject.Find("Object_32").GetComponent<Collider2D>().enabled = true;
                        break;
                    }
                case "Radio":
                    {
                        GameObject.Find("Object_33").GetComponent<Collider2D>().enabled = true;
                        break;
                    }

                case "Kisobran":
                    {
                        GameObject.Find("Object_34").GetComponent<Collider2D>().enabled = true;
                        break;
                    }
                case "Voz":
                    {
                        GameObject.Find("Object_35").GetComponent<Collider2D>().enabled = true;
                        break;
                    }
                case "Skuter":
                    {
                        GameObject.Find("Object_36").GetComponent<Collider2D>().enabled = true;
                        break;
                    }

                case "Kolica za bebe":
                    {
                        GameObject.Find("Object_37").GetComponent<Collider2D>().enabled = true;
                        break;
                    }
                case "Pecurka":
                    {
                        GameObject.Find("Object_38").GetComponent<Collider2D>().enabled = true;
                        break;
                    }
                case "Maple lief":
                    {
                        GameObject.Find("Object_39").GetComponent<Collider2D>().enabled = true;
                        break;
                    }

                case "Zvucnik":
                    {
                        GameObject.Find("Object_40").GetComponent<Collider2D>().enabled = true;
                        break;
                    }
                case "Drvo":
                    {
                        GameObject.Find("Object_41").GetComponent<Collider2D>().enabled = true;
                        break;
                    }
                case "Cipela":
                    {
                        GameObject.Find("Object_42").GetComponent<Collider2D>().enabled = true;
                        break;
                    }
            }
            // Removing the entry here advances the queue, so the next call works on the following
            // entry.
            hiddenObjectsDictionary.Remove(System.Linq.Enumerable.First(hiddenObjectsDictionary).Key);
        }
    }

	/// <summary>
	/// Uses the first multiplier flag that is set, or 1 if none; e.g. 10 points while combo3x is
	/// set adds 30.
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

	/// <summary>
	/// Each find while the bar is partly drained raises the multiplier one step and refills the
	/// bar, up to 6x. Example: a find from an empty bar gives 2x; one second later the bar is about
	/// 0.67 after ComboByTime, so the next find gives 3x. A find while the bar is still exactly
	/// full changes nothing.
	/// </summary>
	public void FillCombo()
	{
		if (numberOfHiddenObjects > 0)
		{
			if (combos.comboFull.fillAmount == 0.0f)
			{
				combos.comboFull.fillAmount = 1.0f;
				combos.combo2x = true;
			}
			else if (combos.comboFull.fillAmount < 1.0f && combos.combo2x)
			{
				combos.comboFull.fillAmount = 1.0f;
				combos.combo2x = false;
				combos.combo3x = true;
			}
			else if (combos.comboFull.fillAmount < 1.0f && combos.combo3x)
			{
				combos.comboFull.fillAmount = 1.0f;
				combos.combo2x = combos.combo3x = false;
				combos.combo4x = true;
			}
			else if (combos.comboFull.fillAmount < 1.0f && combos.combo4x)
			{
				combos.comboFull.fillAmount = 1.0f;
				combos.combo2x = combos.combo3x = combos.combo4x = false;
				combos.combo5x = true;
			}
			else if (combos.comboFull.fillAmount < 1.0f && combos.combo5x)
			{
				combos.comboFull.fillAmount = 1.0f;
				combos.combo2x = combos.combo3x = combos.combo4x = combos.combo5x = false;
				combos.combo6x = true;
			}
			else if (combos.comboFull.fillAmount < 1.0f && combos.combo6x)
			{
				combos.comboFull.fillAmount = 1.0f;
				combos.combo2x = combos.combo3x = combos.combo4x = combos.combo5x = false;
				combos.combo6x = true;
			}
		}
        // The correct-answer sound plays even when no combo step is taken.
        SoundManager.Instance.SoundCorrectPlay();
    }

	/// <summary>
	/// Drains the bar by 1/3 per second, so a full bar empties in 3 s; each call covers one frame's
	/// Time.deltaTime. Each branch clears the lower flags so only the active multiplier stays set,
	/// and an empty bar clears them all.
	/// </summary>
	public void ComboByTime()
	{
		if (combos.combo2x)
		{
			combos.comboFull.fillAmount -= (1.0f / 3.0f) * Time.deltaTime;
			if (combos.comboFull.fillAmount <= 0.0f)
			{
				combos.combo2x = combos.combo3x = combos.combo4x = combos.combo5x = combos.combo6x = false;
			}
		}
		else if (combos.combo3x)
		{
			combos.combo2x = false;
			combos.comboFull.fillAmount -= (1.0f / 3.0f) * Time.deltaTime;
			if (combos.comboFull.fillAmount <= 0.0f)
			{
				combos.combo2x = combos.combo3x = combos.combo4x = combos.combo5x = combos.combo6x = false;
			}
		}
		else if (combos.combo4x)
		{
			combos.combo2x = combos.combo3x = false;
			combos.comboFull.fillAmount -= (1.0f / 3.0f) * Time.deltaTime;
			if (combos.comboFull.fillAmount <= 0.0f)
			{
				combos.combo2x = combos.combo3x = combos.combo4x = combos.combo5x = combos.combo6x = false;
			}
		}
		else if (combos.combo5x)
		{
			combos.combo2x = combos.combo3x = combos.combo4x = false;
			combos.comboFull.fillAmount -= (1.0f / 3.0f) * Time.deltaTime;
			if (combos.comboFull.fillAmount <= 0.0f)
			{
				combos.combo2x = combos.combo3x = combos.combo4x = combos.combo5x = combos.combo6x = false;
			}
		}
		else if (combos.combo6x)
		{
			combos.combo2x = combos.combo3x = combos.combo4x = combos.combo5x = false;
			combos.comboFull.fillAmount -= (1.0f / 3.0f) * Time.deltaTime;
			if (combos.comboFull.fillAmount <= 0.0f)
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
	/// The count rises on each call; the 2 s window is restarted first, so taps must keep coming
	/// within 2 s of each other to reach the penalty in Update.
	/// </summary>
	public void WrongAnswer()
	{
        isWrongAnswer = true;
        timerForWrongAnswers = 2.0f;
        if (timerForWrongAnswers >= 0.0f)
        {
            numberOfWrongAnswers++;
        }

		// The marker is placed at the pointer's world x and y, with z fixed at 20.
		Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
		Vector3 origin = ray.origin;

		GameObject WrongAnswerObjectToThrow = WrongAnswerObjectPooler.instance.GetPooledObject();

		// With no free pooled marker the method returns here, so the count has already risen but
		// the sound, combo reset and hint removal are skipped.
		if (WrongAnswerObjectToThrow == null) return;
		WrongAnswerObjectToThrow.transform.position = new Vector3(origin.x, origin.y, 20);
		WrongAnswerObjectToThrow.transform.rotation = transform.rotation;
		WrongAnswerObjectToThrow.SetActive(true);

        SoundManager.Instance.SoundWrongPlay();

        ResetCombo();
		DisableHint();
	}

	/// <summary>
	/// Only acts when wrong taps are pending; it also hides every active marker tagged WrongAnswer.
	/// </summary>
	public void ResetWrongAnswers()
	{
		if (numberOfWrongAnswers > 0)
		{
			numberOfWrongAnswers = 0;
            timerForWrongAnswers = 0.0f;
            isWrongAnswer = false;
            GameObject[] gameObjects = GameObject.FindGameObjectsWithTag("WrongAnswer");

			if (gameObjects != null)
			{
				for (int i = 0; i < gameObjects.Length; i++)
				{
					gameObjects[i].SetActive(false);
				}
			}
			else Debug.LogWarning("wrongArray is null: " + gameObjects);
		}
	}

    public void PauseGameOnFiveWrongAnswers()
	{
        // Counters are cleared before pausing so the penalty fires once per fifth wrong tap.
        if (numberOfWrongAnswers >= 5)
        {
            numberOfWrongAnswers = 0;
            timerForWrongAnswers = 0.0f;
            isWrongAnswer = false;

            // PauseGame opens the normal pause menu; it is then swapped for the penalty menu, and
            // the penalty script's Start is invoked again through SendMessage so it runs each time
            // the penalty appears.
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
	/// Drops any multiplier and empties the bar; wrong taps, hints, pauses and the coin menu all
	/// call it.
	/// </summary>
	public void ResetCombo()
	{
		combos.combo2x = combos.combo3x = combos.combo4x = combos.combo5x = combos.combo6x = false;
		combos.comboFull.fillAmount = 0.0f;
	}

	/// <summary>
	/// Buying a hint deducts the cost and saves the balance at once, e.g. 50 coins with a cost of
	/// 20 stores 30. The combo is reset on every press, including when a hint is already showing.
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

                // Layer -1 with time 0 restarts the coin-loss animation from its start even if it
                // is already playing.
                hints.lostCoinsAnimator.Play(hints.lostCoinsState, -1, 0.0f);

				HintTheObject();
			}
			else
			{
				Debug.LogWarning("coins<: ");
				// Not enough coins: play pauses into the video-for-coins menu.
				BuyCoins();

			}

		}
		ResetCombo();

        SoundManager.Instance.SoundClickPlay();


    }

	/// <summary>
	/// Marks the first child of HiddenObjects whose collider is enabled, which EnableCollider set
	/// for the object currently wanted. Every child needs a Collider2D. If the pool has no free
	/// marker the method returns without setting hintOn.
	/// </summary>
	void HintTheObject()
	{
        GameObject hiddenObjects = GameObject.Find("HiddenObjects");
		if (hiddenObjects != null)
		{
			var transformCount = hiddenObjects.transform.childCount;
			for (int i = 0; i < transformCount; i++)
			{
				if (hiddenObjects.transform.GetChild(i).GetComponent<Collider2D>().enabled == true)
				{
					GameObject objectToHint = HintObjectPooler.instance.GetPooledObject();
					if (objectToHint == null) return;

					hints.hintOn = true;
					// The marker takes the target's x and y with z fixed at 20, like the
					// wrong-answer marker.
					objectToHint.transform.position = new Vector3(hiddenObjects.transform.GetChild(i).transform.position.x, hiddenObjects.transform.GetChild(i).transform.position.y, 20);
					objectToHint.transform.rotation = hiddenObjects.transform.GetChild(i).transform.rotation;
					objectToHint.SetActive(true);

                    if (objectToHint.activeInHierarchy)
                    {
                       // The button stays off until DisableHintAfterSeconds or DisableHint turns
                       // it back on.
                       DisableBtnHint();

                    }

					break;
				}
			}
		}
		else Debug.LogWarning("hiddenObjects is null: " + hiddenObjects);
	}

	/// <summary>
	/// Clears any shown hint at once and restores both timers; unlike CheckCoinsForHint it
	/// re-enables the button whatever the coin balance is.
	/// </summary>
	public void DisableHint()
	{
		hints.hintOn = false;
		hints.hintDisableTime = 1.5f;
		hints.hintInactivityTime = 10.0f;

        GameObject[] gameObjects = GameObject.FindGameObjectsWithTag("Hint");

        if (gameObjects != null)
        {
            for (int i = 0; i < gameObjects.Length; i++)
            {
                gameObjects[i].SetActive(false);
            }
            EnableBtnHint();
        }
        else Debug.LogWarning("hintsArray is null: " + gameObjects);

    }

    /// <summary>
    /// Only ever enables; a button already enabled stays so even if coins fall short.
    /// </summary>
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

    /// <summary>
    /// Same shutdown as a pause, but it shows the coin menu and hides the play field at once rather
    /// than after an animation; Escape cannot resume from here because startGame and pauseOn both
    /// change state only through the two buttons below.
    /// </summary>
    void BuyCoins()
    {
        try
        {
            menuManager.ShowMenu(menus.videoForCoinsMenu);

            Variables.startGame = false;
            Variables.pauseOn = true; // Setting current screen pause
            StopAllCoroutines();

            games.game1.SetActive(false);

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
    /// Starts the ad video, then resumes play directly: flags set, play field shown, clock
    /// restarted and the gameplay menu shown.
    /// </summary>
    public void VideoForCoinsYes()
    {
        BannerAndInterstital.Instance.WatcUnityAdsVideoForCoins();

        Variables.startGame = true;     // Continue with timer
        Variables.pauseOn = false;      // If we disabled (Button)

        games.game1.SetActive(true);

        StartCoroutine(Playtimer());
        SoundManager.Instance.BackgroundMenuMusicStop();
        SoundManager.Instance.BackgroundMusicPlay();
        SoundManager.Instance.SoundClickPlay();
        SoundManager.Instance.SoundClickPlay();

        menuManager.ShowMenu(menus.gamePlayMenu);
    }

    /// <summary>
    /// Resumes exactly like VideoForCoinsYes but without starting the video.
    /// </summary>
    public void VideoForCoinsNo()
    {

        Variables.startGame = true;     // Continue with timer
        Variables.pauseOn = false;      // If we disabled (Button)

        games.game1.SetActive(true);

        StartCoroutine(Playtimer());
        SoundManager.Instance.BackgroundMenuMusicStop();
        SoundManager.Instance.BackgroundMusicPlay();
        SoundManager.Instance.SoundClickPlay();
        SoundManager.Instance.SoundClickPlay();


        menuManager.ShowMenu(menus.gamePlayMenu);

    }

    //check which object the player clicked 
    public string RaycastFunct2D(Vector3 v)
    {
        //It knows where the x and y position for touch is!!
        Vector2 wp = Camera.main.ScreenToWorldPoint(v);
        //Do a ray on touch position, and return the ray hit,it's 2D now ^^
        RaycastHit2D hit = Physics2D.Raycast(wp, Vector2.zero);
                                             //if the ray actually hit something...
        if (hit.collider != null)
        {
            //return the name of the object it hit
            return hit.transform.name;
        }
        // A zero-direction 2D ray only reports a collider that overlaps the touched point; empty
        // string means nothing was hit.
        return string.Empty;

    }


}
