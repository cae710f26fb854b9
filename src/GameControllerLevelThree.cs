/*
 * Runs one hidden-object round for levels 3 and 4: Awake resets the round's state and, after a
 * short delay, StartGame turns play on and starts a count-up timer on level 3 or a 30-second
 * countdown on level 4. While Variables.startGame is true, Update drives the hint idle prompt, the
 * automatic hint timeout and the wrong-tap window. Taps are resolved elsewhere through
 * RaycastFunct2D, then reported back through ChangeObjectInList, AddScore, FillCombo or
 * WrongAnswer. Pausing, the penalty screen and the buy-coins offer all clear Variables.startGame
 * and stop every coroutine, so each resume path must restart the timer that matches the current
 * level.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

/// <summary>
/// The grouped references (items, combos, hints, menus and the rest) carry most of the round's
/// shared state, and this class writes to them directly.
/// </summary>
public class GameControllerLevelThree : MonoBehaviour {

	public ScriptsL3 scripts;
	public ItemsL3 items;
	public CombosL3 combos;
	public GamesL3 games;
	public MenusL3 menus;
	public HintL3 hints;
	public BingoL3 bingos;
	public MenuManager menuManager;

	/// <summary>
	/// Seconds counted up on level 3; minutes and seconds are derived from it, or from timeInt on
	/// level 4, only for display.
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
	/// Running score for this round, copied to GeneralSettings.pointsSum after every AddScore.
	/// </summary>
	[HideInInspector]
	public int pointsSum;
	/// <summary>
	/// FillCombo does nothing to the combo while this is zero; Awake sets it to zero.
	/// </summary>
	[HideInInspector]
	public int numberOfHiddenObjects;
	/// <summary>
	/// Hidden objects still waiting for a slot: each key chooses which Object_N collider
	/// EnableCollider turns on, and each value is the text shown in a list slot.
	/// </summary>
	[HideInInspector]
	public Dictionary<string, string> hiddenObjectsDictionary;

	/// <summary>
	/// Delay in seconds between Awake and the start of play.
	/// </summary>
	[HideInInspector]
	public float startGameTime;
	/// <summary>
	/// Seconds left in the wrong-tap window; Update counts it down only while isWrongAnswer is set.
	/// </summary>
	[HideInInspector]
	public float timerForWrongAnswers;
	private bool isWrongAnswer;
	[HideInInspector]
	public int numberOfWrongAnswers;

	/// <summary>
	/// Seconds left on the level 4 countdown, starting at 30.
	/// </summary>
	private int timeInt;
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
	/// Both arrays are matched by index in ChangeFontForThai and need at least three entries each.
	/// </summary>
	public Font[] normalFonts;
	public Font[] thaiFonts;
	/// <summary>
	/// Records which font set is applied now, so that ChangeFontForThai swaps fonts only when the
	/// saved language no longer matches it.
	/// </summary>
	public bool usingThaiFont;

	void Awake(){
		// The current level is saved at once, so it is stored even if the round is left before it
		// ends.
		PlayerPrefs.SetInt("level", GeneralSettings.currentLevel);
		PlayerPrefs.Save();
		print("game in level " + GeneralSettings.currentLevel + ": " + GeneralSettings.gameNumberInLevel[GeneralSettings.currentLevel]);

		startGameTime = 1.25f;
		pointsSum = numberOfHiddenObjects = GeneralSettings.pointsSum = 0;

		// All four list slots start empty; ChangeObjectInList finds a slot by comparing its text.
		items.item4text.text = items.item3text.text = items.item2text.text = items.item1text.text = string.Empty;
		numberOfWrongAnswers = 0;

		// Animator states are stored as hashes, so they can be played by number instead of by path
		// string.
		bingos.bingoStateHash = Animator.StringToHash("Base Layer.Bingo2Animation");

		timeInt = 30;

		// The hint shows for 1.5 s, and the idle prompt fires after 10 s without a hint; later
		// code resets both to these same values.
		hints.hintDisableTime = 1.5f;
		hints.hintInactivityTime = 10;
		hints.lostCoinsState = Animator.StringToHash("Base Layer.LoseCoins");
		hints.buyCoinsState = Animator.StringToHash("Base Layer.BuyHints");

		//this is used for proper transition between menus and that there is no overlap between menus
		//disabledObjects are inactive in other menus; from these disabled objects active menu is determine and only that one in ON (active)
		menuManager.disabledObjects = new GameObject[5];
		// MenuManager uses this set of five menus to decide which one is active, so a new menu has
		// to be added here as well as disabled below.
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

		// The level's play field may have been hidden by an earlier pause or by the buy-coins
		// offer.
		if (!games.game1.activeSelf) {
			games.game1.SetActive (true);
		}
		// This can only enable the hint button; with too few coins the button keeps whatever state
		// it already has.
		CheckCoinsForHint ();
		
		SoundManager.Instance.BackgroundMenuMusicStop ();
		SoundManager.Instance.BackgroundMusicPlay ();
		// Play stays off for startGameTime (1.25 s); during that time Update skips all timers.
		StartCoroutine (StartGame (startGameTime));

		ChangeFontForThai ();
	}

	//if language ic changed it needs to change fonts for languages
	public void ChangeFontForThai(){
		// The font at index i in normalFonts maps to index i in thaiFonts; any other font falls
		// back to index 0. Resources.FindObjectsOfTypeAll also returns inactive Text components,
		// so hidden menus change too.
		if (PlayerPrefs.GetString ("choosenLanguage") == "_th" && !usingThaiFont) {
			usingThaiFont = true;
			Text[] texts = Resources.FindObjectsOfTypeAll<Text> ();
			for (int i = 0; i < texts.Length; i++) {
				if (texts[i].font == normalFonts[0]) {
					texts [i].font = thaiFonts [0];
				} else if (texts [i].font == normalFonts [1]) {
					texts [i].font = thaiFonts [1];
				} else if (texts [i].font == normalFonts [2]) {
					texts [i].font = thaiFonts [2];
				}else{
					texts [i].font = thaiFonts [0];
				}
				// Thai text is adjusted only on the way in; switching back swaps the fonts but
				// leaves the text as it is.
				texts [i].text = ThaiFontAdjuster.Adjust (texts [i].text);
			}
		} else if (PlayerPrefs.GetString ("choosenLanguage") != "_th" && usingThaiFont) {
			usingThaiFont = false;
			Text[] texts = Resources.FindObjectsOfTypeAll<Text> ();
			for (int i = 0; i < texts.Length; i++) {
				if (texts[i].font == thaiFonts[0]) {
					texts [i].font = normalFonts [0];
				} else if (texts [i].font == thaiFonts [1]) {
					texts [i].font = normalFonts [1];
				} else if (texts [i].font == thaiFonts [2]) {
					texts [i].font = normalFonts [2];
				}else{
					texts [i].font = normalFonts [0];
				}
			}
		}
	}

	//before game starts there is delay startGameTime
	IEnumerator StartGame(float startGameTime){
		// HelperClass adjusts the Thai text again after the delay, so text set during Awake is
		// covered too.
		yield return new WaitForSeconds (startGameTime);
		HelperClass.AdjustThaiLanguageForAllTextComponents ();

		menuManager.ShowMenu (menus.gamePlayMenu);
		Variables.startGame = true;
		combos.comboFull.fillAmount = 0;
		combos.combo2x = combos.combo3x = combos.combo4x = combos.combo5x = combos.combo6x = false;
		playTime = seconds = minutes = 0;
		// Level 3 counts play time up from 00:00, while level 4 first shows 00:30 and then counts
		// timeInt down.
		if (GeneralSettings.currentLevel == 3) {
			StartCoroutine(Playtimer ());
		} else if (GeneralSettings.currentLevel == 4) {
			timeText.text = string.Format("{0:00}:{1:00}", minutes, 30); 
			StartCoroutine(CountdownTimer ());
		}
	}


	/// <summary>
	/// The hint and wrong-tap timers run only during play; the back key is checked in every state
	/// so that it can also resume.
	/// </summary>
	void Update(){
		if (Variables.startGame) {
			HintBtnInactivity ();
			DisableHintAfterSeconds ();

			// Each wrong tap sets the window back to 2 s. If the player makes no wrong tap for 2
			// s, the count drops back to 0, so only five wrong taps in quick succession start the
			// penalty.
			if (isWrongAnswer) {
				timerForWrongAnswers -= Time.deltaTime;
			}
			if (timerForWrongAnswers <= 0) {
				timerForWrongAnswers = 0;
				numberOfWrongAnswers = 0;
				isWrongAnswer = false;
			}
			PauseGameOnFiveWrongAnswers ();
		}
		// Runs outside the startGame check, because resuming from pause has to work while play is
		// stopped.
		PauseGameOnBackspace();
	}

	//pause game when player press back button - Android
	void PauseGameOnBackspace(){
		// On Android the back button is reported as KeyCode.Escape; a key-up both pauses and
		// resumes, depending on the current state.
		if (Input.GetKeyUp (KeyCode.Escape)) {
			if (Variables.startGame) {
				PauseGame ();
			} else if (Variables.pauseOn) {
				ResumeGame ();
			}
		}
	}

	//play time counter for minigame 3; counts the time until the block is finished
	IEnumerator Playtimer(){
		// The loop ends on the first tick after Variables.startGame turns false; PauseGame and
		// BuyCoins also stop it outright through StopAllCoroutines.
		while (Variables.startGame) {
			yield return new WaitForSeconds (1f);
			playTime += 1; 
			// Example: playTime 125 gives seconds 5 and minutes 2, shown as "02:05"; minutes wrap
			// at 60.
			seconds = playTime % 60;
			minutes = (playTime / 60) % 60;
			timeText.text = string.Format("{0:00}:{1:00}", minutes, seconds); 
		}
	}

	//countdown time counter for minigame 4; counts the time backwards until the blocj of 30s is finished or all the object are found
	IEnumerator CountdownTimer(){
		while (Variables.startGame) {
			yield return new WaitForSeconds (1f);
			// The clock sound plays on the ticks that begin at 5, 4, 3, 2 and 1, before the
			// decrement. Once timeInt reaches 0, every later tick plays the end sound for as long
			// as play stays on.
			if (timeInt > 0) {
				if (timeInt <= 5 && timeInt > 0) {
					SoundManager.Instance.ClockPlay ();
				}
				timeInt--;
				seconds = timeInt % 60;
				minutes = (timeInt / 60) % 60;
				timeText.text = string.Format("{0:00}:{1:00}", minutes, seconds); 
			} else {
				timeText.text = string.Format("{0:00}:{1:00}", minutes, timeInt);
				SoundManager.Instance.ClockPlayStop ();
				SoundManager.Instance.ClockEndPlay ();
			}
		}
	}

	//count down time to show info about hint button if the player didn't use it for 10s
	void HintBtnInactivity(){
		// The idle countdown runs from 10 only while no hint is showing and a hint is affordable.
		// The tick after it drops below 0 plays the button animation and sound and restarts it at
		// 10. Any other state holds it at 10.
		if (hints.hintInactivityTime >= 0 && !hints.hintOn && GeneralSettings.coins >= GeneralSettings.coinsForHint) {
			hints.hintInactivityTime -= Time.deltaTime;
		} else if (!hints.hintOn && GeneralSettings.coins >= GeneralSettings.coinsForHint){
			hints.buttonHintAnimHolder.GetComponent<Animation> ().Play ();
			SoundManager.Instance.SoundHintInactivity ();
			hints.hintInactivityTime = 10;
		} else if(hints.hintOn || GeneralSettings.coins < GeneralSettings.coinsForHint) {
			hints.hintInactivityTime = 10;
		}
	}

	/// <summary>
	/// The hint hides itself 1.5 s after it appears; HintTheObject sets hintOn and DisableHint
	/// clears it early.
	/// </summary>
	void DisableHintAfterSeconds(){
		//when the hint is on, after 1,5s it will dissapear
		if (hints.hintOn) {
			hints.hintDisableTime -= Time.deltaTime;
			if (hints.hintDisableTime <= 0) {
				// Because this branch runs only while hintOn is true, the toggle always sets it to
				// false.
				hints.hintOn = !hints.hintOn;

				// FindGameObjectsWithTag returns only active objects, so this hides every hint
				// marker currently shown.
				GameObject[] hintsArray = GameObject.FindGameObjectsWithTag ("Hint");
				for (int i = 0; i < hintsArray.Length; i++) {
					hintsArray [i].SetActive (false);
				}
				hints.hintInactivityTime = 10;
				hints.hintDisableTime = 1.5f;
				CheckCoinsForHint ();
			}
		}
	}

	//this method continues other when the animator animation is finished; I created when after executing animation in Bingo
	public IEnumerator WaitForAnimation ( Animator animator )
	{
		// The loop waits one frame at a time until layer 0 of the animator reaches the end of its
		// state (normalizedTime 1), and only then does the teardown below.
		do{
			yield return null;
		}while(animator.GetCurrentAnimatorStateInfo(0).normalizedTime < 1.0f);
		// Once the pause animation ends, the play field is hidden, timers stop, and the combo and
		// hint are cleared while paused.
		games.game1.SetActive (false);
		StopAllCoroutines ();
		ResetCombo ();
		DisableHint ();
		SoundManager.Instance.BackgroundMusicStop ();
		SoundManager.Instance.BackgroundMenuMusicPlay ();
		SoundManager.Instance.SoundClickPlay ();
	}

	public void PauseGame(){
		menuManager.ShowMenu (menus.pauseMenu);
		Variables.startGame = false;
		Variables.pauseOn = true;
		// The timer stops at once, so a resume before the menu's animation ends leaves no old loop running.
		StopAllCoroutines ();
		StartCoroutine(WaitForAnimation(menus.pauseMenu.GetComponent<Animator>()));
		// ResumeGame hides the banner again.
		BannerAndInterstital.Instance.ShowBanner ();
	}

	public void ResumeGame(){
		BannerAndInterstital.Instance.HideBanner ();

		menuManager.ShowMenu (menus.gamePlayMenu);
		// Play and the timer resume only after the pause or penalty menu has actually closed, not
		// when the button is pressed.
		StartCoroutine (WaitForPauseMenuToClose ());

		if (!games.game1.activeSelf) {
			games.game1.SetActive (true);
		}
		SoundManager.Instance.BackgroundMenuMusicStop ();
		SoundManager.Instance.BackgroundMusicPlay ();
		SoundManager.Instance.SoundClickPlay ();
	}

	//when resume btn is pressed play game after pasuseMenu has closed
	IEnumerator WaitForPauseMenuToClose(){
		// Polls every frame until both pause menus are inactive, then restarts the timer for the
		// current level; timeInt and playTime continue from where they stopped.
		do{
			yield return null;
		}while(menus.pauseMenu.activeSelf || menus.penaltyPauseMenu.activeSelf);
		Variables.startGame = true;
		Variables.pauseOn = false;
		if (GeneralSettings.currentLevel == 3) {
			StartCoroutine (Playtimer ());
		} else if (GeneralSettings.currentLevel == 4) {
			StartCoroutine (CountdownTimer ());
		}
	}


	//Remove hidden object from the list after item is finded
	public void ChangeObjectInList(string key, string value){
		// The key argument is not read; the slot is found by its text, and only the first slot
		// whose text equals value is refilled.
		if (items.item1text.text.Equals (value)) {
			
			SetAndRemoveText (items.item1text, items.item1AnimHolder);

		} else if (items.item2text.text.Equals (value)) {
			
			SetAndRemoveText (items.item2text, items.item2AnimHolder);
			
		} else if (items.item3text.text.Equals (value)) {
			
			SetAndRemoveText (items.item3text, items.item3AnimHolder);
			
		} else if (items.item4text.text.Equals (value)) {
			
			SetAndRemoveText (items.item4text, items.item4AnimHolder);
			
		}
	}

	void SetAndRemoveText(Text itemText, GameObject itemAnimationHolder){
		if (hiddenObjectsDictionary.Count > 0) {
			// The freed slot takes the value of the dictionary's First entry. EnableCollider then
			// reads the same First entry before removing it, so the text shown and the object made
			// clickable belong together.
			itemText.text = hiddenObjectsDictionary.First ().Value;
			itemAnimationHolder.GetComponent<Animation> ().Play ("ItemsAnimation");
		} else {
			itemText.text = string.Empty;
			itemAnimationHolder.GetComponent<Animation> ().Play ("ItemsDisapearAnimation");
		}
		// Called in both branches; when the dictionary is empty, EnableCollider does nothing.
		EnableCollider ();
	}

	//depends on element removed, collider is enabled on proper element
	public void EnableCollider(){
		// Turns on the collider for the key of the First entry, which makes that object hittable
		// by RaycastFunct2D. It then removes that entry, so each call moves through the dictionary
		// by one.
		if (hiddenObjectsDictionary.Count > 0) {
			// Each key turns on one scene object by name, Object_1 to Object_41. A key with no
			// case here is still removed below, without any collider being turned on.
			switch (hiddenObjectsDictionary.First ().Key) {
			case "Ruza":
				GameObject.Find ("Object_1").GetComponent<Collider2D> ().enabled = true;
				break;
			case "Busilica":
				GameObject.Find ("Object_2").GetComponent<Collider2D> ().enabled = true;
				break;
			case "Kljuc":
				GameObject.Find ("Object_3").GetComponent<Collider2D> ().enabled = true;
				break;
			case "Guma":
				GameObject.Find ("Object_4").GetComponent<Collider2D> ().enabled = true;
				break;
			case "Leptir":
				GameObject.Find ("Object_5").GetComponent<Collider2D> ().enabled = true;
				break;
			case "Vudu":
				GameObject.Find ("Object_6").GetComponent<Collider2D> ().enabled = true;
				break;
			case "Spider web":
				GameObject.Find ("Object_7").GetComponent<Collider2D> ().enabled = true;
				break;
			case "Vaza":
				GameObject.Find ("Object_8").GetComponent<Collider2D> ().enabled = true;
				break;
			case "Bil kugla":
				GameObject.Find ("Object_9").GetComponent<Collider2D> ().enabled = true;
				break;
			case "Stipaljka":
				GameObject.Find ("Object_10").GetComponent<Collider2D> ().enabled = true;
				break;
			case "Cvet roze":
				GameObject.Find ("Object_11").GetComponent<Collider2D> ().enabled = true;
				break;
			case "Auto":
				GameObject.Find ("Object_12").GetComponent<Collider2D> ().enabled = true;
				break;
			case "Knjige":
				GameObject.Find ("Object_13").GetComponent<Collider2D> ().enabled = true;
				break;
			case "Basket ball":
				GameObject.Find ("Object_14").GetComponent<Collider2D> ().enabled = true;
				break;
			case "Patkica":
				GameObject.Find ("Object_15").GetComponent<Collider2D> ().enabled = true;
				break;
			case "Sekira":
				GameObject.Find ("Object_16").GetComponent<Collider2D> ().enabled = true;
				break;
			case "Reket":
				GameObject.Find ("Object_17").GetComponent<Collider2D> ().enabled = true;
				break;
			case "Majmun":
				GameObject.Find ("Object_18").GetComponent<Collider2D> ().enabled = true;
				break;
			case "Palica":
				GameObject.Find ("Object_19").GetComponent<Collider2D> ().enabled = true;
				break;
			case "Fenjer":
				GameObject.Find ("Object_20").GetComponent<Collider2D> ().enabled = true;
				break;
			case "Sesir od papira":
				GameObject.Find ("Object_21").GetComponent<Collider2D> ().enabled = true;
				break;
			case "Noz":
				GameObject.Find ("Object_22").GetComponent<Collider2D> ().enabled = true;
				break;
			case "Pauk":
				GameObject.Find ("Object_23").GetComponent<Collider2D> ().enabled = true;
				break;
			case "Sisarka":
				GameObject.Find ("Object_24").GetComponent<Collider2D> ().enabled = true;
				break;
			case "Testera":
				GameObject.Find ("Object_25").GetComponent<Collider2D> ().enabled = true;
				break;
			case "Skull":
				GameObject.Find ("Object_26").GetComponent<Collider2D> ().enabled = true;
				break;
			case "Potkovica":
				GameObject.Find ("Object_27").GetComponent<Collider2D> ().enabled = true;
				break;
			case "Wrench":
				GameObject.Find ("Object_28").GetComponent<Collider2D> ().enabled = true;
				break;
			case "Kompas":
				GameObject.Find ("Object_29").GetComponent<Collider2D> ().enabled = true;
				break;
			case "Zvono":
				GameObject.Find ("Object_30").GetComponent<Collider2D> ().enabled = true;
				break;
			case "Kecelja":
				GameObject.Find ("Object_31").GetComponent<Collider2D> ().enabled = true;
				break;
			case "Kofa":
				GameObject.Find ("Object_32").GetComponent<Collider2D> ().enabled = true;
				break;
			case "Kisobran":
				GameObject.Find ("Object_33").GetComponent<Collider2D> ().enabled = true;
				break;
			case "Zlatni ram":
				GameObject.Find ("Object_34").GetComponent<Collider2D> ().enabled = true;
				break;
			case "Kugla za kuglanje":
				GameObject.Find ("Object_35").GetComponent<Collider2D> ().enabled = true;
				break;
			case "Ladybug":
				GameObject.Find ("Object_36").GetComponent<Collider2D> ().enabled = true;
				break;
			case "Zvezda":
				GameObject.Find ("Object_37").GetComponent<Collider2D> ().enabled = true;
				break;
			case "Jabukaa":
				GameObject.Find ("Object_38").GetComponent<Collider2D> ().enabled = true;
				break;
			case "Pismo":
				GameObject.Find ("Object_39").GetComponent<Collider2D> ().enabled = true;
				break;
			case "Lolipo":
				GameObject.Find ("Object_40").GetComponent<Collider2D> ().enabled = true;
				break;
			case "Sahovska figure":
				GameObject.Find ("Object_41").GetComponent<Collider2D> ().enabled = true;
				break;
			}
			// The entry is removed after the switch, so an unmatched key cannot block the rest of
			// the dictionary.
			hiddenObjectsDictionary.Remove (hiddenObjectsDictionary.First ().Key);
		} 
	}

	//depends on combo active and pointsPerObject adds score
	public void AddScore(int pointsPerObject){
		// Only the first combo flag that is set counts; FillCombo keeps one set at a time.
		// Example: pointsPerObject 10 with combo3x adds 30, and with no combo it adds 10.
		if (combos.combo2x) {
			pointsSum += 2 * pointsPerObject;
		} else if (combos.combo3x) {
			pointsSum += 3 * pointsPerObject;
		} else if (combos.combo4x) {
			pointsSum += 4 * pointsPerObject;
		} else if (combos.combo5x) {
			pointsSum += 5 * pointsPerObject;
		} else if (combos.combo6x) {
			pointsSum += 6 * pointsPerObject;
		} else {
			pointsSum += 1 * pointsPerObject;
		}
		// The shared copy is overwritten, not added to, so it always equals this round's total.
		GeneralSettings.pointsSum = pointsSum;
	}

	//depends on actual combo increase fillAmount; the fillAmount will ber reset back by an update
	public void FillCombo(){
		// Each correct find moves the multiplier up one step (none, then 2x and onward to 6x) and
		// refills the bar to 1. The steps past the first apply only once ComboByTime has drained
		// some of the bar, so the fill is below 1.
		if (numberOfHiddenObjects > 0) {

			// A fill of exactly 0 means no combo; ResetCombo and StartGame both set it to 0.
			if (combos.comboFull.fillAmount == 0) {
				combos.comboFull.fillAmount = 1;
				combos.combo2x = true;
			} else if (combos.comboFull.fillAmount < 1 && combos.combo2x) {
				combos.comboFull.fillAmount = 1;
				combos.combo2x = false;
				combos.combo3x = true;
			}else if (combos.comboFull.fillAmount < 1 && combos.combo3x) {
				combos.comboFull.fillAmount = 1;
				combos.combo2x = combos.combo3x = false;
				combos.combo4x = true;
			}else if (combos.comboFull.fillAmount < 1 && combos.combo4x) {
				combos.comboFull.fillAmount = 1;
				combos.combo2x = combos.combo3x = combos.combo4x = false;
				combos.combo5x = true;
			}else if (combos.comboFull.fillAmount < 1 && combos.combo5x) {
				combos.comboFull.fillAmount = 1;
				combos.combo2x = combos.combo3x = combos.combo4x = combos.combo5x = false;
				combos.combo6x = true;
			}else if (combos.comboFull.fillAmount < 1 && combos.combo6x) {
				// At 6x a further find only refills the bar, and the multiplier stays at 6x.
				combos.comboFull.fillAmount = 1;
				combos.combo2x = combos.combo3x = combos.combo4x = combos.combo5x = false;
				combos.combo6x = true;
			}
		}
		// The sound and the idle prompt reset happen on every call, even when
		// numberOfHiddenObjects is 0.
		SoundManager.Instance.SoundCorrectPlay ();
		hints.hintInactivityTime = 10;
	}

	//depends if combo is active fillAmount for combos are reseted over time
	public void ComboByTime(){
		// Drains the bar at about 1/3 per second, so a full bar empties in roughly 3 s. At 60 fps
		// that is about 0.0056 per frame. At 0 or below, every flag is cleared, so the next find
		// starts again at 2x.
		if (combos.combo2x) {
			combos.comboFull.fillAmount -= (0.333333334f * Time.deltaTime); 
			if (combos.comboFull.fillAmount <= 0)
				combos.combo2x = combos.combo3x = combos.combo4x = combos.combo5x = combos.combo6x = false;
		}else if (combos.combo3x) {
			combos.combo2x = false;
			combos.comboFull.fillAmount -= (0.333333334f * Time.deltaTime);
			if (combos.comboFull.fillAmount <= 0)
				combos.combo2x = combos.combo3x = combos.combo4x = combos.combo5x = combos.combo6x = false;
		}else if (combos.combo4x) {
			combos.combo2x = combos.combo3x = false;
			combos.comboFull.fillAmount -=(0.333333334f * Time.deltaTime); 
			if (combos.comboFull.fillAmount <= 0)
				combos.combo2x = combos.combo3x = combos.combo4x = combos.combo5x = combos.combo6x = false;
		}else if (combos.combo5x) {
			combos.combo2x = combos.combo3x = combos.combo4x = false;
			combos.comboFull.fillAmount -= (0.333333334f * Time.deltaTime);
			if (combos.comboFull.fillAmount <= 0)
				combos.combo2x = combos.combo3x = combos.combo4x = combos.combo5x = combos.combo6x = false;
		}else if (combos.combo6x) {
			combos.combo2x = combos.combo3x = combos.combo4x = combos.combo5x = false;
			combos.comboFull.fillAmount -= (0.333333334f * Time.deltaTime);
			if (combos.comboFull.fillAmount <= 0)
				combos.combo2x = combos.combo3x = combos.combo4x = combos.combo5x = combos.combo6x = false;
		}else{
			// With no combo active the bar is not drained; the 6x flag is left as it is.
			combos.combo2x = combos.combo3x = combos.combo4x = combos.combo5x = false;
		}
	}

	//if the player click on the item that is not hidden wrongAnswerObject is spawn and timer is reset
	public void WrongAnswer(){
		// The count rises before the pool check below, so a wrong tap counts toward the five-tap
		// penalty even when no marker can be shown.
		isWrongAnswer = true;
		timerForWrongAnswers = 2;
		if(timerForWrongAnswers >= 0)
			numberOfWrongAnswers += 1;

		//create wrong answers object
		Ray ray = Camera.main.ScreenPointToRay (Input.mousePosition);
		Vector3 rayOrigin = ray.origin;
		GameObject wrongAnswer = WrongAnswerObjectPooler.instance.GetPooledObject ();
		// if there is no free object in the pool return
		if (wrongAnswer == null) return;
		// The marker goes at the tap's x and y, with z fixed at 20.
		wrongAnswer.transform.position = new Vector3 (rayOrigin.x, rayOrigin.y, 20);
		wrongAnswer.transform.rotation = this.transform.rotation;
		wrongAnswer.SetActive (true);
		SoundManager.Instance.SoundWrongPlay ();

		// These resets come after the early return, so an empty pool leaves the combo and hint
		// untouched.
		ResetCombo ();
		DisableHint ();
	}

	//if the player find the object reset wrong answers
	public void ResetWrongAnswers(){
		// Only does work when a wrong tap is pending; it also hides every active wrong-answer
		// marker.
		if (numberOfWrongAnswers > 0) {
			numberOfWrongAnswers = 0;
			timerForWrongAnswers = 0;
			isWrongAnswer = false;

			GameObject[] wrongArray = GameObject.FindGameObjectsWithTag ("WrongAnswer");
			if (wrongArray != null) {
				for (int i = 0; i < wrongArray.Length; i++) {
					wrongArray [i].SetActive (false);
				}
			} else {
				Debug.LogWarning ("wrongArray is null: " + wrongArray);
			}
		}
	}

	//when player clikcs wrong on five objects pauseOn screen is opened and wrong answers counter is reset
	public void PauseGameOnFiveWrongAnswers(){
		// The counters are cleared first so the penalty fires only once. PauseGame then stops the
		// timers, and its pause menu is swapped for the penalty menu.
		if (numberOfWrongAnswers >= 5) {
			numberOfWrongAnswers = 0;
			timerForWrongAnswers = 0;
			isWrongAnswer = false;
			PauseGame ();

			if (menus.pauseMenu.activeSelf) {
				menus.pauseMenu.SetActive (false);
			}

			menuManager.ShowMenu (menus.penaltyPauseMenu);
			// SendMessage runs Start on that script again, restarting the penalty menu's own setup
			// on every penalty.
			scripts.penaltyPauseMenuScript.SendMessage ("Start");

		}
	}

	public void ResetCombo(){
		combos.combo2x = combos.combo3x = combos.combo4x = combos.combo5x = combos.combo6x = false;
		combos.comboFull.fillAmount = 0;
	}

	//when player clicks btn hint is activated and hint is spawned on a field to find it
	public void Hint(){
		// A hint can't be bought while one is showing; with too few coins, the buy-coins offer
		// opens instead.
		if (!hints.hintOn) {
			if (GeneralSettings.coins >= GeneralSettings.coinsForHint) {
				// Example: with 12 coins and a cost of 5, 7 is saved to PlayerPrefs at once.
				GeneralSettings.coins -= GeneralSettings.coinsForHint;
				PlayerPrefs.SetInt ("coins", GeneralSettings.coins);
				PlayerPrefs.Save ();
				// Plays the lost-coins state from normalized time 0, so repeated purchases restart
				// the animation.
				hints.lostCoinsAnimator.Play (hints.lostCoinsState, -1, 0.0f);

				HintTheObject ();
			} else {
				Debug.LogWarning ("coins<: ");
				BuyCoins ();
			}
		}
		// The combo is lost on every press of the hint button, whether or not a hint was bought.
		ResetCombo ();
		SoundManager.Instance.SoundClickPlay ();
	}

	void HintTheObject(){
		// Points to the first child of HiddenObjects whose collider is enabled, which means the
		// first object that EnableCollider has made findable. Every child needs a Collider2D.
		GameObject hiddenObjects = GameObject.Find ("HiddenObjects");

		if (hiddenObjects != null) {
			int length = hiddenObjects.transform.childCount;
			for (int i = 0; i < length; i++) {
				if (hiddenObjects.transform.GetChild (i).GetComponent<Collider2D> ().enabled) {

					GameObject hintObject = HintObjectPooler.instance.GetPooledObject ();
					// With no free pooled marker, hintOn stays false and the coins already spent
					// are not returned.
					if (hintObject == null)
						return;
					hints.hintOn = true;
					// The marker copies the target's x, y and rotation, with z fixed at 20, as
					// wrong-answer markers do.
					hintObject.transform.position = new Vector3 (hiddenObjects.transform.GetChild (i).transform.position.x, 
						hiddenObjects.transform.GetChild (i).transform.position.y, 20);
					hintObject.transform.rotation = hiddenObjects.transform.GetChild (i).transform.rotation;
					hintObject.SetActive (true);
					if (hintObject.activeInHierarchy) {
						DisableBtnHint ();
					}
					break;
				}
			}
		} else {
			Debug.LogWarning ("hiddenObjects is null: " + hiddenObjects);
		}
	}

	public void DisableHint(){
		// Clears the hint at once and puts both hint timers back to their start values.
		hints.hintOn = false;
		hints.hintDisableTime = 1.5f;
		hints.hintInactivityTime = 10;
		GameObject[] hintsArray = GameObject.FindGameObjectsWithTag ("Hint");
		if (hintsArray != null) {
			for (int i = 0; i < hintsArray.Length; i++) {
				hintsArray [i].SetActive (false);
			}
			// Turns the button back on whatever the coin count; CheckCoinsForHint is the check
			// that depends on coins.
			EnableBtnHint ();
		} else {
			Debug.LogWarning ("hintsArray is null: " + hintsArray);
		}
	}

	void CheckCoinsForHint(){
		// Only enables the button; it never disables it.
		if (GeneralSettings.coins >= GeneralSettings.coinsForHint) {
			EnableBtnHint ();
		} else {
		}
	}

	void EnableBtnHint(){
		hints.btnHint.interactable = true;
	}

	void DisableBtnHint(){
		hints.btnHint.interactable = false;
	}

	//when the player don't have enough coins to buy hint a menu for video and coins exchange is opened
	void BuyCoins(){
		try{
			// Stops play in the same way PauseGame does, except that it stops coroutines at once
			// rather than after a menu animation.
			menuManager.ShowMenu (menus.videoForCoinsMenu);
			Variables.startGame = false;
			Variables.pauseOn = true;
			StopAllCoroutines ();
			// Hiding the level stops it from being clicked while the video offer is open. The
			// timers were stopped above.
			if (games.game1.activeSelf) {
				games.game1.SetActive (false);
			}
			ResetCombo ();
			DisableHint ();
			SoundManager.Instance.BackgroundMusicStop ();
			SoundManager.Instance.BackgroundMenuMusicPlay ();
			SoundManager.Instance.SoundClickPlay ();
		}
		catch(UnityException ex)
		{
			Debug.LogError ("ex.Message: " + ex.Message);
		}
	}

	//yes button is pressed, video is played and coins are increased when video is finished
	public void VideoForCoinsYes(){
		// Play and the level's timer resume right away, without waiting for the video to end; the
		// coin reward is handled by the ads call.
		BannerAndInterstital.Instance.WatcUnityAdsVideoForCoins ();
		Variables.startGame = true;
		Variables.pauseOn = false;
		if (GeneralSettings.currentLevel == 3) {
			if (!games.game1.activeSelf) {
				games.game1.SetActive (true);
			}
			StartCoroutine (Playtimer ());
		} else if (GeneralSettings.currentLevel == 4) {
			games.game1.SetActive(true);
			StartCoroutine (CountdownTimer ());
		}
		SoundManager.Instance.BackgroundMenuMusicStop ();
		SoundManager.Instance.BackgroundMusicPlay ();
		SoundManager.Instance.SoundClickPlay ();
		SoundManager.Instance.SoundClickPlay ();
		menuManager.ShowMenu (menus.gamePlayMenu);
	}

	//no button is pressed, the game continues without a hint
	public void VideoForCoinsNo(){
		// Mirrors VideoForCoinsYes without the video call: the timer for the current level
		// restarts and the gameplay menu returns.
		Variables.startGame = true;
		Variables.pauseOn = false;
		if (GeneralSettings.currentLevel == 3) {
			if (!games.game1.activeSelf) {
				games.game1.SetActive (true);
			}
			StartCoroutine (Playtimer ());
		} else if (GeneralSettings.currentLevel == 4) {
			if (!games.game1.activeSelf) {
				games.game1.SetActive (true);
			}
			StartCoroutine (CountdownTimer ());
		}
		SoundManager.Instance.BackgroundMenuMusicStop ();
		SoundManager.Instance.BackgroundMusicPlay ();
		SoundManager.Instance.SoundClickPlay ();
		SoundManager.Instance.SoundClickPlay ();
		menuManager.ShowMenu (menus.gamePlayMenu);
	}

	//controll when player clicks and on which object
	public string RaycastFunct2D(Vector3 v)
	{
		// A zero-direction 2D raycast returns the collider under the tapped world point. Disabled
		// colliders are not hit, so only objects enabled by EnableCollider can match.
		Vector2 rayPos = Camera.main.ScreenToWorldPoint (v);
		RaycastHit2D hit = Physics2D.Raycast (rayPos, Vector2.zero);

		// The hit object's name is returned; an empty string means nothing was tapped.
		if (hit.collider != null) {
			return hit.transform.name;
		} else {
			return string.Empty;
		}
	}
}
