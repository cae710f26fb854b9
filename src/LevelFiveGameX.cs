/*
 * Runs one hidden-object round: Start labels each object with a localized word and, after a delay,
 * StartGame builds a shuffled name-to-word dictionary on the shared game controller and trims it
 * to the objects this round uses. When the current level is 7, the chosen keys are split between
 * static GeneralSettings lists, so two of them carry into the next round and the rest are left out
 * of it. Once Variables.startGame is set, Update polls single-touch taps through FindHiddenObjects
 * and checks the end condition in Win. SetWinParameters stops play, stores points and coins in
 * PlayerPrefs, shows the high-score menu and deactivates this object.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class LevelFiveGameX : MonoBehaviour {

	public GameControllerLevelFive gameController;

	#region Variables

	/// <summary>
	/// Scene objects to find, assigned in the Inspector; Start indexes elements 0 to 42, so the
	/// array needs at least 43 entries.
	/// </summary>
	public GameObject[] hiddenObjectsInThisGame;

	/// <summary>
	/// Keys in play after shuffling and trimming; entries 0 to 3 feed the four item labels.
	/// </summary>
	List<string> keys;
	/// <summary>
	/// Name and word of the last object found, passed to ChangeObjectInList.
	/// </summary>
	string key;
	string value;

	/// <summary>
	/// Score added for each found object through AddScore.
	/// </summary>
	int pointsPerObject;

	AnimatorStateInfo stateInfo;
	Transform pivot;

	#endregion
	#region Unity methods

	void Start () {

		// Assigns every object's word before StartGame reads them, so the dictionary is built from
		// these localized values.
		key = value = string.Empty;
		pointsPerObject = 10000;

		hiddenObjectsInThisGame[0].GetComponent<HiddenObject> ().translatedWord	=	LanguageManager.owl;
		hiddenObjectsInThisGame[1].GetComponent<HiddenObject> ().translatedWord	=	LanguageManager.mushroom;
		hiddenObjectsInThisGame[2].GetComponent<HiddenObject> ().translatedWord	=	LanguageManager.violin;
		hiddenObjectsInThisGame[3].GetComponent<HiddenObject> ().translatedWord	=	LanguageManager.Waves;
		hiddenObjectsInThisGame[4].GetComponent<HiddenObject> ().translatedWord	=	LanguageManager.apple;
		hiddenObjectsInThisGame[5].GetComponent<HiddenObject> ().translatedWord	=	LanguageManager.rooster;
		hiddenObjectsInThisGame[6].GetComponent<HiddenObject> ().translatedWord	=	LanguageManager.boots;
		hiddenObjectsInThisGame[7].GetComponent<HiddenObject> ().translatedWord	=	LanguageManager.carrot;
		hiddenObjectsInThisGame[8].GetComponent<HiddenObject> ().translatedWord	=	LanguageManager.books;
		hiddenObjectsInThisGame[9].GetComponent<HiddenObject> ().translatedWord	=	LanguageManager.Donuts;
		hiddenObjectsInThisGame[10].GetComponent<HiddenObject>().translatedWord	=	LanguageManager.hamburger;
		hiddenObjectsInThisGame[11].GetComponent<HiddenObject>().translatedWord	=	LanguageManager.watermelon;
		hiddenObjectsInThisGame[12].GetComponent<HiddenObject>().translatedWord	=	LanguageManager.chain;
		hiddenObjectsInThisGame[13].GetComponent<HiddenObject>().translatedWord	=	LanguageManager.LittleTree;
		hiddenObjectsInThisGame[14].GetComponent<HiddenObject>().translatedWord	=	LanguageManager.present;
		hiddenObjectsInThisGame[15].GetComponent<HiddenObject>().translatedWord	=	LanguageManager.chair;
		hiddenObjectsInThisGame[16].GetComponent<HiddenObject>().translatedWord	=	LanguageManager.accordion;
		hiddenObjectsInThisGame[17].GetComponent<HiddenObject>().translatedWord	=	LanguageManager.BongoDrum;
		hiddenObjectsInThisGame[18].GetComponent<HiddenObject>().translatedWord	=	LanguageManager.deerMantelplace;
		hiddenObjectsInThisGame[19].GetComponent<HiddenObject>().translatedWord	=	LanguageManager.barrel;
		hiddenObjectsInThisGame[20].GetComponent<HiddenObject>().translatedWord	=	LanguageManager.banana;
		hiddenObjectsInThisGame[21].GetComponent<HiddenObject>().translatedWord	=	LanguageManager.hand;
		hiddenObjectsInThisGame[22].GetComponent<HiddenObject>().translatedWord	=	LanguageManager.axe;
		hiddenObjectsInThisGame[23].GetComponent<HiddenObject>().translatedWord	=	LanguageManager.watch;
		hiddenObjectsInThisGame[24].GetComponent<HiddenObject>().translatedWord	=	LanguageManager.tricycle;
		hiddenObjectsInThisGame[25].GetComponent<HiddenObject>().translatedWord	=	LanguageManager.arrow;
		hiddenObjectsInThisGame[26].GetComponent<HiddenObject>().translatedWord	=	LanguageManager.ribbon;
		hiddenObjectsInThisGame[27].GetComponent<HiddenObject>().translatedWord	=	LanguageManager.CompassDrawingTool;
		hiddenObjectsInThisGame[28].GetComponent<HiddenObject>().translatedWord	=	LanguageManager.frog;
		hiddenObjectsInThisGame[29].GetComponent<HiddenObject>().translatedWord	=	LanguageManager.dice;
		hiddenObjectsInThisGame[30].GetComponent<HiddenObject>().translatedWord	=	LanguageManager.handcuffs;
		hiddenObjectsInThisGame[31].GetComponent<HiddenObject>().translatedWord	=	LanguageManager.clothesHanger;
		hiddenObjectsInThisGame[32].GetComponent<HiddenObject>().translatedWord	=	LanguageManager.sunglasses;
		hiddenObjectsInThisGame[33].GetComponent<HiddenObject>().translatedWord	=	LanguageManager.pineapple;
		hiddenObjectsInThisGame[34].GetComponent<HiddenObject>().translatedWord	=	LanguageManager.hourglass;
		hiddenObjectsInThisGame[35].GetComponent<HiddenObject>().translatedWord	=	LanguageManager.elephant;
		hiddenObjectsInThisGame[36].GetComponent<HiddenObject>().translatedWord	=	LanguageManager.hat;
		hiddenObjectsInThisGame[37].GetComponent<HiddenObject>().translatedWord	=	LanguageManager.sunflower;
		hiddenObjectsInThisGame[38].GetComponent<HiddenObject>().translatedWord	=	LanguageManager.BasketballBasket;
		hiddenObjectsInThisGame[39].GetComponent<HiddenObject>().translatedWord	=	LanguageManager.lantern;
		hiddenObjectsInThisGame[40].GetComponent<HiddenObject>().translatedWord	=	LanguageManager.butterfly;
		hiddenObjectsInThisGame[41].GetComponent<HiddenObject>().translatedWord	=	LanguageManager.crown;
		hiddenObjectsInThisGame[42].GetComponent<HiddenObject>().translatedWord	=	LanguageManager.milkshake;
		// The round begins only after the controller's startGameTime delay.
		StartCoroutine (StartGame (gameController.startGameTime));
	}
	IEnumerator StartGame(float startGameTime){
		// Until this wait ends Variables.startGame stays as it was, so Update neither reads taps
		// nor checks for a win.
		yield return new WaitForSeconds (startGameTime);
		Variables.startGame = true;
		for (int i = 0; i < hiddenObjectsInThisGame.Length; i++) {
			// Every collider is turned off first, so no object can be tapped until the controller
			// re-enables them below.
			hiddenObjectsInThisGame[i].GetComponent<Collider2D> ().enabled = false;
		}
		// Keys are hiddenObjectName and values are translated words; Add throws if two objects
		// share a hiddenObjectName.
		gameController.hiddenObjectsDictionary = new Dictionary<string, string> (hiddenObjectsInThisGame.Length);
		for (int i = 0; i < hiddenObjectsInThisGame.Length; i++) {
			if (PlayerPrefs.GetString ("choosenLanguage") =="_th") {
				// For Thai, the word is passed through ThaiFontAdjuster.Adjust and written back to
				// the component before it goes into the dictionary.
				hiddenObjectsInThisGame [i].GetComponent<HiddenObject> ().translatedWord = ThaiFontAdjuster.Adjust (hiddenObjectsInThisGame [i].GetComponent<HiddenObject> ().translatedWord);
			}
			gameController.hiddenObjectsDictionary.Add (hiddenObjectsInThisGame[i].GetComponent<HiddenObject>().hiddenObjectName, hiddenObjectsInThisGame[i].GetComponent<HiddenObject>().translatedWord);
		}
		gameController.hiddenObjectsDictionary = Randomness.ShuffleStringsDictionary (gameController.hiddenObjectsDictionary);
		// Working key list copied from the shuffled dictionary; the trimming below removes entries
		// from its end.
		keys = new List<string> (gameController.hiddenObjectsDictionary.Keys);
		if (GeneralSettings.currentLevel == 7) {
			// On level 7, keys from earlier rounds (both the excluded ones and the two repeated
			// ones) come out first, so the fresh picks below never duplicate them.
			if (GeneralSettings.keysToNotRepeatLevelFive.Count != 0) {
				foreach (string key in GeneralSettings.keysToNotRepeatLevelFive) {
					keys.Remove (key);
				}
			}
			if (GeneralSettings.keysToRepeatLevelFive.Count != 0) {
				foreach (string key in GeneralSettings.keysToRepeatLevelFive) {
					keys.Remove (key);
				}
			}
		}


		// Keeps a round-dependent number of fresh keys, fewer when two repeat keys are added back
		// later: round 1 keeps 4; rounds 2, 3 and 4 keep 4, 6 and 8 with two repeats or 6, 8 and
		// 10 with none; rounds 5 and 6 keep 10 with repeats or 12 without. A repeat count other
		// than 0 or 2 trims nothing in rounds 2 to 6.
		if (GeneralSettings.gameNumberInLevel [7] == 1) {
			for (int i = keys.Count-1; i >= 4; i--) {
				keys.RemoveAt (i);
			}
		} else if (GeneralSettings.gameNumberInLevel [7] == 2) {
			if (GeneralSettings.keysToRepeatLevelFive.Count == 2) {
				for (int i = keys.Count-1; i >= 4; i--) {
					keys.RemoveAt (i);
				}
			} else if (GeneralSettings.keysToRepeatLevelFive.Count == 0) {
				for (int i = keys.Count - 1; i >= 6; i--) {
					keys.RemoveAt (i);
				}
			}
		} else if (GeneralSettings.gameNumberInLevel [7] == 3) {
			if (GeneralSettings.keysToRepeatLevelFive.Count == 2) {
				for (int i = keys.Count - 1; i >= 6; i--) {
					keys.RemoveAt (i);
				}
			} else if (GeneralSettings.keysToRepeatLevelFive.Count == 0) {
				for (int i = keys.Count - 1; i >= 8; i--) {
					keys.RemoveAt (i);
				}
			}
		} else if (GeneralSettings.gameNumberInLevel [7] == 4) {
			if (GeneralSettings.keysToRepeatLevelFive.Count == 2) {
				for (int i = keys.Count - 1; i >= 8; i--) {
					keys.RemoveAt (i);
				}
			} else if (GeneralSettings.keysToRepeatLevelFive.Count == 0) {
				for (int i = keys.Count - 1; i >= 10; i--) {
					keys.RemoveAt (i);
				}
			}
		} else if (GeneralSettings.gameNumberInLevel [7] == 5) {
			if (GeneralSettings.keysToRepeatLevelFive.Count == 2) {
				for (int i = keys.Count - 1; i >= 10; i--) {
					keys.RemoveAt (i);
				}
				// In rounds 5 and 6 the exclusion list is emptied, so keys used before can be
				// picked again from the next round on.
				GeneralSettings.keysToNotRepeatLevelFive = new List<string> ();
			} else if (GeneralSettings.keysToRepeatLevelFive.Count == 0) {
				for (int i = keys.Count - 1; i >= 12; i--) {
					keys.RemoveAt (i);
				}
				GeneralSettings.keysToNotRepeatLevelFive = new List<string> ();
			}
		} else if (GeneralSettings.gameNumberInLevel [7] == 6) {
			if (GeneralSettings.keysToRepeatLevelFive.Count == 2) {
				for (int i = keys.Count - 1; i >= 10; i--) {
					keys.RemoveAt (i);
				}
				GeneralSettings.keysToNotRepeatLevelFive = new List<string> ();
			} else if (GeneralSettings.keysToRepeatLevelFive.Count == 0) {
				for (int i = keys.Count - 1; i >= 12; i--) {
					keys.RemoveAt (i);
				}
				GeneralSettings.keysToNotRepeatLevelFive = new List<string> ();
			}
		}

		if (GeneralSettings.currentLevel == 7) {
			foreach (string keyToRepeat in GeneralSettings.keysToRepeatLevelFive) {
				// Adding back the two repeats makes the total match the Win targets; for example,
				// round 3 keeps 6 fresh keys, plus 2 repeats gives 8.
				keys.Add (keyToRepeat);
			}

				// The dictionary is reduced to the chosen keys, and keys is then rebuilt in the
				// dictionary's own order, so both hold the same entries.
				var keysToRemove = gameController.hiddenObjectsDictionary.Keys.Except (keys).ToList ();
				foreach (var key in keysToRemove) {
					gameController.hiddenObjectsDictionary.Remove (key);
				}
				keys = gameController.hiddenObjectsDictionary.Keys.ToList ();
		}

		// Only the first four keys get a label, so keys must hold at least four entries here.
		gameController.items.item1text.text = gameController.hiddenObjectsDictionary [keys [0]];
		gameController.items.item2text.text = gameController.hiddenObjectsDictionary [keys[1]];
		gameController.items.item3text.text = gameController.hiddenObjectsDictionary [keys[2]];
		gameController.items.item4text.text = gameController.hiddenObjectsDictionary [keys[3]];
		for (int i = 0; i < 4; i++) {
			// EnableCollider is called once for each of the four labels.
			gameController.EnableCollider ();
		}


		if (GeneralSettings.currentLevel == 7) {
			// The first two shown keys become next round's repeats.
			GeneralSettings.keysToRepeatLevelFive = new List<string> () {
				keys [0],
				keys [1]
			};
			// tempKeys refers to the same list as keys, so these removals also change keys.
			var tempKeys = keys;
			foreach (var item in GeneralSettings.keysToRepeatLevelFive) {
				tempKeys.Remove (item);
			}
			foreach (var item in tempKeys) {
				// The remaining keys are appended to the exclusion list, which grows each round
				// until rounds 5 and 6 empty it.
				GeneralSettings.keysToNotRepeatLevelFive.Add (item);
			}
		}


	}

	void Update () {

		// Input and win checks run only while a round is active; SetWinParameters clears the flag,
		// so a win fires once.
		if (Variables.startGame == true) {
			FindHiddenObjects ();
			Win();

		}
	}

	void Win(){
		// On level 7 the round ends when the found count reaches that round's target: 4, 6, 8, 10,
		// 12 and 12 for rounds 1 to 6. On other levels it ends when gameNumberInLevel[8] is 1 and
		// the controller's TimeInt reaches 0.
		if (GeneralSettings.currentLevel == 7) {
			if (GeneralSettings.gameNumberInLevel [7] == 1) {
				if (gameController.numberOfHiddenObjects == 4) {
					SetWinParameters ();
				}
			} else if(GeneralSettings.gameNumberInLevel [7] == 2){
				if (gameController.numberOfHiddenObjects == 6) {
					SetWinParameters ();
				}
			}else if(GeneralSettings.gameNumberInLevel [7] == 3){
				if (gameController.numberOfHiddenObjects == 8) {
					SetWinParameters ();
				}
			}else if(GeneralSettings.gameNumberInLevel [7] == 4){
				if (gameController.numberOfHiddenObjects == 10) {
					SetWinParameters ();
				}
			}else if(GeneralSettings.gameNumberInLevel [7] == 5){
				if (gameController.numberOfHiddenObjects == 12) {
					SetWinParameters ();
				}
			}else if(GeneralSettings.gameNumberInLevel [7] == 6){
				if (gameController.numberOfHiddenObjects == 12) {
					SetWinParameters ();
				}
			}
		} else if(GeneralSettings.gameNumberInLevel[8] == 1 && gameController.TimeInt == 0){
			print ("time int < 0");
			SetWinParameters ();
		}
	}

	void SetWinParameters(){
		Variables.startGame = false;

		if (GeneralSettings.currentLevel == 7) {
			
			// The round number stops at 6, so every later win on level 7 replays the round-6
			// setup.
			if (GeneralSettings.gameNumberInLevel [7] < 6) {
				GeneralSettings.gameNumberInLevel [7]++;
			}
			// Level 7 and the other path keep separate point totals (index 7 and index 8) under
			// separate PlayerPrefs keys.
			GeneralSettings.points [7] += gameController.pointsSum;
			PlayerPrefs.SetInt ("levelFiveGameNumber", GeneralSettings.gameNumberInLevel [7]);
			PlayerPrefs.SetInt ("pointsInLevelFive", GeneralSettings.points [7]);
		} else {
			GeneralSettings.points [8] += gameController.pointsSum;
			GeneralSettings.gameNumberInLevel [8] = GeneralSettings.gameNumberInLevel [8];
			PlayerPrefs.SetInt ("pointsInLevelFiveTA", GeneralSettings.points [8]);
		}

		// Coins are added on both paths, and Save flushes all PlayerPrefs changes before the menu
		// sequence begins.
		GeneralSettings.coins += GeneralSettings.coinsAddedOnEndOfLevel;
		PlayerPrefs.SetInt ("coins", GeneralSettings.coins);

		PlayerPrefs.Save ();
		StartCoroutine (CallFinishLevelHolder ());
	}

	IEnumerator CallFinishLevelHolder(){
		// The 1.1-second pause leaves time for the last bingo animation before the menu appears.
		yield return new WaitForSeconds (1.1f);
		gameController.ResetCombo ();
		gameController.menuManager.ShowMenu (gameController.menus.highScoreMenu);
		gameController.scripts.highScoreScript.FinishHolderInHighScoreMenu ();

		// Polls once per frame until layer 0 of the high-score menu's animator reaches a
		// normalized time of 1, then hides this game object.
		do {
			yield return null;
			// This local stateInfo hides the field of the same name.
			AnimatorStateInfo stateInfo = gameController.menus.highScoreMenu.GetComponent<Animator> ().GetCurrentAnimatorStateInfo (0);
			if (stateInfo.normalizedTime >= 1) {
				break;
			}

		} while (true);
		gameObject.SetActive (false);
	}

	#endregion
	#region Methods

	void FindHiddenObjects(){

		// A tap counts only on the frame a single touch ends or is cancelled, and only when the
		// player is not panning or zooming the image.
		if(Input.touchCount == 1) {
			if (Input.GetTouch (0).phase == TouchPhase.Ended || Input.GetTouch (0).phase == TouchPhase.Canceled) {
				if (Variables.isMovingZoomedImage == false && Variables.isZooming == false) {
					// The controller's 2D raycast returns a name: "Background" counts as a miss,
					// and "Buttons" or "BuyCoins" return early, which also skips ComboByTime for
					// that frame.
					string result = gameController.RaycastFunct2D (Input.mousePosition);
					if (result.Equals ("Background")) {
						gameController.WrongAnswer ();
					} else if(result.Equals ("Buttons") || result.Equals("BuyCoins")){
						return;
					}
					else {
						for (int i = 0; i < hiddenObjectsInThisGame.Length; i++) {
							// The match uses the GameObject's name, while the dictionary and
							// ChangeObjectInList use hiddenObjectName.
							if (hiddenObjectsInThisGame [i].name.Equals (result)) {
								hiddenObjectsInThisGame [i].GetComponentInChildren<Animation> ().Play ();
								SetBingo (result, hiddenObjectsInThisGame[i]);
								// Turning the collider off stops the same object from being
								// counted and scored again.
								hiddenObjectsInThisGame [i].GetComponent<Collider2D> ().enabled = false;
								gameController.numberOfHiddenObjects++;
								gameController.AddScore (pointsPerObject);
								key = hiddenObjectsInThisGame[i].GetComponent<HiddenObject>().hiddenObjectName;
								value = hiddenObjectsInThisGame[i].GetComponent<HiddenObject>().translatedWord;
								// Passes the found object's name and word to ChangeObjectInList,
								// followed by combo, wrong-answer and hint updates.
								gameController.ChangeObjectInList (key, value);
								gameController.FillCombo ();
								gameController.ResetWrongAnswers ();
								gameController.DisableHint ();
							}
						}
					}
				}
			}
		}
		// Runs every frame while the round is active, whether or not a tap happened.
		gameController.ComboByTime ();
	}

	void SetBingo(string result, GameObject hiddenObject){
		stateInfo = gameController.bingos.bingoAnimator.GetCurrentAnimatorStateInfo (0);
		// If the bingo state is already playing, it restarts from time 0; otherwise Play starts it
		// normally.
		if (stateInfo.nameHash == gameController.bingos.bingoStateHash)
		{
			gameController.bingos.bingoAnimator.Play(gameController.bingos.bingoStateHash, -1, 0f);
		}
		gameController.bingos.bingoAnimator.Play(gameController.bingos.bingoStateHash);
		pivot = hiddenObject.transform.Find ("AnimationHolder/Pivot");

		// The effect is placed at the child "AnimationHolder/Pivot" when it exists, and at the
		// object's own position otherwise.
		gameController.bingos.bingo.transform.position = pivot != null ? pivot.position : hiddenObject.transform.position;

		// The first true combo flag in order 2x to 6x sets the label; with none set it shows "X1".
		if (gameController.combos.combo2x) {
			gameController.bingos.bingoMultiplierText.text = "X2";
		} else if(gameController.combos.combo3x){
			gameController.bingos.bingoMultiplierText.text = "X3";
		} else if(gameController.combos.combo4x){
			gameController.bingos.bingoMultiplierText.text = "X4";
		} else if(gameController.combos.combo5x){
			gameController.bingos.bingoMultiplierText.text = "X5";
		} else if(gameController.combos.combo6x){
			gameController.bingos.bingoMultiplierText.text = "X6";
		} else{
			gameController.bingos.bingoMultiplierText.text = "X1";
		}
	}
	#endregion
}
