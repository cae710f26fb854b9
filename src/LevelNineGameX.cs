using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.UI;
using UnityEngine.SocialPlatforms;
using System;

/// <summary>
/// Drives one game of this level: assigns translated names, picks which hidden objects are asked
/// for, detects taps, and saves points and coins when the win condition is met.
/// </summary>
public class LevelNineGameX : MonoBehaviour
{
    public GameControllerLevelNine gameController;
    // hidden objects in each game (should be enabled on enspector)
    public GameObject[] hiddenObjectsInThisGame;

    //the next two variables will make a random order for shaffling the hidden object keys when they are in the dictionary 
    //in the list of objects that should be hidden in this game
    List<string> keys;
    private string key;
    private string value;
    private int pointsPerObject;
    private AnimatorStateInfo stateInfo;
    private Transform pivot;

    // Use this for initialization
    void Start ()
    {
        // key and value hold the last found object's name and translated word, passed on to
        // ChangeObjectInList.
        key = value = string.Empty;
        // Every found object scores the same base amount before gameController applies combos.
        pointsPerObject = 10000;                                                                // no need to make point multiplier dependent on number of objects hidden in this game
        // Indices 0 to 40 are fixed, so the inspector array must hold at least 41 objects in this
        // exact order, or names get swapped or an IndexOutOfRangeException is thrown.
        hiddenObjectsInThisGame[0].GetComponent<HiddenObject>().translatedWord = LanguageManager.globe;
        hiddenObjectsInThisGame[1].GetComponent<HiddenObject>().translatedWord = LanguageManager.clock;
        hiddenObjectsInThisGame[2].GetComponent<HiddenObject>().translatedWord = LanguageManager.OldPhoto;
        hiddenObjectsInThisGame[3].GetComponent<HiddenObject>().translatedWord = LanguageManager.ship;
        hiddenObjectsInThisGame[4].GetComponent<HiddenObject>().translatedWord = LanguageManager.snail;
        hiddenObjectsInThisGame[5].GetComponent<HiddenObject>().translatedWord = LanguageManager.key;
        hiddenObjectsInThisGame[6].GetComponent<HiddenObject>().translatedWord = LanguageManager.djembe;
        hiddenObjectsInThisGame[7].GetComponent<HiddenObject>().translatedWord = LanguageManager.typewritter;
        hiddenObjectsInThisGame[8].GetComponent<HiddenObject>().translatedWord = LanguageManager.TeslaBall;
        hiddenObjectsInThisGame[9].GetComponent<HiddenObject>().translatedWord = LanguageManager.cat;
        hiddenObjectsInThisGame[10].GetComponent<HiddenObject>().translatedWord = LanguageManager.Tassel;
        hiddenObjectsInThisGame[11].GetComponent<HiddenObject>().translatedWord = LanguageManager.giraffe;
        hiddenObjectsInThisGame[12].GetComponent<HiddenObject>().translatedWord = LanguageManager.star;
        hiddenObjectsInThisGame[13].GetComponent<HiddenObject>().translatedWord = LanguageManager.scissors;
        hiddenObjectsInThisGame[14].GetComponent<HiddenObject>().translatedWord = LanguageManager.lizard;
        hiddenObjectsInThisGame[15].GetComponent<HiddenObject>().translatedWord = LanguageManager.Clew;
        hiddenObjectsInThisGame[16].GetComponent<HiddenObject>().translatedWord = LanguageManager.tricycle;
        hiddenObjectsInThisGame[17].GetComponent<HiddenObject>().translatedWord = LanguageManager.baseballGlove;
        hiddenObjectsInThisGame[18].GetComponent<HiddenObject>().translatedWord = LanguageManager.scorpion;
        hiddenObjectsInThisGame[19].GetComponent<HiddenObject>().translatedWord = LanguageManager.axe;
        hiddenObjectsInThisGame[20].GetComponent<HiddenObject>().translatedWord = LanguageManager.mask;
        hiddenObjectsInThisGame[21].GetComponent<HiddenObject>().translatedWord = LanguageManager.spider;
        hiddenObjectsInThisGame[22].GetComponent<HiddenObject>().translatedWord = LanguageManager.padlock;
        hiddenObjectsInThisGame[23].GetComponent<HiddenObject>().translatedWord = LanguageManager.gramophone;
        hiddenObjectsInThisGame[24].GetComponent<HiddenObject>().translatedWord = LanguageManager.cocktail;
        hiddenObjectsInThisGame[25].GetComponent<HiddenObject>().translatedWord = LanguageManager.eye;
        hiddenObjectsInThisGame[26].GetComponent<HiddenObject>().translatedWord = LanguageManager.suitcase;
        hiddenObjectsInThisGame[27].GetComponent<HiddenObject>().translatedWord = LanguageManager.sunglasses;
        hiddenObjectsInThisGame[28].GetComponent<HiddenObject>().translatedWord = LanguageManager.cameraHO;
        hiddenObjectsInThisGame[29].GetComponent<HiddenObject>().translatedWord = LanguageManager.lollipop;
        hiddenObjectsInThisGame[30].GetComponent<HiddenObject>().translatedWord = LanguageManager.headphones;
        hiddenObjectsInThisGame[31].GetComponent<HiddenObject>().translatedWord = LanguageManager.mushroom;
        hiddenObjectsInThisGame[32].GetComponent<HiddenObject>().translatedWord = LanguageManager.discoball;
        hiddenObjectsInThisGame[33].GetComponent<HiddenObject>().translatedWord = LanguageManager.skateboard;
        hiddenObjectsInThisGame[34].GetComponent<HiddenObject>().translatedWord = LanguageManager.WitchHat;
        hiddenObjectsInThisGame[35].GetComponent<HiddenObject>().translatedWord = LanguageManager.cake;
        hiddenObjectsInThisGame[36].GetComponent<HiddenObject>().translatedWord = LanguageManager.present;
        hiddenObjectsInThisGame[37].GetComponent<HiddenObject>().translatedWord = LanguageManager.pegasus;
        hiddenObjectsInThisGame[38].GetComponent<HiddenObject>().translatedWord = LanguageManager.trumpet;
        hiddenObjectsInThisGame[39].GetComponent<HiddenObject>().translatedWord = LanguageManager.phone;
        hiddenObjectsInThisGame[40].GetComponent<HiddenObject>().translatedWord = LanguageManager.lantern;
        // lock all hiddenobject colliders for the beginning (incase the game is already populated with 
        // sprites in the editor) they will be enabled when the begining count ends (3, 2, 1..)
        StartCoroutine(StartGame(gameController.startGameTime));
    }
    /// <summary>
    /// Runs after the countdown delay. It builds the shuffled name-to-word dictionary, trims it to
    /// this round's size, and records which keys carry over to the next round.
    /// </summary>
    IEnumerator StartGame(float startGameTime)
    {
        yield return new WaitForSeconds(startGameTime);                                         // get the delay time from game controller for starting the game
        Variables.startGame = true;
        // disable colliders on all hopefully hidden objects
        for (int i = 0; i < hiddenObjectsInThisGame.Length; i++)
            hiddenObjectsInThisGame[i].GetComponent<Collider2D>().enabled = false;
        // -------------------------------------------start game dictionary stuff -----------------------------
        gameController.hiddenObjectsDictionary = new Dictionary<string, string>(hiddenObjectsInThisGame.Length);
        // Dictionary.Add throws on a duplicate key, so every hiddenObjectName in the array must be
        // unique.
        for (int i = 0; i < hiddenObjectsInThisGame.Length; i++)
        {
            // Thai words are reshaped once here before they reach the dictionary, so later reads
            // of translatedWord already hold the adjusted text.
            if (PlayerPrefs.GetString("choosenLanguage") == "_th")
                hiddenObjectsInThisGame[i].GetComponent<HiddenObject>().translatedWord = ThaiFontAdjuster.Adjust(hiddenObjectsInThisGame[i].GetComponent<HiddenObject>().translatedWord);
            // fil the dictionary
            gameController.hiddenObjectsDictionary.Add(hiddenObjectsInThisGame[i].GetComponent<HiddenObject>().hiddenObjectName, hiddenObjectsInThisGame[i].GetComponent<HiddenObject>().translatedWord);
        }
        // The shuffle sets the order of keys, so the items kept after trimming are a random
        // subset.
        gameController.hiddenObjectsDictionary = Randomness.ShuffleStringsDictionary(gameController.hiddenObjectsDictionary);
        keys = new List<string>(gameController.hiddenObjectsDictionary.Keys);
        
        // remove all keys that is allready used by other games
        if (GeneralSettings.world2CurrentLevel == 6)
        {
            // Keys shown in earlier rounds are taken out first, so the trimming below picks only
            // unseen objects plus the carried-over pair added later.
            if (GeneralSettings.keysToNotRepeatLevelNine.Count != 0)
                foreach (string key in GeneralSettings.keysToNotRepeatLevelNine)
                    keys.Remove(key);
            if (GeneralSettings.keysToRepeatLevelNine.Count != 0)
                foreach (string key in GeneralSettings.keysToRepeatLevelNine)
                    keys.Remove(key);
        }
        // remove key/value pairs depending of narrator game number
        if (GeneralSettings.world2GameNumberInLevel[6] == 1)
        {
            // remove X last elements of list depending of game
            for (int i = keys.Count - 1; i >= 4; i--)
                keys.RemoveAt(i);
        }
        else if (GeneralSettings.world2GameNumberInLevel[6] == 2)
        {
            // Each round's size is the fresh count plus 2 repeats when repeats exist. Round 2 with
            // 2 repeats keeps 4 fresh (6 in all); with none it keeps 6. Win() checks these same
            // totals, so both must change together.
            if(GeneralSettings.keysToRepeatLevelNine.Count == 2)
            {
                // remove X last elements of list depending of game
                for (int i = keys.Count - 1; i >= 4; i--)
                    keys.RemoveAt(i);
            }
            else if (GeneralSettings.keysToRepeatLevelNine.Count == 0)
            {
                // remove X last elements of list depending of game
                for (int i = keys.Count - 1; i >= 6; i--)
                    keys.RemoveAt(i);
            }
        }
        else if (GeneralSettings.world2GameNumberInLevel[6] == 3)
        {
            if (GeneralSettings.keysToRepeatLevelNine.Count == 2)
            {
                // remove X last elements of list depending of game
                for (int i = keys.Count - 1; i >= 6; i--)
                    keys.RemoveAt(i);
            }
            else if (GeneralSettings.keysToRepeatLevelNine.Count == 0)
            {
                // remove X last elements of list depending of game
                for (int i = keys.Count - 1; i >= 8; i--)
                    keys.RemoveAt(i);
            }
        }
        else if (GeneralSettings.world2GameNumberInLevel[6] == 4)
        {
            if (GeneralSettings.keysToRepeatLevelNine.Count == 2)
            {
                // remove X last elements of list depending of game
                for (int i = keys.Count - 1; i >= 8; i--)
                    keys.RemoveAt(i);
            }
            else if (GeneralSettings.keysToRepeatLevelNine.Count == 0)
            {
                // remove X last elements of list depending of game
                for (int i = keys.Count - 1; i >= 10; i--)
                    keys.RemoveAt(i);
            }
        }
        else if (GeneralSettings.world2GameNumberInLevel[6] == 5)
        {
            if (GeneralSettings.keysToRepeatLevelNine.Count == 2)
            {
                // remove X last elements of list depending of game
                for (int i = keys.Count - 1; i >= 10; i--)
                    keys.RemoveAt(i);
                // The not-repeat list is cleared from round 5 on, so the next round draws again
                // from the whole pool except the repeats.
                GeneralSettings.keysToNotRepeatLevelNine = new List<string>(); // set do not repeat to repeat (fo rthe next game)
            }
            else if (GeneralSettings.keysToRepeatLevelNine.Count == 0)
            {
                // remove X last elements of list depending of game
                for (int i = keys.Count - 1; i >= 12; i--)
                    keys.RemoveAt(i);
                GeneralSettings.keysToNotRepeatLevelNine = new List<string>(); // the same (number of things to repeat)
            }
        }
        else if (GeneralSettings.world2GameNumberInLevel[6] == 6)
        {
            // Round 6 keeps the same size as round 5 (12 objects) because the round counter stops
            // at 6 in SetWinParameters.
            if (GeneralSettings.keysToRepeatLevelNine.Count == 2)
            {
                // remove X last elements of list depending of game
                for (int i = keys.Count - 1; i >= 10; i--)
                    keys.RemoveAt(i);
                GeneralSettings.keysToNotRepeatLevelNine = new List<string>(); // the same (number of things to repeat)
            }
            else if (GeneralSettings.keysToRepeatLevelNine.Count == 0)
            {
                // remove X last elements of list depending of game
                for (int i = keys.Count - 1; i >= 12; i--)
                    keys.RemoveAt(i);
                GeneralSettings.keysToNotRepeatLevelNine = new List<string>(); // the same (number of things to repeat)
            }
        }
        // add keys that should repeat and remove previously not used keys
        if (GeneralSettings.world2CurrentLevel == 6)
        {
            // adding this game should repeat from previous game(s)
            foreach (string keyToRepeat in GeneralSettings.keysToRepeatLevelNine)
                keys.Add(keyToRepeat);
            // removing previously not used keys
            var keysToRemove = gameController.hiddenObjectsDictionary.Keys.Except(keys).ToList();
            // Anything not chosen for this round is dropped, so ChangeObjectInList can offer only
            // this round's objects.
            foreach (var key in keysToRemove)
                gameController.hiddenObjectsDictionary.Remove(key);
            // init keys to just contain current keys (because of new shuffle at the end of countdown)
            keys = gameController.hiddenObjectsDictionary.Keys.ToList();
        }
        // show pics when game starts
        gameController.items.item1text.text = gameController.hiddenObjectsDictionary[keys[0]];
        // At least four keys must remain here, or keys[1..3] throws. That holds only while the
        // pool minus excluded keys covers the round size.
        gameController.items.item2text.text = gameController.hiddenObjectsDictionary[keys[1]];
        gameController.items.item3text.text = gameController.hiddenObjectsDictionary[keys[2]];
        gameController.items.item4text.text = gameController.hiddenObjectsDictionary[keys[3]];
        // Four colliders are enabled, one for each item shown in the list.
        for (int i = 0; i < 4; i++)
        {
            gameController.EnableCollider();
        }
        //if we are in first world always set 2 objects to repeat
        if (GeneralSettings.world2CurrentLevel == 6)
        {
            // save the first two that should repeat
            List<string> repeatKeys = new List<string>();
            // The first two shown items become the next round's carried-over pair.
            repeatKeys.Add(keys[0]);
            repeatKeys.Add(keys[1]);
            GeneralSettings.keysToRepeatLevelNine = repeatKeys;
            //save the other two in keysToNoyRepeat for the next game
            // first remove keys that would repeat from all keys
            List<string> tempKeys = keys;
            foreach (string key in GeneralSettings.keysToRepeatLevelNine)
                tempKeys.Remove(key);
            // then save keys to not repeat (the reast object on screen)
            foreach (string key in tempKeys)
            {
                // Appended, not replaced, so the not-repeat list grows each round until rounds 5
                // and 6 clear it.
                GeneralSettings.keysToNotRepeatLevelNine.Add(key);
            }
        }
    }
    void Update()
    {
        // Both tap handling and the win check stay idle until the countdown ends and again after a
        // win, because SetWinParameters clears this flag.
        if (Variables.startGame)
        {
            FindHiddenObjects();
            Win();
        }
    }
    void Win()
    {
        if (GeneralSettings.world2CurrentLevel == 6)
        {
            if (GeneralSettings.world2GameNumberInLevel[6] == 1)
            {
                // Targets match the round sizes set in StartGame: 4, 6, 8, 10, 12, 12.
                if (gameController.numberOfHiddenObjects == 4)
                    SetWinParameters();
            }
            else if (GeneralSettings.world2GameNumberInLevel[6] == 2)
            {
                if (gameController.numberOfHiddenObjects == 6)
                    SetWinParameters();
            }
            else if (GeneralSettings.world2GameNumberInLevel[6] == 3)
            {
                if (gameController.numberOfHiddenObjects == 8)
                    SetWinParameters();
            }
            else if (GeneralSettings.world2GameNumberInLevel[6] == 4)
            {
                if (gameController.numberOfHiddenObjects == 10)
                    SetWinParameters();
            }
            else if (GeneralSettings.world2GameNumberInLevel[6] == 5)
            {
                if (gameController.numberOfHiddenObjects == 12)
                    SetWinParameters();
            }
            else if (GeneralSettings.world2GameNumberInLevel[6] == 6)
            {
                if (gameController.numberOfHiddenObjects == 12)
                    SetWinParameters();
            }
        } else
        {
            if (GeneralSettings.world2GameNumberInLevel[7] == 1)
            {
                // In the other mode the game ends when the timer reaches zero instead of at a
                // found count.
                if (gameController.TimeInt == 0)
                {
                    print("time int < 0");
                    SetWinParameters();
                }
            }
        }
    }
    private void SetWinParameters()
    {
        // Cleared first so Update stops calling Win, which keeps points and coins from being added
        // again on later frames.
        Variables.startGame = false;
        if (GeneralSettings.world2CurrentLevel == 6)
        {
            // The counter is capped at 6, so round 6 repeats on every later play.
            if(GeneralSettings.world2GameNumberInLevel[6] < 6)
                    GeneralSettings.world2GameNumberInLevel[6]++;                               // increase play count for this level (NARRATOR)
            GeneralSettings.world2Points[6] += gameController.pointsSum;                        // add points gained during game to the points in this level
            PlayerPrefs.SetInt("levelNineGameNumber", GeneralSettings.world2GameNumberInLevel[6]);  // save play count for the narrator
            PlayerPrefs.SetInt("pointsInLevelNine", GeneralSettings.world2Points[6]);              // save points in current level
        } else
        {
            GeneralSettings.world2Points[7] += gameController.pointsSum;                        // add points gained during game to the points in this level
            GeneralSettings.world2GameNumberInLevel[7] = GeneralSettings.world2GameNumberInLevel[7];
            PlayerPrefs.SetInt("pointsInLevelNineTA", GeneralSettings.world2Points[7]);              // save points in current level
        }
        // Coins are granted on every win in both modes and written to storage at once.
        GeneralSettings.coins += GeneralSettings.coinsAddedOnEndOfLevel;
        PlayerPrefs.SetInt("coins", GeneralSettings.coins);
        PlayerPrefs.Save();                                                                     // save everything in playerprefs
        StartCoroutine(CallFinishLevelHolder());
    }
    IEnumerator CallFinishLevelHolder()
    {
        // The delay lets the bingo animation play before the high-score menu replaces the screen.
        yield return new WaitForSeconds(1.1f);                                                  
        gameController.ResetCombo();                                                            // reset values of combos reward to 0 when game ends
        gameController.menuManager.ShowMenu(gameController.menus.highScoreMenu);                // set high score menu
        gameController.scripts.highScoreScript.FinishHolderInHighScoreMenu();                   // call function that will write update points in highscore list
        AnimatorStateInfo info;
        do
        {
            yield return null;
            // Waits until layer 0 of the menu animator finishes one pass (normalizedTime 1) before
            // this game object is deactivated.
            info = gameController.menus.highScoreMenu.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0);
        } while (info.normalizedTime < 1);
        this.gameObject.SetActive(false);
    }
    void FindHiddenObjects()
    {
        if (Input.touchCount == 1)
        {
            // A hit registers only when a single finger is lifted, so pinches and drags do not
            // count as taps.
            if (Input.GetTouch(0).phase == TouchPhase.Ended || Input.GetTouch(0).phase == TouchPhase.Canceled)
                if (!Variables.isMovingZoomedImage && !Variables.isZooming)
                {
                    // The position is read from Input.mousePosition, not the touch.
                    var result = gameController.RaycastFunct2D(Input.mousePosition);            // result = name of collider hit after raycast
                    if (result.Equals("Background"))
                    {
                        gameController.WrongAnswer();
                    }
                    else if (result.Equals("Buttons") || result.Equals("BuyCoins"))
                    {
                        // UI buttons return early, so a tap on them is counted neither as right
                        // nor as wrong.
                        return;                                                                 // break if buy coins is hit (prevent form logic below)
                    }
                    else
                        for (int i = 0; i < hiddenObjectsInThisGame.Length; i++)
                        {
                            // if correct answer (object is tapped)
                            if (hiddenObjectsInThisGame[i].name.Equals(result))
                            {
                                // The found object's collider is disabled below, so it cannot be
                                // scored twice.
                                hiddenObjectsInThisGame[i].GetComponentInChildren<Animation>().Play(); // play item animation
                                SetBingo(result, hiddenObjectsInThisGame[i]);
                                // disable correct collider pressed
                                hiddenObjectsInThisGame[i].GetComponent<Collider2D>().enabled = false;
                                gameController.numberOfHiddenObjects++;
                                gameController.AddScore(pointsPerObject);   
                                key = hiddenObjectsInThisGame[i].GetComponent<HiddenObject>().hiddenObjectName;
                                value = hiddenObjectsInThisGame[i].GetComponent<HiddenObject>().translatedWord;
                                gameController.ChangeObjectInList(key, value);                  // change object in list of objects
                                gameController.FillCombo();                                     // fill combo
                                gameController.ResetWrongAnswers();                             // reset number of wrong answers acquired during game
                                gameController.DisableHint();                                   // stop hint when correct answer is done
                            }
                        }
                }

        }
        // This runs every frame, even without a touch, so time-based combo changes keep going.
        gameController.ComboByTime();                                                           // increase combo value bassed on some time intervals
    }
    void SetBingo(string result, GameObject hiddenObject)
    {
        stateInfo = gameController.bingos.bingoAnimator.GetCurrentAnimatorStateInfo(0);
        // If the bingo state is already playing, it restarts from time 0 so each quick find shows
        // a fresh bingo.
        if (stateInfo.nameHash == gameController.bingos.bingoStateHash)
            // Can't jump again repeat animation from start instead
            gameController.bingos.bingoAnimator.Play(gameController.bingos.bingoStateHash, -1, 0f);
        gameController.bingos.bingoAnimator.Play(gameController.bingos.bingoStateHash);         // play bingo animation
        pivot = hiddenObject.transform.Find("AnimationHolder/Pivot");
        // The bingo is placed at the object's Pivot child when one exists, otherwise at the object
        // itself.
        gameController.bingos.bingo.transform.position = (pivot != null) ? pivot.position : hiddenObject.transform.position;
        // Only the first true flag is shown, so when several flags are set the lower multiplier
        // wins.
        if (gameController.combos.combo2x)                                                      // if 2x combo, show 2x on bingo
            gameController.bingos.bingoMultiplierText.text = "X2";
        else if (gameController.combos.combo3x)                                                 // if 3x combo, show 3x on bingo
            gameController.bingos.bingoMultiplierText.text = "X3";
        else if (gameController.combos.combo4x)                                                 // if 4x combo, show 4x on bingo
            gameController.bingos.bingoMultiplierText.text = "X4";
        else if (gameController.combos.combo5x)                                                 // if 5x combo, show 5x on bingo
            gameController.bingos.bingoMultiplierText.text = "X5";
        else if (gameController.combos.combo6x)                                                 // if 6x combo, show 6x on bingo
            gameController.bingos.bingoMultiplierText.text = "X6";
        else
            gameController.bingos.bingoMultiplierText.text = "X1";                              // no combo then show 1x
    }
}
