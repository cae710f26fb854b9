/*
 * Runs one round of a hidden-object level. It labels 41 scene objects with localized words, waits
 * a start delay, picks a shuffled subset of objects, shows their words in four item slots and
 * scores each tapped object. Start fills in the words and launches the StartGame coroutine. Once
 * that coroutine sets Variables.startGame, Update polls taps through FindHiddenObjects and checks
 * Win every frame. On a win, SetWinParameters saves points, game number and coins to PlayerPrefs,
 * and CallFinishLevelHolder shows the high score menu and then deactivates this object; static
 * GeneralSettings lists carry repeat and not-repeat keys between level 4 rounds.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public class LevelEightGameX : MonoBehaviour{

	public GameControllerLevelEight gameController;
	/// <summary>
	/// Start assigns indexes 0 to 40, so the array needs at least 41 entries in that order;
	/// StartGame and FindHiddenObjects walk the whole array.
	/// </summary>
	public GameObject[] hiddenObjectsInThisGame;

	/// <summary>
	/// Hidden object names chosen for this round; the first four feed the item slots in StartGame.
	/// </summary>
	private List<string> keys;
	/// <summary>
	/// Name and word of the last found object, passed on to ChangeObjectInList.
	/// </summary>
	private string key;
	private string value;

	/// <summary>
	/// Score added for each found object through AddScore; Start sets it to 10000.
	/// </summary>
	private int pointsPerObject;

	private Transform pivot;
	/// <summary>
	/// Reused by SetBingo to read the bingo animator's current state.
	/// </summary>
	private AnimatorStateInfo stateInfo;

	void Start () {
		key = value = String.Empty;
		pointsPerObject = 10000;

		// Each index is tied to a fixed word, so reordering the array in the scene changes which
		// word each object gets.
		hiddenObjectsInThisGame[0].GetComponent<HiddenObject>().translatedWord = LanguageManager.WitchHat;
		hiddenObjectsInThisGame[1].GetComponent<HiddenObject>().translatedWord = LanguageManager.Dartboard;
		hiddenObjectsInThisGame[2].GetComponent<HiddenObject>().translatedWord = LanguageManager.Chest;
		hiddenObjectsInThisGame[3].GetComponent<HiddenObject>().translatedWord = LanguageManager.alarmClock;
		hiddenObjectsInThisGame[4].GetComponent<HiddenObject>().translatedWord = LanguageManager.HorseShoe;
		hiddenObjectsInThisGame[5].GetComponent<HiddenObject>().translatedWord = LanguageManager.painting;
		hiddenObjectsInThisGame[6].GetComponent<HiddenObject>().translatedWord = LanguageManager.wineGlasses;
		hiddenObjectsInThisGame[7].GetComponent<HiddenObject>().translatedWord = LanguageManager.binoculars;
		hiddenObjectsInThisGame[8].GetComponent<HiddenObject>().translatedWord = LanguageManager.cactus;
		hiddenObjectsInThisGame[9].GetComponent<HiddenObject>().translatedWord = LanguageManager.DecorativeFlags;
		hiddenObjectsInThisGame[10].GetComponent<HiddenObject>().translatedWord = LanguageManager.bell;
		hiddenObjectsInThisGame[11].GetComponent<HiddenObject>().translatedWord = LanguageManager.bowlingPin;
		hiddenObjectsInThisGame[12].GetComponent<HiddenObject>().translatedWord = LanguageManager.gramophone;
		hiddenObjectsInThisGame[13].GetComponent<HiddenObject>().translatedWord = LanguageManager.broom;
		hiddenObjectsInThisGame[14].GetComponent<HiddenObject>().translatedWord = LanguageManager.baseballBat;
		hiddenObjectsInThisGame[15].GetComponent<HiddenObject>().translatedWord = LanguageManager.mushrooms;
		hiddenObjectsInThisGame[16].GetComponent<HiddenObject>().translatedWord = LanguageManager.bicycle;
		hiddenObjectsInThisGame[17].GetComponent<HiddenObject>().translatedWord = LanguageManager.candyCane;
		hiddenObjectsInThisGame[18].GetComponent<HiddenObject>().translatedWord = LanguageManager.shoes;
		hiddenObjectsInThisGame[19].GetComponent<HiddenObject>().translatedWord = LanguageManager.mask;
		hiddenObjectsInThisGame[20].GetComponent<HiddenObject>().translatedWord = LanguageManager.Scythe;
		hiddenObjectsInThisGame[21].GetComponent<HiddenObject>().translatedWord = LanguageManager.cameraHO;
		hiddenObjectsInThisGame[22].GetComponent<HiddenObject>().translatedWord = LanguageManager.sunflowers;
		hiddenObjectsInThisGame[23].GetComponent<HiddenObject>().translatedWord = LanguageManager.fireExtinguisher;
		hiddenObjectsInThisGame[24].GetComponent<HiddenObject>().translatedWord = LanguageManager.pencil;
		hiddenObjectsInThisGame[25].GetComponent<HiddenObject>().translatedWord = LanguageManager.wrench;
		hiddenObjectsInThisGame[26].GetComponent<HiddenObject>().translatedWord = LanguageManager.ribbon;
		hiddenObjectsInThisGame[27].GetComponent<HiddenObject>().translatedWord = LanguageManager.star;
		hiddenObjectsInThisGame[28].GetComponent<HiddenObject>().translatedWord = LanguageManager.mace;
		hiddenObjectsInThisGame[29].GetComponent<HiddenObject>().translatedWord = LanguageManager.deerMantelplace;
		hiddenObjectsInThisGame[30].GetComponent<HiddenObject>().translatedWord = LanguageManager.guitar;
		hiddenObjectsInThisGame[31].GetComponent<HiddenObject>().translatedWord = LanguageManager.horse;
		hiddenObjectsInThisGame[32].GetComponent<HiddenObject>().translatedWord = LanguageManager.purse;
		hiddenObjectsInThisGame[33].GetComponent<HiddenObject>().translatedWord = LanguageManager.helmet;
		hiddenObjectsInThisGame[34].GetComponent<HiddenObject>().translatedWord = LanguageManager.voleyballBall;
		hiddenObjectsInThisGame[35].GetComponent<HiddenObject>().translatedWord = LanguageManager.hammer;
		hiddenObjectsInThisGame[36].GetComponent<HiddenObject>().translatedWord = LanguageManager.present;
		hiddenObjectsInThisGame[37].GetComponent<HiddenObject>().translatedWord = LanguageManager.cake;
		hiddenObjectsInThisGame[38].GetComponent<HiddenObject>().translatedWord = LanguageManager.globe;
		hiddenObjectsInThisGame[39].GetComponent<HiddenObject>().translatedWord = LanguageManager.vase;
		hiddenObjectsInThisGame[40].GetComponent<HiddenObject>().translatedWord = LanguageManager.teddyBear;

		// Play starts only after the controller's start delay has passed.
		StartCoroutine(StartGame(gameController.startGameTime));
	}

	private IEnumerator StartGame (float startGameTime){
		yield return new WaitForSeconds(startGameTime);

		// Raising the flag lets Update begin polling taps and checking Win.
		Variables.startGame = true;

		for(int i = 0; i < hiddenObjectsInThisGame.Length; i++){
			// Every collider starts disabled; the only re-enabling done here is the four
			// EnableCollider calls further down.
			hiddenObjectsInThisGame[i].GetComponent<Collider2D>().enabled = false;
		}

		gameController.hiddenObjectsDictionary = new Dictionary<string, string>(hiddenObjectsInThisGame.Length);
		for(int i = 0; i < hiddenObjectsInThisGame.Length; i++){
			// Thai text is adjusted here, before it enters the dictionary, so both the shown words
			// and the stored translatedWord hold the adjusted form.
			if(PlayerPrefs.GetString("choosenLanguage") == "_th"){
				hiddenObjectsInThisGame[i].GetComponent<HiddenObject>().translatedWord = ThaiFontAdjuster.Adjust(hiddenObjectsInThisGame[i].GetComponent<HiddenObject>().translatedWord);
			}
			// Add throws on a repeated hiddenObjectName, so each name must be unique across the
			// array.
			gameController.hiddenObjectsDictionary.Add(hiddenObjectsInThisGame[i].GetComponent<HiddenObject>().hiddenObjectName, hiddenObjectsInThisGame[i].GetComponent<HiddenObject>().translatedWord);
		}
		// The shuffle happens before keys is taken, so the trimming below keeps a random subset.
		gameController.hiddenObjectsDictionary = Randomness.ShuffleStringsDictionary(gameController.hiddenObjectsDictionary);
		keys = new List<string>(gameController.hiddenObjectsDictionary.Keys);

		// In level 4, earlier keys are dropped: not-repeat keys so they stay out, repeat keys so
		// they are not counted twice when added back below.
		if(GeneralSettings.world2CurrentLevel == 4){
			if(GeneralSettings.keysToNotRepeatLevelEight.Count != 0){
				foreach(string key in GeneralSettings.keysToNotRepeatLevelEight){
					keys.Remove(key);
				}
			}
			if(GeneralSettings.keysToRepeatLevelEight.Count != 0){
				foreach(string key in GeneralSettings.keysToRepeatLevelEight){
					keys.Remove(key);
				}
			}
		}

		// Keeps the first N shuffled keys, with N set by game number and by whether two repeat
		// keys will be added. Example: game 3 with two repeat keys keeps 6, then adds 2 for a
		// total of 8, which is Win's target for game 3. In games 2 to 6, a repeat count other than
		// 0 or 2 skips trimming.
		if(GeneralSettings.world2GameNumberInLevel[4] == 1){
			for(int i = keys.Count - 1; i >= 4; i--){
				keys.RemoveAt(i);
			}
		}else if(GeneralSettings.world2GameNumberInLevel[4] == 2){			
			if(GeneralSettings.keysToRepeatLevelEight.Count == 2){
				for(int i = keys.Count - 1; i >= 4; i--){
					keys.RemoveAt(i);
				}
			}else if(GeneralSettings.keysToRepeatLevelEight.Count == 0){
				for(int i = keys.Count - 1; i >= 6; i--){
					keys.RemoveAt(i);
				}
			}
		}else if(GeneralSettings.world2GameNumberInLevel[4] == 3){			
			if(GeneralSettings.keysToRepeatLevelEight.Count == 2){
				for(int i = keys.Count - 1; i >= 6; i--){
					keys.RemoveAt(i);
				}
			}else if(GeneralSettings.keysToRepeatLevelEight.Count == 0){
				for(int i = keys.Count - 1; i >= 8; i--){
					keys.RemoveAt(i);
				}
			}
		}else if(GeneralSettings.world2GameNumberInLevel[4] == 4){			
			if(GeneralSettings.keysToRepeatLevelEight.Count == 2){
				for(int i = keys.Count - 1; i >= 8; i--){
					keys.RemoveAt(i);
				}
			}else if(GeneralSettings.keysToRepeatLevelEight.Count == 0){
				for(int i = keys.Count - 1; i >= 10; i--){
					keys.RemoveAt(i);
				}
			}
		}else if(GeneralSettings.world2GameNumberInLevel[4] == 5){			
			if(GeneralSettings.keysToRepeatLevelEight.Count == 2){
				for(int i = keys.Count - 1; i >= 10; i--){
					keys.RemoveAt(i);
				}
				// In games 5 and 6, the not-repeat list is restarted, so it ends up holding only
				// this round's non-repeat keys.
				GeneralSettings.keysToNotRepeatLevelEight = new List<string>();
			}else if(GeneralSettings.keysToRepeatLevelEight.Count == 0){
				for(int i = keys.Count - 1; i >= 12; i--){
					keys.RemoveAt(i);
				}
				GeneralSettings.keysToNotRepeatLevelEight = new List<string>();
			}
		}else if(GeneralSettings.world2GameNumberInLevel[4] == 6){			
			if(GeneralSettings.keysToRepeatLevelEight.Count == 2){
				for(int i = keys.Count - 1; i >= 10; i--){
					keys.RemoveAt(i);
				}
				GeneralSettings.keysToNotRepeatLevelEight = new List<string>();
			}else if(GeneralSettings.keysToRepeatLevelEight.Count == 0){
				for(int i = keys.Count - 1; i >= 12; i--){
					keys.RemoveAt(i);
				}
				GeneralSettings.keysToNotRepeatLevelEight = new List<string>();
			}
		}

		// Repeat keys go back in, then the dictionary is cut to exactly the kept keys and keys is
		// rebuilt from it, so both hold the same set.
		if(GeneralSettings.world2CurrentLevel == 4){ 
			foreach(string keyToRepeat in GeneralSettings.keysToRepeatLevelEight){
				keys.Add(keyToRepeat);
			}
			List<string> keysToRemove = gameController.hiddenObjectsDictionary.Keys.Except(keys).ToList();
			foreach(string key in keysToRemove){
				gameController.hiddenObjectsDictionary.Remove(key);
			}
			keys = gameController.hiddenObjectsDictionary.Keys.ToList();
		}

		// Needs at least four keys; with fewer, indexing throws.
		gameController.items.item1text.text = gameController.hiddenObjectsDictionary[keys[0]];
		gameController.items.item2text.text = gameController.hiddenObjectsDictionary[keys[1]];
		gameController.items.item3text.text = gameController.hiddenObjectsDictionary[keys[2]];
		gameController.items.item4text.text = gameController.hiddenObjectsDictionary[keys[3]];

		// EnableCollider is called once for each of the four item slots.
		for(int i = 0; i < 4; i++){
			gameController.EnableCollider();
		}

		// The first two keys, the ones shown in slots 1 and 2, become the next round's repeat
		// keys; the rest join the not-repeat list.
		if(GeneralSettings.world2CurrentLevel == 4){
			List<string> repeatKeys = new List<string>();
			repeatKeys.Add(keys[0]);
			repeatKeys.Add(keys[1]);
			GeneralSettings.keysToRepeatLevelEight = repeatKeys;
			
			// tempKeys is the same list object as keys, so removing from it also removes the two
			// repeat keys from keys.
			List<string> tempKeys = keys;
			foreach(string item in GeneralSettings.keysToRepeatLevelEight){
				tempKeys.Remove(item);
			}
			foreach(string item in tempKeys){
				GeneralSettings.keysToNotRepeatLevelEight.Add(item);
			}
		}
	}
	
	/// <summary>
	/// Both calls run every frame while Variables.startGame is true; StartGame sets that flag and
	/// SetWinParameters clears it.
	/// </summary>
	void Update () {
		if(Variables.startGame){
			FindHiddenObjects();
			Win();
		}
	}

	private void Win(){
		// Level 4 is won when the found count reaches the round's key total: 4, 6, 8, 10, 12 and
		// 12 for games 1 to 6. Other levels are won only in game 1 at index 5, when the
		// controller's TimeInt reaches 0.
		if(GeneralSettings.world2CurrentLevel == 4){		
			if(GeneralSettings.world2GameNumberInLevel[4] == 1){	
				if(gameController.numberOfHiddenObjects == 4){
					SetWinParameters();
				}
			}else if(GeneralSettings.world2GameNumberInLevel[4] == 2){
				if(gameController.numberOfHiddenObjects == 6){
					SetWinParameters();
				}
			}else if(GeneralSettings.world2GameNumberInLevel[4] == 3){
				if(gameController.numberOfHiddenObjects == 8){
					SetWinParameters();
				}
			}else if(GeneralSettings.world2GameNumberInLevel[4] == 4){
				if(gameController.numberOfHiddenObjects == 10){
					SetWinParameters();
				}
			}else if(GeneralSettings.world2GameNumberInLevel[4] == 5){
				if(gameController.numberOfHiddenObjects == 12){
					SetWinParameters();
				}
			}else if(GeneralSettings.world2GameNumberInLevel[4] == 6){
				if(gameController.numberOfHiddenObjects == 12){
					SetWinParameters();
				}
			}			
		}else{
			if(GeneralSettings.world2GameNumberInLevel[5] == 1){
				if(gameController.TimeInt == 0){
					print("time int < 0");
					SetWinParameters();
				}
			}
		}		
	}

	private void SetWinParameters(){
		// Clearing the flag first stops Update from calling Win again, so the rewards below are
		// applied once.
		Variables.startGame = false;

		if(GeneralSettings.world2CurrentLevel == 4){
			// The game number caps at 6, so after that game 6 is played again.
			if(GeneralSettings.world2GameNumberInLevel[4] < 6){
				GeneralSettings.world2GameNumberInLevel[4]++;
			}
			GeneralSettings.world2Points[4] += gameController.pointsSum;
			PlayerPrefs.SetInt("levelEightGameNumber", GeneralSettings.world2GameNumberInLevel[4]);
			PlayerPrefs.SetInt("pointsInLevelEight", GeneralSettings.world2Points[4]);
		}else{
			GeneralSettings.world2Points[5] += gameController.pointsSum;
			GeneralSettings.world2GameNumberInLevel[5] = GeneralSettings.world2GameNumberInLevel[5];
			PlayerPrefs.SetInt("pointsInLevelEightTA", GeneralSettings.world2Points[5]);
		}			
		// Coins are added on every win, in both branches, and saved together with the points.
		GeneralSettings.coins += GeneralSettings.coinsAddedOnEndOfLevel;
		PlayerPrefs.SetInt("coins", GeneralSettings.coins);
		PlayerPrefs.Save();
		StartCoroutine(CallFinishLevelHolder());
	}

	private IEnumerator CallFinishLevelHolder(){
		// Waits 1.1 seconds before the high score menu appears.
		yield return new WaitForSeconds(1.1f);

		gameController.ResetCombo();
		gameController.menuManager.ShowMenu(gameController.menus.highScoreMenu);
        gameController.scripts.highScoreScript.FinishHolderInHighScoreMenu();
        // Checks once per frame until layer 0 of the high score menu's animator has played through
        // (normalizedTime of 1 or more), then hides this game.
        while(true){
            yield return null;
            AnimatorStateInfo stateInfo = gameController.menus.highScoreMenu.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0);
            if(stateInfo.normalizedTime >= 1f){
                break;
            }
        }
        
		this.gameObject.SetActive(false);
	}

	private void FindHiddenObjects(){
		// A tap counts only when exactly one touch ends or is canceled, and not while the image is
		// being panned or zoomed.
		if(Input.touchCount == 1){
			if(Input.GetTouch(0).phase == TouchPhase.Ended || Input.GetTouch(0).phase == TouchPhase.Canceled){	
				if(!Variables.isMovingZoomedImage && !Variables.isZooming){
					// The result is compared by name: "Background" counts as a miss, button names
					// are ignored, and anything else is matched to objects by GameObject name.
					string result = gameController.RaycastFunct2D(Input.mousePosition);
					if(result.Equals("Background")){
						gameController.WrongAnswer();
					}else if(result.Equals("Buttons") || result.Equals("BuyCoins")){
						// Returning here also skips ComboByTime for this frame.
						return;
					}else{
						for(int i = 0; i < hiddenObjectsInThisGame.Length; i++){
							if(hiddenObjectsInThisGame[i].name.Equals(result)){
								hiddenObjectsInThisGame[i].GetComponentInChildren<Animation>().Play();
								SetBingo(result,hiddenObjectsInThisGame[i]);
								// Disabling the collider removes the object from 2D physics
								// queries, so later taps cannot score it again.
								hiddenObjectsInThisGame[i].GetComponent<Collider2D>().enabled = false;
								gameController.numberOfHiddenObjects++;
								gameController.AddScore(pointsPerObject);

								// The list update uses the component's hiddenObjectName, not the
								// GameObject name matched above.
								key = hiddenObjectsInThisGame[i].GetComponent<HiddenObject>().hiddenObjectName;
								value = hiddenObjectsInThisGame[i].GetComponent<HiddenObject>().translatedWord;

								gameController.ChangeObjectInList(key, value);
								gameController.FillCombo();
								gameController.ResetWrongAnswers();
								gameController.DisableHint();
							}
						}
					}
				}
			}
        }
        // Runs every frame of play, whether or not a tap was handled.
        gameController.ComboByTime();
	}
	
	/// <summary>
	/// Replays the bingo effect at the found object and labels it with the current combo
	/// multiplier.
	/// </summary>
	private void SetBingo(string result, GameObject hiddenObject){
		stateInfo = gameController.bingos.bingoAnimator.GetCurrentAnimatorStateInfo(0);

        // If the bingo state is already playing, it restarts from time 0, so a quick second find
        // replays it from the start.
        if (stateInfo.nameHash == gameController.bingos.bingoStateHash) {
            gameController.bingos.bingoAnimator.Play(gameController.bingos.bingoStateHash, -1, 0f);
        }
        
		gameController.bingos.bingoAnimator.Play(gameController.bingos.bingoStateHash);
		pivot = hiddenObject.transform.Find("AnimationHolder/Pivot");
        // Uses the object's own position when it has no AnimationHolder/Pivot child.
        gameController.bingos.bingo.transform.position = (pivot != null) ? pivot.position : hiddenObject.transform.position;

		// The label comes from the first combo flag that is set, checked from 2x upward; if none
		// is set, it shows X1.
		if(gameController.combos.combo2x){
            gameController.bingos.bingoMultiplierText.text = "X2";
        }else if(gameController.combos.combo3x){
            gameController.bingos.bingoMultiplierText.text = "X3";
        }else if(gameController.combos.combo4x){
            gameController.bingos.bingoMultiplierText.text = "X4";
        }else if(gameController.combos.combo5x){
            gameController.bingos.bingoMultiplierText.text = "X5";
        }else if(gameController.combos.combo6x){
            gameController.bingos.bingoMultiplierText.text = "X6";
        }else{
			gameController.bingos.bingoMultiplierText.text = "X1";
        }
	}
}
