/*
 * Runs one round of a hidden-object game. On Start it writes a localized word into each of the 40
 * objects in the scene array, then after a delay builds a name-to-word dictionary in the game
 * controller, trims it to a round-dependent size and shows the first four words. While
 * Variables.startGame is set, each frame handles a single-touch release through the controller's
 * raycast, scores found objects and checks the win count. In level 5, GeneralSettings carries keys
 * between rounds: two keys are kept to repeat next round, and the others are added to an exclusion
 * list.
 */
using UnityEngine.UI;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Timers;
using UnityEngine;

public class LevelFourGameX : MonoBehaviour {

    public GameControllerLevelFour gameController;
  
    public GameObject[] hiddenObjectsInThisGame;
    /// <summary>
    /// Keys of the controller's dictionary in the order used for display; the first four feed the
    /// item labels.
    /// </summary>
    List<string> keys;
    
    /// <summary>
    /// Name and word of the most recently found object, passed to ChangeObjectInList.
    /// </summary>
    string key, value;
    int pointsPerObject;
    /// <summary>
    /// Reused by SetBingo to read the bingo animator's current state.
    /// </summary>
    AnimatorStateInfo stateInfo;
    Transform pivot;


    // Use this for initialization
    void Start() {

        key = value = string.Empty;

        pointsPerObject = 10000;

        // Indices 0 to 39 are written, so the inspector array needs at least 40 elements, each
        // with a HiddenObject component, or this throws. The words set here may be rewritten for
        // Thai in StartGame.
        hiddenObjectsInThisGame[0].GetComponent<HiddenObject>().translatedWord = LanguageManager.rubiksCube;
        hiddenObjectsInThisGame[1].GetComponent<HiddenObject>().translatedWord = LanguageManager.cello;
        hiddenObjectsInThisGame[2].GetComponent<HiddenObject>().translatedWord = LanguageManager.suitcase;
        hiddenObjectsInThisGame[3].GetComponent<HiddenObject>().translatedWord = LanguageManager.trafficCone;
        hiddenObjectsInThisGame[4].GetComponent<HiddenObject>().translatedWord = LanguageManager.wings;
        hiddenObjectsInThisGame[5].GetComponent<HiddenObject>().translatedWord = LanguageManager.drum;
        hiddenObjectsInThisGame[6].GetComponent<HiddenObject>().translatedWord = LanguageManager.cupcake;
        hiddenObjectsInThisGame[7].GetComponent<HiddenObject>().translatedWord = LanguageManager.umbrella;
        hiddenObjectsInThisGame[8].GetComponent<HiddenObject>().translatedWord = LanguageManager.moustache;
        hiddenObjectsInThisGame[9].GetComponent<HiddenObject>().translatedWord = LanguageManager.record;
        hiddenObjectsInThisGame[10].GetComponent<HiddenObject>().translatedWord = LanguageManager.speaker;
        hiddenObjectsInThisGame[11].GetComponent<HiddenObject>().translatedWord = LanguageManager.compass;
        hiddenObjectsInThisGame[12].GetComponent<HiddenObject>().translatedWord = LanguageManager.axe;
        hiddenObjectsInThisGame[13].GetComponent<HiddenObject>().translatedWord = LanguageManager.roses;
        hiddenObjectsInThisGame[14].GetComponent<HiddenObject>().translatedWord = LanguageManager.domino;
        hiddenObjectsInThisGame[15].GetComponent<HiddenObject>().translatedWord = LanguageManager.corn;
        hiddenObjectsInThisGame[16].GetComponent<HiddenObject>().translatedWord = LanguageManager.Weight;
        hiddenObjectsInThisGame[17].GetComponent<HiddenObject>().translatedWord = LanguageManager.lollipop;
        hiddenObjectsInThisGame[18].GetComponent<HiddenObject>().translatedWord = LanguageManager.giraffe;
        hiddenObjectsInThisGame[19].GetComponent<HiddenObject>().translatedWord = LanguageManager.Avocados;
        hiddenObjectsInThisGame[20].GetComponent<HiddenObject>().translatedWord = LanguageManager.car;
        hiddenObjectsInThisGame[21].GetComponent<HiddenObject>().translatedWord = LanguageManager.anchor;
        hiddenObjectsInThisGame[22].GetComponent<HiddenObject>().translatedWord = LanguageManager.padlock;
        hiddenObjectsInThisGame[23].GetComponent<HiddenObject>().translatedWord = LanguageManager.bottle;
        hiddenObjectsInThisGame[24].GetComponent<HiddenObject>().translatedWord = LanguageManager.fireExtinguisher;
        hiddenObjectsInThisGame[25].GetComponent<HiddenObject>().translatedWord = LanguageManager.bell;
        hiddenObjectsInThisGame[26].GetComponent<HiddenObject>().translatedWord = LanguageManager.butterfly;
        hiddenObjectsInThisGame[27].GetComponent<HiddenObject>().translatedWord = LanguageManager.origami;
        hiddenObjectsInThisGame[28].GetComponent<HiddenObject>().translatedWord = LanguageManager.star;
        hiddenObjectsInThisGame[29].GetComponent<HiddenObject>().translatedWord = LanguageManager.clock;
        hiddenObjectsInThisGame[30].GetComponent<HiddenObject>().translatedWord = LanguageManager.horn;
        hiddenObjectsInThisGame[31].GetComponent<HiddenObject>().translatedWord = LanguageManager.mask;
        hiddenObjectsInThisGame[32].GetComponent<HiddenObject>().translatedWord = LanguageManager.dog;
        hiddenObjectsInThisGame[33].GetComponent<HiddenObject>().translatedWord = LanguageManager.sunflower;
        hiddenObjectsInThisGame[34].GetComponent<HiddenObject>().translatedWord = LanguageManager.owl;
        hiddenObjectsInThisGame[35].GetComponent<HiddenObject>().translatedWord = LanguageManager.pineapple;
        hiddenObjectsInThisGame[36].GetComponent<HiddenObject>().translatedWord = LanguageManager.globe;
        hiddenObjectsInThisGame[37].GetComponent<HiddenObject>().translatedWord = LanguageManager.Bellows;
        hiddenObjectsInThisGame[38].GetComponent<HiddenObject>().translatedWord = LanguageManager.hammer;
        hiddenObjectsInThisGame[39].GetComponent<HiddenObject>().translatedWord = LanguageManager.Figurine;

        // Setup waits for the controller's startGameTime before building the round.
        StartCoroutine(StartGame(gameController.startGameTime));
    }

    IEnumerator StartGame(float startGameTime)
    {
        yield return new WaitForSeconds(startGameTime);
        for (int i = 0; i < hiddenObjectsInThisGame.Length; i++)
        {
            // Every collider is switched off during setup; only the controller's EnableCollider
            // calls below turn colliders back on.
            hiddenObjectsInThisGame[i].GetComponent<Collider2D>().enabled = false;
        }

        gameController.hiddenObjectsDictionary = new Dictionary<string, string>(hiddenObjectsInThisGame.Length);

        for (int i = 0; i < hiddenObjectsInThisGame.Length; i++)
        {
            // Adjusts translatedWord in place, so the word later read for a found object is the
            // adjusted one. Because the dictionary is rebuilt in each StartGame, every round
            // adjusts once.
            if (PlayerPrefs.GetString("choosenLanguage") == "_th")
            {
                hiddenObjectsInThisGame[i].GetComponent<HiddenObject>().translatedWord = ThaiFontAdjuster.Adjust(hiddenObjectsInThisGame[i].GetComponent<HiddenObject>().translatedWord);
            }
            // Add throws if two objects share a hiddenObjectName.
            gameController.hiddenObjectsDictionary.Add(hiddenObjectsInThisGame[i].GetComponent<HiddenObject>().hiddenObjectName, hiddenObjectsInThisGame[i].GetComponent<HiddenObject>().translatedWord);
        }

        // The dictionary is replaced by whatever ShuffleStringsDictionary returns, and keys takes
        // that result's key order.
        gameController.hiddenObjectsDictionary = Randomness.ShuffleStringsDictionary(gameController.hiddenObjectsDictionary);
        keys = new List<string>(gameController.hiddenObjectsDictionary.Keys);

        // In level 5, keys used in earlier rounds, both excluded and repeating, are taken out of
        // the candidates. The repeating ones are appended again after trimming, so they don't
        // count toward the trimmed size.
        if (GeneralSettings.currentLevel == 5)
        {
            if (GeneralSettings.keysToNotRepeatLevelFour.Count != 0)
            {
                foreach (string notRepeatKey in GeneralSettings.keysToNotRepeatLevelFour)
                {
                    keys.Remove(notRepeatKey);
                }
            }
            if (GeneralSettings.keysToRepeatLevelFour.Count != 0)
            {
                foreach (string repeatKey in GeneralSettings.keysToRepeatLevelFour)
                {
                    keys.Remove(repeatKey);
                }
            }
        }

        // Trims the candidates by round number. Round 1 keeps 4. Rounds 2 to 6 keep 4, 6, 8, 10,
        // 10 when two repeat keys exist, or 6, 8, 10, 12, 12 when none exist. With the two repeats
        // added back, round 3 gives 6 + 2 = 8, which matches the counts Win waits for.
        if (GeneralSettings.gameNumberInLevel[5] == 1)
        {
            for (int i = keys.Count - 1; i >= 4; i--)
            {
                keys.RemoveAt(i);
            }
        }
        else if (GeneralSettings.gameNumberInLevel[5] == 2)
        {
            if (GeneralSettings.keysToRepeatLevelFour.Count == 2)
            {
                for (int i = keys.Count - 1; i >= 4; i--)
                {
                    keys.RemoveAt(i);
                }
            }
            else if (GeneralSettings.keysToRepeatLevelFour.Count == 0)
            {
                for (int i = keys.Count - 1; i >= 6; i--)
                {
                    keys.RemoveAt(i);
                }
            }
        }
        else if (GeneralSettings.gameNumberInLevel[5] == 3)
        {
            if (GeneralSettings.keysToRepeatLevelFour.Count == 2)
            {
                for (int i = keys.Count - 1; i >= 6; i--)
                {
                    keys.RemoveAt(i);
                }
            }
            else if (GeneralSettings.keysToRepeatLevelFour.Count == 0)
            {
                for (int i = keys.Count - 1; i >= 8; i--)
                {
                    keys.RemoveAt(i);
                }
            }
        }
        else if (GeneralSettings.gameNumberInLevel[5] == 4)
        {
            if (GeneralSettings.keysToRepeatLevelFour.Count == 2)
            {
                for (int i = keys.Count - 1; i >= 8; i--)
                {
                    keys.RemoveAt(i);
                }
            }
            else if (GeneralSettings.keysToRepeatLevelFour.Count == 0)
            {
                for (int i = keys.Count - 1; i >= 10; i--)
                {
                    keys.RemoveAt(i);
                }
            }
        }
        else if (GeneralSettings.gameNumberInLevel[5] == 5)
        {
            if (GeneralSettings.keysToRepeatLevelFour.Count == 2)
            {
                for (int i = keys.Count - 1; i >= 10; i--)
                {
                    keys.RemoveAt(i);
                }
                // In round 5 or 6 the exclusion list starts fresh, so only keys added at the end
                // of this method remain in it.
                GeneralSettings.keysToNotRepeatLevelFour = new List<string>();
            }
            else if (GeneralSettings.keysToRepeatLevelFour.Count == 0)
            {
                for (int i = keys.Count - 1; i >= 12; i--)
                {
                    keys.RemoveAt(i);
                }
                GeneralSettings.keysToNotRepeatLevelFour = new List<string>();
            }
        }
        else if (GeneralSettings.gameNumberInLevel[5] == 6)
        {
            if (GeneralSettings.keysToRepeatLevelFour.Count == 2)
            {
                for (int i = keys.Count - 1; i >= 10; i--)
                {
                    keys.RemoveAt(i);
                }
                GeneralSettings.keysToNotRepeatLevelFour = new List<string>();
            }
            else if (GeneralSettings.keysToRepeatLevelFour.Count == 0)
            {
                for (int i = keys.Count - 1; i >= 12; i--)
                {
                    keys.RemoveAt(i);
                }
                GeneralSettings.keysToNotRepeatLevelFour = new List<string>();
            }
        }

        // Repeat keys are appended, and every dictionary entry not in keys is removed. keys is
        // then rebuilt from the dictionary, so the repeats are not guaranteed to sit at the end.
        // Example: round 2 with repeats keeps 4 new keys plus 2 repeats, giving 6 entries.
        if (GeneralSettings.currentLevel == 5)
        {
            foreach (string keyToRepeat in GeneralSettings.keysToRepeatLevelFour)
            {
                keys.Add(keyToRepeat);
            }
            List<string> keysToRemove = gameController.hiddenObjectsDictionary.Keys.Except(keys).ToList();
            foreach (string keyToRemove in keysToRemove)
            {
                gameController.hiddenObjectsDictionary.Remove(keyToRemove);
            }
            keys = gameController.hiddenObjectsDictionary.Keys.ToList();
        }

        // At least four keys must remain here or indexing throws. Outside level 5 the dictionary
        // is not trimmed, so it keeps every object's entry.
        gameController.items.item1text.text = gameController.hiddenObjectsDictionary[keys[0]];
        gameController.items.item2text.text = gameController.hiddenObjectsDictionary[keys[1]];
        gameController.items.item3text.text = gameController.hiddenObjectsDictionary[keys[2]];
        gameController.items.item4text.text = gameController.hiddenObjectsDictionary[keys[3]];

        // EnableCollider is called four times, once per item label.
        for (int i = 0; i < 4; i++)
        {
            gameController.EnableCollider();
        }

        // The first two displayed keys become next round's repeats, and all other kept keys join
        // the exclusion list.
        if (GeneralSettings.currentLevel == 5)
        {
            List<string> repeatKeys = new List<string>();
            repeatKeys.Add(keys[0]);
            repeatKeys.Add(keys[1]);
            GeneralSettings.keysToRepeatLevelFour = repeatKeys;
            // tempKeys refers to the same list as keys, so the removals below also take the two
            // repeat keys out of keys.
            List<string> tempKeys = keys;
            foreach (string item in GeneralSettings.keysToRepeatLevelFour)
            {
                tempKeys.Remove(item);
            }
            foreach (string item in tempKeys)
            {
                // The exclusion list accumulates across rounds until round 5 or 6 replaces it.
                GeneralSettings.keysToNotRepeatLevelFour.Add(item);
            }
        }
    }

    void Update() {
        // Both finding and win checks stop once SetWinParameters clears this flag.
        if (Variables.startGame)
        {
            FindHiddenObjects();
            Win();
        }
    }



    /// <summary>
    /// The found-object counts match the trimmed sizes from StartGame: 4, 6, 8, 10, 12 and 12 for
    /// rounds 1 to 6. Outside level 5, the round ends when gameNumberInLevel[6] is 1 and the
    /// controller's TimeInt reaches 0.
    /// </summary>
    void Win()
    {
        if (GeneralSettings.currentLevel == 5)
        {
            if (GeneralSettings.gameNumberInLevel[5] == 1)
            {
                if (gameController.numberOfHiddenObjects == 4) SetWinParameters();
            }
            else if (GeneralSettings.gameNumberInLevel[5] == 2)
            {
                if (gameController.numberOfHiddenObjects == 6) SetWinParameters();
            }
            else if (GeneralSettings.gameNumberInLevel[5] == 3)
            {
                if (gameController.numberOfHiddenObjects == 8) SetWinParameters();
            }
            else if (GeneralSettings.gameNumberInLevel[5] == 4)
            {
                if (gameController.numberOfHiddenObjects == 10) SetWinParameters();
            }
            else if (GeneralSettings.gameNumberInLevel[5] == 5)
            {
                if (gameController.numberOfHiddenObjects == 12) SetWinParameters();
            }
            else if (GeneralSettings.gameNumberInLevel[5] == 6)
            {
                if (gameController.numberOfHiddenObjects == 12) SetWinParameters();
            }
        }
        else if (GeneralSettings.gameNumberInLevel[6] == 1 && gameController.TimeInt == 0)
        {
            print("time int < 0");
            SetWinParameters();
        }
    }

    void SetWinParameters()
    {
        // Clearing the flag first stops Update from calling Win again, so points and coins are
        // added once per round.
        Variables.startGame = false;
        if (GeneralSettings.currentLevel == 5)
        {
            // The round number stops at 6; further wins replay round 6 with its count of 12.
            if (GeneralSettings.gameNumberInLevel[5] < 6) GeneralSettings.gameNumberInLevel[5]++;
            // Level 5 totals go to points[5] and its own PlayerPrefs keys; any other level adds to
            // points[6] under a separate key.
            GeneralSettings.points[5] += gameController.pointsSum;
            PlayerPrefs.SetInt("levelFourGameNumber", GeneralSettings.gameNumberInLevel[5]);
            PlayerPrefs.SetInt("pointsInLevelFour", GeneralSettings.points[5]);
        }
        else
        {
            GeneralSettings.points[6] += gameController.pointsSum;
            PlayerPrefs.SetInt("pointsInLevelFourTA", GeneralSettings.points[6]);
        }
        // Coins are added on every win, whichever branch ran above.
        GeneralSettings.coins += GeneralSettings.coinsAddedOnEndOfLevel;
        PlayerPrefs.SetInt("coins", GeneralSettings.coins);
        PlayerPrefs.Save();
        StartCoroutine(CallFinishLevelHolder());
    }

    /// <summary>
    /// Waits 1.1 seconds, then resets the combo, opens the high-score menu and starts its finish
    /// holder.
    /// </summary>
    IEnumerator CallFinishLevelHolder()
    {

        yield return new WaitForSeconds(1.1f);
        gameController.ResetCombo();
        gameController.menuManager.ShowMenu(gameController.menus.highScoreMenu);
        gameController.scripts.highScoreScript.FinishHolderInHighScoreMenu();
        // This local hides the stateInfo field, so SetBingo's value is not touched here.
        AnimatorStateInfo stateInfo;
        // Polls once per frame until layer 0 of the menu animator reaches normalized time 1, which
        // is the end of the current state's first loop, before this object is deactivated.
        do
        {
            yield return null;
            stateInfo = gameController.menus.highScoreMenu.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0);
        } while (stateInfo.normalizedTime < 1.0f);
		gameObject.SetActive(false);
    }

    /// <summary>
    /// Acts only when exactly one touch is in its Ended or Canceled phase and no zoom or pan of the
    /// image is in progress. ComboByTime still runs every frame unless a button was hit.
    /// </summary>
    void FindHiddenObjects() {

        if (Input.touchCount == 1)
        {
            if (Input.GetTouch(0).phase == TouchPhase.Ended || Input.GetTouch(0).phase == TouchPhase.Canceled)
            {
                if (!Variables.isMovingZoomedImage && !Variables.isZooming)
                {
                    // The result is the hit object's name, or a tag-like name for non-object
                    // areas.
                    string result = gameController.RaycastFunct2D(Input.mousePosition);

                    if (result.Equals("Background"))
                    {
                        gameController.WrongAnswer();
                    }
                    else
                    {
                        if (result.Equals("Buttons") || result.Equals("BuyCoins"))
                        {
                            // Taps on "Buttons" or "BuyCoins" areas return before ComboByTime, so
                            // neither a wrong answer nor a combo update happens that frame.
                            return;
                        }

                        for (int i = 0; i < hiddenObjectsInThisGame.Length; i++)
                        {
                            // Matches on the GameObject's name, not on hiddenObjectName; the
                            // dictionary key comes from hiddenObjectName below.
                            if (hiddenObjectsInThisGame[i].name.Equals(result))
                            {
                                hiddenObjectsInThisGame[i].GetComponentInChildren<Animation>().Play();
                                SetBingo(result, hiddenObjectsInThisGame[i]);
                                // Switching the collider off keeps the same object from being
                                // scored again, since the raycast no longer hits it.
                                hiddenObjectsInThisGame[i].GetComponent<Collider2D>().enabled = false;
                                // This counter is what Win compares against the round's required
                                // count.
                                gameController.numberOfHiddenObjects++;
                                gameController.AddScore(pointsPerObject);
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

        gameController.ComboByTime();
    }

    /// <summary>
    /// Moves the bingo effect onto the found object and restarts its animation. The label shows the
    /// first active combo flag from 2x to 6x, or X1 if none is set.
    /// </summary>
    void SetBingo(string result, GameObject hiddenObject)
    {
        stateInfo = gameController.bingos.bingoAnimator.GetCurrentAnimatorStateInfo(0);

        // If the bingo state is already playing, it is restarted from time 0 on all layers so a
        // quick second find replays the animation.
        if (stateInfo.nameHash == gameController.bingos.bingoStateHash)
        {
            gameController.bingos.bingoAnimator.Play(gameController.bingos.bingoStateHash, -1, 0f);
        }

        gameController.bingos.bingoAnimator.Play(gameController.bingos.bingoStateHash);

        pivot = hiddenObject.transform.Find("AnimationHolder/Pivot");

        // Uses the AnimationHolder/Pivot child when present, and otherwise the object's own
        // position.
        gameController.bingos.bingo.transform.position = pivot != null ? pivot.position : hiddenObject.transform.position;

        if (gameController.combos.combo2x) gameController.bingos.bingoMultiplierText.text = "X2";
        else if (gameController.combos.combo3x) gameController.bingos.bingoMultiplierText.text = "X3";
        else if (gameController.combos.combo4x) gameController.bingos.bingoMultiplierText.text = "X4";
        else if (gameController.combos.combo5x) gameController.bingos.bingoMultiplierText.text = "X5";
        else if (gameController.combos.combo6x) gameController.bingos.bingoMultiplierText.text = "X6";
        else gameController.bingos.bingoMultiplierText.text = "X1";
    }
}
