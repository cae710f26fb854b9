/*
 * Runs one round of a hidden-object game: on Start it gives each of the 39 scene objects its
 * localized word, then after the controller's start delay it builds a shuffled name-to-word
 * dictionary on gameController, cuts it to a set size for the current game number and shows the
 * first four words. Update then handles touch picks and checks the win rule each frame, both only
 * while Variables.startGame is true. In level 1, GeneralSettings.keysToRepeatLevelTwo and
 * keysToNotRepeatLevelTwo carry picked names from one game to the next. A win saves points and
 * coins, shows the high score menu and deactivates this object once that menu's animation has
 * finished.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Collections;
using System.Linq;
using UnityEngine.UI;

public class LevelTwoGameX : MonoBehaviour 
{
	/// <summary>
	/// Shared controller that owns the word dictionary, found count, score, combos, menus and the
	/// bingo effect; every method here works through it.
	/// </summary>
	public GameControllerLevelTwo gameController;

	/// <summary>
	/// Scene objects in a fixed order; Start indexes entries 0 to 38 directly, so the array needs
	/// at least 39 elements, each with a HiddenObject, a Collider2D and a child Animation.
	/// </summary>
	public GameObject[] hiddenObjectsInThisGame;
	/// <summary>
	/// Names left in play after StartGame trims the shuffled dictionary; the first four fill the
	/// item texts.
	/// </summary>
	List<string> keys;

	/// <summary>
	/// Name and word of the object found most recently, passed to ChangeObjectInList.
	/// </summary>
	string key;
	string value;
	
	/// <summary>
	/// Score added for each found object before any combo handling in AddScore.
	/// </summary>
	int pointsPerObject;
	
	/// <summary>
	/// Cached only so SetBingo can test whether the bingo animation is already running.
	/// </summary>
	AnimatorStateInfo stateInfo;

	Transform pivot;

	void Start()
	{
		key = value = string.Empty;
		pointsPerObject = 10000;

		// Each index gets a fixed word, so reordering the array in the scene pairs objects with
		// the wrong words.
		hiddenObjectsInThisGame[0].GetComponent<HiddenObject>().translatedWord = LanguageManager.Wagon;
		hiddenObjectsInThisGame[1].GetComponent<HiddenObject>().translatedWord = LanguageManager.ship;
		hiddenObjectsInThisGame[2].GetComponent<HiddenObject>().translatedWord = LanguageManager.horse;
		hiddenObjectsInThisGame[3].GetComponent<HiddenObject>().translatedWord = LanguageManager.ribbon;
		hiddenObjectsInThisGame[4].GetComponent<HiddenObject>().translatedWord = LanguageManager.piano;
		hiddenObjectsInThisGame[5].GetComponent<HiddenObject>().translatedWord = LanguageManager.boot;
		hiddenObjectsInThisGame[6].GetComponent<HiddenObject>().translatedWord = LanguageManager.WitchHat;
		hiddenObjectsInThisGame[7].GetComponent<HiddenObject>().translatedWord = LanguageManager.sunflower;
		hiddenObjectsInThisGame[8].GetComponent<HiddenObject>().translatedWord = LanguageManager.violin;
		hiddenObjectsInThisGame[9].GetComponent<HiddenObject>().translatedWord = LanguageManager.garlic;
		hiddenObjectsInThisGame[10].GetComponent<HiddenObject>().translatedWord = LanguageManager.beetle;
		hiddenObjectsInThisGame[11].GetComponent<HiddenObject>().translatedWord = LanguageManager.sunglasses;
		hiddenObjectsInThisGame[12].GetComponent<HiddenObject>().translatedWord = LanguageManager.rubberDuck;
		hiddenObjectsInThisGame[13].GetComponent<HiddenObject>().translatedWord = LanguageManager.dynamite;
		hiddenObjectsInThisGame[14].GetComponent<HiddenObject>().translatedWord = LanguageManager.tomato;
		hiddenObjectsInThisGame[15].GetComponent<HiddenObject>().translatedWord = LanguageManager.rollingPin;
		hiddenObjectsInThisGame[16].GetComponent<HiddenObject>().translatedWord = LanguageManager.mask;
		hiddenObjectsInThisGame[17].GetComponent<HiddenObject>().translatedWord = LanguageManager.star;
		hiddenObjectsInThisGame[18].GetComponent<HiddenObject>().translatedWord = LanguageManager.padlock;
		hiddenObjectsInThisGame[19].GetComponent<HiddenObject>().translatedWord = LanguageManager.axe;
		hiddenObjectsInThisGame[20].GetComponent<HiddenObject>().translatedWord = LanguageManager.lollipop;
		hiddenObjectsInThisGame[21].GetComponent<HiddenObject>().translatedWord = LanguageManager.arrow;
		hiddenObjectsInThisGame[22].GetComponent<HiddenObject>().translatedWord = LanguageManager.carrot;
		hiddenObjectsInThisGame[23].GetComponent<HiddenObject>().translatedWord = LanguageManager.trophy;
		hiddenObjectsInThisGame[24].GetComponent<HiddenObject>().translatedWord = LanguageManager.cocktail;
		hiddenObjectsInThisGame[25].GetComponent<HiddenObject>().translatedWord = LanguageManager.frog;
		hiddenObjectsInThisGame[26].GetComponent<HiddenObject>().translatedWord = LanguageManager.watch;
		hiddenObjectsInThisGame[27].GetComponent<HiddenObject>().translatedWord = LanguageManager.seashell;
		hiddenObjectsInThisGame[28].GetComponent<HiddenObject>().translatedWord = LanguageManager.BongoDrum;
		hiddenObjectsInThisGame[29].GetComponent<HiddenObject>().translatedWord = LanguageManager.owl;
		hiddenObjectsInThisGame[30].GetComponent<HiddenObject>().translatedWord = LanguageManager.mushroom;
		hiddenObjectsInThisGame[31].GetComponent<HiddenObject>().translatedWord = LanguageManager.trumpet;
		hiddenObjectsInThisGame[32].GetComponent<HiddenObject>().translatedWord = LanguageManager.binoculars;
		hiddenObjectsInThisGame[33].GetComponent<HiddenObject>().translatedWord = LanguageManager.scissors;
		hiddenObjectsInThisGame[34].GetComponent<HiddenObject>().translatedWord = LanguageManager.CompassDrawingTool;
		hiddenObjectsInThisGame[35].GetComponent<HiddenObject>().translatedWord = LanguageManager.snail;
		hiddenObjectsInThisGame[36].GetComponent<HiddenObject>().translatedWord = LanguageManager.LittleTree;
		hiddenObjectsInThisGame[37].GetComponent<HiddenObject>().translatedWord = LanguageManager.iceCream;
		hiddenObjectsInThisGame[38].GetComponent<HiddenObject>().translatedWord = LanguageManager.feather;

		// The round only starts after the controller's start delay; until then Update does nothing
		// because Variables.startGame is still false.
		StartCoroutine(StartGame(gameController.startGameTime));
	}
	
	IEnumerator StartGame(float startGameTime)
	{
		yield return new WaitForSeconds(startGameTime);

		Variables.startGame = true;

		// All colliders are switched off first so no object can be picked before the list is
		// built; EnableCollider later turns the active ones back on.
		for(int i = 0; i < hiddenObjectsInThisGame.Length; i++)
			hiddenObjectsInThisGame[i].GetComponent<Collider2D>().enabled = false;

		gameController.hiddenObjectsDictionary =  new Dictionary<string, string>(hiddenObjectsInThisGame.Length);
		
		for(int i = 0; i < hiddenObjectsInThisGame.Length; i++)
		{	
			// For Thai, each word is passed through ThaiFontAdjuster before it goes into the
			// dictionary, so the dictionary and the item texts hold the adjusted text.
			if(PlayerPrefs.GetString("choosenLanguage") == "_th")
				hiddenObjectsInThisGame[i].GetComponent<HiddenObject>().translatedWord = ThaiFontAdjuster.Adjust(hiddenObjectsInThisGame[i].GetComponent<HiddenObject>().translatedWord);

			// Add throws on a duplicate key, so every hiddenObjectName in the array must be
			// unique.
			gameController.hiddenObjectsDictionary.Add(hiddenObjectsInThisGame[i].GetComponent<HiddenObject>().hiddenObjectName ,  hiddenObjectsInThisGame[i].GetComponent<HiddenObject>().translatedWord);
		}

		gameController.hiddenObjectsDictionary = Randomness.ShuffleStringsDictionary(gameController.hiddenObjectsDictionary);
		keys = new List<string>(gameController.hiddenObjectsDictionary.Keys);

		// In level 1, names used in earlier games are removed so new picks are fresh; names to
		// repeat are also removed here and added back after trimming.
		if(GeneralSettings.currentLevel == 1)
		{
			if(GeneralSettings.keysToNotRepeatLevelTwo.Count != 0)
				foreach(string item in GeneralSettings.keysToNotRepeatLevelTwo)
					keys.Remove(item);			
			
			if(GeneralSettings.keysToRepeatLevelTwo.Count != 0)				
				foreach(string item in GeneralSettings.keysToRepeatLevelTwo)
					keys.Remove(item);	
		}

		// Trimming keeps the first N shuffled names. With two names to repeat the fresh count is
		// two less, so the total still reaches the Win threshold; for game 3, 6 fresh plus 2
		// repeated gives 8, the number Win checks for.
		if(GeneralSettings.gameNumberInLevel[1] == 1)
		{
			for(int i = keys.Count - 1; i >= 4; i--)
				keys.RemoveAt(i);			
		}
		else if(GeneralSettings.gameNumberInLevel[1] == 2)
		{
			if(GeneralSettings.keysToRepeatLevelTwo.Count == 2)
			{
				for(int i = keys.Count - 1; i >= 4; i--)
					keys.RemoveAt(i);		
			}	
			else if(GeneralSettings.keysToRepeatLevelTwo.Count == 0)
			{
				for(int i = keys.Count - 1; i >= 6; i--)
					keys.RemoveAt(i);		
			}
		}
		else if(GeneralSettings.gameNumberInLevel[1] == 3)
		{
			if(GeneralSettings.keysToRepeatLevelTwo.Count == 2)
			{
				for(int i = keys.Count - 1; i >= 6; i--)
					keys.RemoveAt(i);		
			}	
			else if(GeneralSettings.keysToRepeatLevelTwo.Count == 0)
			{
				for(int i = keys.Count - 1; i >= 8; i--)
					keys.RemoveAt(i);		
			}
		}
		else if(GeneralSettings.gameNumberInLevel[1] == 4)
		{
			if(GeneralSettings.keysToRepeatLevelTwo.Count == 2)
			{
				for(int i = keys.Count - 1; i >= 8; i--)
					keys.RemoveAt(i);		
			}	
			else if(GeneralSettings.keysToRepeatLevelTwo.Count == 0)
			{
				for(int i = keys.Count - 1; i >= 10; i--)
					keys.RemoveAt(i);		
			}
		}
		else if(GeneralSettings.gameNumberInLevel[1] == 5)
		{
			if(GeneralSettings.keysToRepeatLevelTwo.Count == 2)
			{
				for(int i = keys.Count - 1; i >= 10; i--)
					keys.RemoveAt(i);
				
				// From game 5 on, the record of used names is cleared, which lets earlier names be
				// picked again.
				GeneralSettings.keysToNotRepeatLevelTwo = new List<string>();
			}
			else if(GeneralSettings.keysToRepeatLevelTwo.Count == 0)
			{
				for(int i = keys.Count - 1; i >= 12; i--)
					keys.RemoveAt(i);	
				
				GeneralSettings.keysToNotRepeatLevelTwo = new List<string>();
			}
		}
		else if(GeneralSettings.gameNumberInLevel[1] == 6)
		{
			if(GeneralSettings.keysToRepeatLevelTwo.Count == 2)
			{
				for(int i = keys.Count - 1; i >= 10; i--)
					keys.RemoveAt(i);		
				
				GeneralSettings.keysToNotRepeatLevelTwo = new List<string>();
			}
			else if(GeneralSettings.keysToRepeatLevelTwo.Count == 0)
			{
				for(int i = keys.Count - 1; i >= 12; i--)
					keys.RemoveAt(i);		
				
				GeneralSettings.keysToNotRepeatLevelTwo = new List<string>();
			}
		}
		
		// Repeated names are added back, then every dictionary entry not in keys is removed, so
		// the dictionary holds exactly the names for this round; keys is rebuilt from it so both
		// hold the same set.
		if(GeneralSettings.currentLevel == 1)
		{
			foreach(string keyToRepeat in GeneralSettings.keysToRepeatLevelTwo)
				keys.Add(keyToRepeat);

			List<string> keysToRemove = gameController.hiddenObjectsDictionary.Keys.Except(keys).ToList();

			foreach(string key in keysToRemove)
				gameController.hiddenObjectsDictionary.Remove(key);

			keys = gameController.hiddenObjectsDictionary.Keys.ToList();	
		}
			
		// Only four names are shown at once; ChangeObjectInList is what changes the list when one
		// is found.
		gameController.items.item1text.text = gameController.hiddenObjectsDictionary[keys[0]];
		gameController.items.item2text.text = gameController.hiddenObjectsDictionary[keys[1]];
		gameController.items.item3text.text = gameController.hiddenObjectsDictionary[keys[2]];
		gameController.items.item4text.text = gameController.hiddenObjectsDictionary[keys[3]];

		// EnableCollider is called once for each of the four shown names.
		for(int i = 0;i < 4; i++)
			gameController.EnableCollider();

		// The first two names become the repeats for the next game and the rest are recorded as
		// used.
		if(GeneralSettings.currentLevel == 1)
		{
			//Adding to dictionary to next game
			List<string> repeatKeys = new List<string>();
			repeatKeys.Add(keys[0]);
			repeatKeys.Add(keys[1]);
			GeneralSettings.keysToRepeatLevelTwo = repeatKeys;

			// tempKeys points to the same list as keys, so these removals also remove the two
			// repeat names from keys.
			List<string> tempKeys = keys;		
			
			foreach(string item in GeneralSettings.keysToRepeatLevelTwo)
				tempKeys.Remove(item);

			foreach(string item in tempKeys)
				GeneralSettings.keysToNotRepeatLevelTwo.Add(item);
		}
	}

	void Update () 
	{
		// Once SetWinParameters sets startGame to false, input and win checks stop, so the win
		// path runs only once.
		if(Variables.startGame)
		{
			FindHiddenObjects();
			Win();	
		}
	}

	void Win()
	{
		// In level 1 the goal is a found count per game number: 4, 6, 8, 10, 12 and 12 for games 1
		// to 6. In other levels, only game 1 is checked, and it ends when the controller's TimeInt
		// reaches 0.
		if(GeneralSettings.currentLevel == 1)
		{
			if(GeneralSettings.gameNumberInLevel[1] == 1)
			{
				if(gameController.numberOfHiddenObjects == 4)
					SetWinParameters();
			}
			else if(GeneralSettings.gameNumberInLevel[1] == 2)
			{
				if(gameController.numberOfHiddenObjects == 6) 
					SetWinParameters();
			}
			else if(GeneralSettings.gameNumberInLevel[1] == 3)
			{
				if(gameController.numberOfHiddenObjects == 8) 
					SetWinParameters();
			}	
			else if(GeneralSettings.gameNumberInLevel[1] == 4)
			{
				if(gameController.numberOfHiddenObjects == 10) 
					SetWinParameters();
			}
			else if(GeneralSettings.gameNumberInLevel[1] == 5)
			{
				if(gameController.numberOfHiddenObjects == 12) 
					SetWinParameters();
			}	
			else if(GeneralSettings.gameNumberInLevel[1] == 6)
			{
				if(gameController.numberOfHiddenObjects == 12) 
					SetWinParameters();
			}			
		}
		else
		{
			if(GeneralSettings.gameNumberInLevel[2] == 1)
			{
				if(gameController.TimeInt == 0)
				{
				   print("time int < 0"); 
				   SetWinParameters();
				}
			}
		}
		
	}

	void SetWinParameters()
	{
		Variables.startGame = false;

		if(GeneralSettings.currentLevel == 1)
		{
			// The game number stops at 6, so later wins replay game 6 with its size of 12.
			if(GeneralSettings.gameNumberInLevel[1] < 6)
				GeneralSettings.gameNumberInLevel[1]++;

			// Level 1 points are added to points[1] and saved with the game number, so a later
			// launch can resume from here.
			GeneralSettings.points[1] = GeneralSettings.points[1] + gameController.pointsSum;
			
			PlayerPrefs.SetInt("levelTwoGameNumber", GeneralSettings.gameNumberInLevel[1]);
			PlayerPrefs.SetInt("pointsInLevelTwo", GeneralSettings.points[1]);
		}
		else
		{
			// Outside level 1, points go to points[2] under a separate saved key.
			GeneralSettings.points[2] = GeneralSettings.points[2] + gameController.pointsSum;
			GeneralSettings.gameNumberInLevel[2] =  GeneralSettings.gameNumberInLevel[2];

			PlayerPrefs.SetInt("pointsInLevelTwoTA", GeneralSettings.points[2]);
		}
		
		// Coins are added on every win in either branch and saved with PlayerPrefs.Save.
		GeneralSettings.coins = GeneralSettings.coins + GeneralSettings.coinsAddedOnEndOfLevel;

		PlayerPrefs.SetInt("coins", GeneralSettings.coins);
		PlayerPrefs.Save();
		
		StartCoroutine(CallFinishLevelHolder());
	}
	
	IEnumerator CallFinishLevelHolder()
	{
		// The 1.1 second pause runs before the combo is reset and the high score menu opens.
		yield return new WaitForSeconds(1.1f);
		
		gameController.ResetCombo();
		gameController.menuManager.ShowMenu(gameController.menus.highScoreMenu);
		gameController.scripts.highScoreScript.FinishHolderInHighScoreMenu();
		
		AnimatorStateInfo currentState;
		
		// Checks once per frame until layer 0 of the high score menu's animator reaches
		// normalizedTime 1, meaning one full pass of its current state, and only then deactivates
		// this game object.
		do
		{
			yield return null;
			currentState = gameController.menus.highScoreMenu.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0);
		}while(currentState.normalizedTime < 1);
		
		gameObject.SetActive(false);
	}

	void FindHiddenObjects()
	{
		// A pick counts only when a single touch ends or is canceled and the player is neither
		// panning nor zooming the image, so drags and pinches do not count as taps.
		if(Input.touchCount == 1) 
		{
			if (Input.GetTouch(0).phase == TouchPhase.Canceled || Input.GetTouch(0).phase == TouchPhase.Ended)
			{
				if(!Variables.isMovingZoomedImage && !Variables.isZooming)
				{
					// The raycast returns the name of the object hit; "Background" counts as a
					// miss.
					string result = gameController.RaycastFunct2D(Input.mousePosition);
			
					if(result.Equals("Background")) 
						gameController.WrongAnswer();
					else if(result.Equals("Buttons") || result.Equals("BuyCoins")) 
							return;
					else
					{
						for(int i = 0; i < hiddenObjectsInThisGame.Length; i++)
						{
							// The hit name is matched against GameObject names, while the
							// dictionary uses hiddenObjectName, so both names need to be set for
							// an object to work.
							if(hiddenObjectsInThisGame[i].name.Equals(result))
							{
								hiddenObjectsInThisGame[i].GetComponentInChildren<Animation>().Play();
								SetBingo(result, hiddenObjectsInThisGame[i]);
								// Turning off the collider keeps the same object from being
								// counted twice.
								hiddenObjectsInThisGame[i].GetComponent<Collider2D>().enabled = false;
								gameController.numberOfHiddenObjects++;
								gameController.AddScore(pointsPerObject);

								// The found object's name and word go to ChangeObjectInList.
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
		
		// Runs every frame of the round, whether or not there was a touch.
		gameController.ComboByTime(); 
	}

	void SetBingo(string result, GameObject hiddenObject)
	{
		// If the bingo animator is already in the bingo state, it is restarted at time 0 so a
		// quick second find replays the effect from the start.
		stateInfo = gameController.bingos.bingoAnimator.GetCurrentAnimatorStateInfo(0);

		if(stateInfo.nameHash == gameController.bingos.bingoStateHash)
			gameController.bingos.bingoAnimator.Play(gameController.bingos.bingoStateHash, -1, 0f);
		
		gameController.bingos.bingoAnimator.Play(gameController.bingos.bingoStateHash);

		// The effect is placed at the child "AnimationHolder/Pivot" when it exists, otherwise at
		// the object's own position.
		pivot = hiddenObject.transform.Find("AnimationHolder/Pivot");
		gameController.bingos.bingo.transform.position = pivot != null? pivot.position : hiddenObject.transform.position;
			
		// The label shows the first combo flag set, checked from 2x up to 6x; if none is set it
		// shows "X1".
		if(gameController.combos.combo2x == true)
			gameController.bingos.bingoMultiplierText.text = "X2";
		
		else if(gameController.combos.combo3x == true)
			gameController.bingos.bingoMultiplierText.text = "X3";
		
		else if(gameController.combos.combo4x == true)
			gameController.bingos.bingoMultiplierText.text = "X4";
		
		else if(gameController.combos.combo5x == true)
			gameController.bingos.bingoMultiplierText.text = "X5";
		
		else if(gameController.combos.combo6x == true)
			gameController.bingos.bingoMultiplierText.text = "X6";
		
		else
			gameController.bingos.bingoMultiplierText.text = "X1";	
	}
}
