/*
 * Runs one round of a hidden-object game in which tapping listed scene objects scores points.
 * Start gives each scene object a localized word, then waits before building a name-to-word
 * dictionary on the shared game controller and cutting the key list to this round's target count.
 * When world2CurrentLevel is 8, two shown keys are carried into the next round through
 * GeneralSettings.keysToRepeatLevelTen, and the rest go to keysToNotRepeatLevelTen so later rounds
 * skip them. While Variables.startGame is set, Update handles taps and checks for a win. A win
 * saves points and coins to PlayerPrefs, shows the high-score menu, and then deactivates this
 * object.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Random = UnityEngine.Random;

public class LevelTenGameX : MonoBehaviour
{
    /// <summary>
    /// Shared controller that holds the word dictionary, score, combo flags, UI texts and menus
    /// this script reads and writes.
    /// </summary>
    public GameControllerLevelTen gameController;
    /// <summary>
    /// Start assigns words by index, so the first 42 entries must exist and be ordered to match
    /// those words in the scene.
    /// </summary>
    public GameObject[] hiddenObjectsInThisGame;
    /// <summary>
    /// Keys chosen for this round; the first four fill the four on-screen slots.
    /// </summary>
    private List<string> keys;
    /// <summary>
    /// The name and word of the object most recently found, handed to the controller's
    /// ChangeObjectInList.
    /// </summary>
    private string key;
    private string value;
    /// <summary>
    /// Score added by AddScore for each object found, set in Start.
    /// </summary>
    private int pointsPerObject;
    /// <summary>
    /// Cached by SetBingo when it checks whether the bingo animation is already playing.
    /// </summary>
    private AnimatorStateInfo stateInfo;
    private Transform pivot;

    void Start()
    {
        // Both start empty until the first object is found.
        key = value = string.Empty;
        pointsPerObject = 10000;
        // Each index gets a fixed LanguageManager word, so reordering the array in the scene
        // changes which word an object carries.
        hiddenObjectsInThisGame[0].GetComponent<HiddenObject>().translatedWord = LanguageManager.shark;
        hiddenObjectsInThisGame[1].GetComponent<HiddenObject>().translatedWord = LanguageManager.beachBall;
        hiddenObjectsInThisGame[2].GetComponent<HiddenObject>().translatedWord = LanguageManager.handcuffs;
        hiddenObjectsInThisGame[3].GetComponent<HiddenObject>().translatedWord = LanguageManager.anchor;
        hiddenObjectsInThisGame[4].GetComponent<HiddenObject>().translatedWord = LanguageManager.drum;
        hiddenObjectsInThisGame[5].GetComponent<HiddenObject>().translatedWord = LanguageManager.eye;
        hiddenObjectsInThisGame[6].GetComponent<HiddenObject>().translatedWord = LanguageManager.leaf;
        hiddenObjectsInThisGame[7].GetComponent<HiddenObject>().translatedWord = LanguageManager.cocktail;
        hiddenObjectsInThisGame[8].GetComponent<HiddenObject>().translatedWord = LanguageManager.rubberDuck;
        hiddenObjectsInThisGame[9].GetComponent<HiddenObject>().translatedWord = LanguageManager.books;
        hiddenObjectsInThisGame[10].GetComponent<HiddenObject>().translatedWord = LanguageManager.hourglass;
        hiddenObjectsInThisGame[11].GetComponent<HiddenObject>().translatedWord = LanguageManager.ladder;
        hiddenObjectsInThisGame[12].GetComponent<HiddenObject>().translatedWord = LanguageManager.skateboard;
        hiddenObjectsInThisGame[13].GetComponent<HiddenObject>().translatedWord = LanguageManager.guitar;
        hiddenObjectsInThisGame[14].GetComponent<HiddenObject>().translatedWord = LanguageManager.owl;
        hiddenObjectsInThisGame[15].GetComponent<HiddenObject>().translatedWord = LanguageManager.telescope;
        hiddenObjectsInThisGame[16].GetComponent<HiddenObject>().translatedWord = LanguageManager.scroll;
        hiddenObjectsInThisGame[17].GetComponent<HiddenObject>().translatedWord = LanguageManager.dice;
        hiddenObjectsInThisGame[18].GetComponent<HiddenObject>().translatedWord = LanguageManager.swimfins;
        hiddenObjectsInThisGame[19].GetComponent<HiddenObject>().translatedWord = LanguageManager.boots;
        hiddenObjectsInThisGame[20].GetComponent<HiddenObject>().translatedWord = LanguageManager.birdHouse;
        hiddenObjectsInThisGame[21].GetComponent<HiddenObject>().translatedWord = LanguageManager.surfboard;
        hiddenObjectsInThisGame[22].GetComponent<HiddenObject>().translatedWord = LanguageManager.Pelican;
        hiddenObjectsInThisGame[23].GetComponent<HiddenObject>().translatedWord = LanguageManager.DivingHelmet;
        hiddenObjectsInThisGame[24].GetComponent<HiddenObject>().translatedWord = LanguageManager.globe;
        hiddenObjectsInThisGame[25].GetComponent<HiddenObject>().translatedWord = LanguageManager.penguin;
        hiddenObjectsInThisGame[26].GetComponent<HiddenObject>().translatedWord = LanguageManager.dartBoard;
        hiddenObjectsInThisGame[27].GetComponent<HiddenObject>().translatedWord = LanguageManager.crown;
        hiddenObjectsInThisGame[28].GetComponent<HiddenObject>().translatedWord = LanguageManager.Gold;
        hiddenObjectsInThisGame[29].GetComponent<HiddenObject>().translatedWord = LanguageManager.crab;
        hiddenObjectsInThisGame[30].GetComponent<HiddenObject>().translatedWord = LanguageManager.iceCream;
        hiddenObjectsInThisGame[31].GetComponent<HiddenObject>().translatedWord = LanguageManager.sunglasses;
        hiddenObjectsInThisGame[32].GetComponent<HiddenObject>().translatedWord = LanguageManager.WitchHat;
        hiddenObjectsInThisGame[33].GetComponent<HiddenObject>().translatedWord = LanguageManager.discoball;
        hiddenObjectsInThisGame[34].GetComponent<HiddenObject>().translatedWord = LanguageManager.sunflower;
        hiddenObjectsInThisGame[35].GetComponent<HiddenObject>().translatedWord = LanguageManager.shipsWheel;
        hiddenObjectsInThisGame[36].GetComponent<HiddenObject>().translatedWord = LanguageManager.cannon;
        hiddenObjectsInThisGame[37].GetComponent<HiddenObject>().translatedWord = LanguageManager.axe;
        hiddenObjectsInThisGame[38].GetComponent<HiddenObject>().translatedWord = LanguageManager.trumpet;
        hiddenObjectsInThisGame[39].GetComponent<HiddenObject>().translatedWord = LanguageManager.hotAirBalloon;
        hiddenObjectsInThisGame[40].GetComponent<HiddenObject>().translatedWord = LanguageManager.star;
        hiddenObjectsInThisGame[41].GetComponent<HiddenObject>().translatedWord = LanguageManager.handFan;

        // The delay before play starts comes from the controller, so this script and the
        // controller share one start time.
        StartCoroutine(StartGame(gameController.startGameTime));
    }

    private IEnumerator StartGame(float startGameTime)
    {
        yield return new WaitForSeconds(startGameTime);
        // Nothing below yields, so all setup finishes in this frame before Update can act on the
        // flag.
        Variables.startGame = true;
        for (int i = 0; i < hiddenObjectsInThisGame.Length; i++)
        {
            // Every collider is switched off here so that no object can be tapped until the
            // controller's EnableCollider calls further down.
            hiddenObjectsInThisGame[i].GetComponent<Collider2D>().enabled = false;
        }

        // Dictionary.Add throws on a duplicate key, so each object's hiddenObjectName must be
        // unique.
        gameController.hiddenObjectsDictionary = new Dictionary<string, string>(hiddenObjectsInThisGame.Length);
        for (int i = 0; i < hiddenObjectsInThisGame.Length; i++)
        {
            // For the "_th" language choice, the word is run through ThaiFontAdjuster and written
            // back onto the component before it goes into the dictionary.
            if (PlayerPrefs.GetString("choosenLanguage") == "_th")
            {
                hiddenObjectsInThisGame[i].GetComponent<HiddenObject>().translatedWord = ThaiFontAdjuster.Adjust(hiddenObjectsInThisGame[i].GetComponent<HiddenObject>().translatedWord);
            }
            gameController.hiddenObjectsDictionary.Add(hiddenObjectsInThisGame[i].GetComponent<HiddenObject>().hiddenObjectName, hiddenObjectsInThisGame[i].GetComponent<HiddenObject>().translatedWord);
        }

        // The dictionary is replaced by what Randomness.ShuffleStringsDictionary returns, and keys
        // below is read from that result.
        gameController.hiddenObjectsDictionary = Randomness.ShuffleStringsDictionary(gameController.hiddenObjectsDictionary);

        // A separate list, so removing keys from it leaves the dictionary unchanged until the
        // level-8 step further down.
        keys = new List<string>(gameController.hiddenObjectsDictionary.Keys);

        //remove
        if (GeneralSettings.world2CurrentLevel == 8)
        {
            // In level 8, keys used in earlier rounds and the keys set aside to repeat are both
            // removed, so the trimming below picks only fresh keys. The repeat keys are added back
            // later.
            if (GeneralSettings.keysToNotRepeatLevelTen.Count != 0)
            {
                foreach (var key in GeneralSettings.keysToNotRepeatLevelTen)
                {
                    keys.Remove(key);
                }
            }
            if (GeneralSettings.keysToRepeatLevelTen.Count != 0)
            {
                foreach (var key in GeneralSettings.keysToRepeatLevelTen)
                {
                    keys.Remove(key);
                }
            }
        }

        // Each branch keeps the first N fresh keys. With two repeat keys pending, games 2 to 6
        // keep 4, 6, 8, 10 and 10, which becomes 6, 8, 10, 12 and 12 once the repeats are added.
        // With none pending they keep 6, 8, 10, 12 and 12 directly. Game 1 always keeps 4. A
        // repeat count other than 0 or 2 skips trimming in games 2 to 6.
        if (GeneralSettings.world2GameNumberInLevel[8] == 1)
        {
            for (int i = keys.Count - 1; i >= 4; i--)
            {
                keys.RemoveAt(i);
            }
        }
        else if (GeneralSettings.world2GameNumberInLevel[8] == 2)
        {
            if (GeneralSettings.keysToRepeatLevelTen.Count == 2)
            {
                for (int i = keys.Count - 1; i >= 4; i--)
                {
                    keys.RemoveAt(i);
                }
            }
            else if (GeneralSettings.keysToRepeatLevelTen.Count == 0)
            {
                for (int i = keys.Count - 1; i >= 6; i--)
                {
                    keys.RemoveAt(i);
                }
            }
        }
        else if (GeneralSettings.world2GameNumberInLevel[8] == 3)
        {
            if (GeneralSettings.keysToRepeatLevelTen.Count == 2)
            {
                for (int i = keys.Count - 1; i >= 6; i--)
                {
                    keys.RemoveAt(i);
                }
            }
            else if (GeneralSettings.keysToRepeatLevelTen.Count == 0)
            {
                for (int i = keys.Count - 1; i >= 8; i--)
                {
                    keys.RemoveAt(i);
                }
            }
        }
        else if (GeneralSettings.world2GameNumberInLevel[8] == 4)
        {
            if (GeneralSettings.keysToRepeatLevelTen.Count == 2)
            {
                for (int i = keys.Count - 1; i >= 8; i--)
                {
                    keys.RemoveAt(i);
                }
            }
            else if (GeneralSettings.keysToRepeatLevelTen.Count == 0)
            {
                for (int i = keys.Count - 1; i >= 10; i--)
                {
                    keys.RemoveAt(i);
                }
            }
        }
        else if (GeneralSettings.world2GameNumberInLevel[8] == 5)
        {
            if (GeneralSettings.keysToRepeatLevelTen.Count == 2)
            {
                for (int i = keys.Count - 1; i >= 10; i--)
                {
                    keys.RemoveAt(i);
                }
                // In games 5 and 6 the used-key list is cleared, so keys recorded at the end of
                // this method start a fresh exclusion list.
                GeneralSettings.keysToNotRepeatLevelTen = new List<string>();
            }
            else if (GeneralSettings.keysToRepeatLevelTen.Count == 0)
            {
                for (int i = keys.Count - 1; i >= 12; i--)
                {
                    keys.RemoveAt(i);
                }
                GeneralSettings.keysToNotRepeatLevelTen = new List<string>();
            }
        }
        else if (GeneralSettings.world2GameNumberInLevel[8] == 6)
        {
            if (GeneralSettings.keysToRepeatLevelTen.Count == 2)
            {
                for (int i = keys.Count - 1; i >= 10; i--)
                {
                    keys.RemoveAt(i);
                }
                GeneralSettings.keysToNotRepeatLevelTen = new List<string>();
            }
            else if (GeneralSettings.keysToRepeatLevelTen.Count == 0)
            {
                for (int i = keys.Count - 1; i >= 12; i--)
                {
                    keys.RemoveAt(i);
                }
                GeneralSettings.keysToNotRepeatLevelTen = new List<string>();
            }
        }

        // The repeat keys are appended, the dictionary is cut down to exactly the kept keys, and
        // keys is rebuilt from the dictionary. Its order then follows the dictionary's
        // enumeration, not the order in which keys were appended. Outside level 8, the dictionary
        // keeps every entry and only the list is trimmed.
        if (GeneralSettings.world2CurrentLevel == 8)
        {
            foreach (var keyToRepeat in GeneralSettings.keysToRepeatLevelTen)
            {
                keys.Add(keyToRepeat);
            }

            // Except yields dictionary keys that are not in the list, and ToList copies them so
            // the dictionary can be modified while they are removed.
            var keysToRemove = gameController.hiddenObjectsDictionary.Keys.Except(keys).ToList();
            foreach (var key in keysToRemove)
            {
                gameController.hiddenObjectsDictionary.Remove(key);
            }

            keys = gameController.hiddenObjectsDictionary.Keys.ToList();
        }

        // Indexing needs at least four keys; fewer would throw here.
        gameController.items.item1text.text = gameController.hiddenObjectsDictionary[keys[0]];
        gameController.items.item2text.text = gameController.hiddenObjectsDictionary[keys[1]];
        gameController.items.item3text.text = gameController.hiddenObjectsDictionary[keys[2]];
        gameController.items.item4text.text = gameController.hiddenObjectsDictionary[keys[3]];

            // One EnableCollider call for each of the four slots filled above.
            for (int i = 0; i < 4; i++)
        {
            gameController.EnableCollider();
        }

        if (GeneralSettings.world2CurrentLevel == 8)
        {
            // The first two shown keys become the repeat set for the next round.
            GeneralSettings.keysToRepeatLevelTen = new List<string>() { keys[0], keys[1] };
            // tempKeys refers to the same list as keys, so the removals below also shrink keys
            // itself.
            var tempKeys = keys;
            foreach (var item in GeneralSettings.keysToRepeatLevelTen)
            {
                tempKeys.Remove(item);
            }
            foreach (var item in tempKeys)
            {
                // The remaining keys add to the exclusion list, which keeps growing across rounds
                // until games 5 or 6 clear it.
                GeneralSettings.keysToNotRepeatLevelTen.Add(item);
            }
        }
    }

    void Update()
    {
        // Tap handling and the win check both wait for StartGame to set this flag.
        if (Variables.startGame)
        {
            FindHiddenObjects();
            Win();
        }
    }

    /// <summary>
    /// In level 8 the target counts 4, 6, 8, 10, 12 and 12 match the key counts kept for games 1 to
    /// 6 in StartGame. Otherwise, the win comes when the controller's TimeInt reaches 0, and only
    /// while world2GameNumberInLevel[9] is 1.
    /// </summary>
    void Win()
    {
        if (GeneralSettings.world2CurrentLevel == 8)
        {
            if (GeneralSettings.world2GameNumberInLevel[8] == 1)
            {
                if (gameController.numberOfHiddenObjects == 4)
                {
                    SetWinParameters();
                }
            }
            else if (GeneralSettings.world2GameNumberInLevel[8] == 2)
            {
                if (gameController.numberOfHiddenObjects == 6)
                {
                    SetWinParameters();
                }
            }
            else if (GeneralSettings.world2GameNumberInLevel[8] == 3)
            {
                if (gameController.numberOfHiddenObjects == 8)
                {
                    SetWinParameters();
                }
            }
            else if (GeneralSettings.world2GameNumberInLevel[8] == 4)
            {
                if (gameController.numberOfHiddenObjects == 10)
                {
                    SetWinParameters();
                }
            }
            else if (GeneralSettings.world2GameNumberInLevel[8] == 5)
            {
                if (gameController.numberOfHiddenObjects == 12)
                {
                    SetWinParameters();
                }
            }
            else if (GeneralSettings.world2GameNumberInLevel[8] == 6)
            {
                if (gameController.numberOfHiddenObjects == 12)
                {
                    SetWinParameters();
                }

            }
        }
        else
        {
            if (GeneralSettings.world2GameNumberInLevel[9] == 1)
            {
                if (gameController.TimeInt == 0)
                {
                    print("time int < 0");
                    SetWinParameters();
                }
            }
        }
    }

    void SetWinParameters()
    {
        // Clearing the flag first stops Update from calling Win again, which would otherwise add
        // points and coins on every later frame.
        Variables.startGame = false;
        if (GeneralSettings.world2CurrentLevel == 8)
        {
            // The game number stops at 6, so later rounds replay game 6's targets.
            if (GeneralSettings.world2GameNumberInLevel[8] < 6)
            {
                GeneralSettings.world2GameNumberInLevel[8]++;
            }

            // Round points are added to the level's running total and saved with the game number,
            // so progress survives a restart.
            GeneralSettings.world2Points[8] += gameController.pointsSum;
            PlayerPrefs.SetInt("levelTenGameNumber", GeneralSettings.world2GameNumberInLevel[8]);
            PlayerPrefs.SetInt("pointsInLevelTen", GeneralSettings.world2Points[8]);
        }
        else
        {
            // Points outside level 8 go to slot 9 and are saved under a separate key.
            GeneralSettings.world2Points[9] += gameController.pointsSum;
            if (GeneralSettings.world2GameNumberInLevel[9] == 3)
            {
                GeneralSettings.world2GameNumberInLevel[9] = GeneralSettings.world2GameNumberInLevel[9];
            }
            else
            {
                GeneralSettings.world2GameNumberInLevel[9] = GeneralSettings.world2GameNumberInLevel[9];
            }
            PlayerPrefs.SetInt("pointsInLevelTenTA", GeneralSettings.world2Points[9]);
        }
        // Every win adds the fixed end-of-level coin bonus.
        GeneralSettings.coins += GeneralSettings.coinsAddedOnEndOfLevel;
        PlayerPrefs.SetInt("coins", GeneralSettings.coins);
        // PlayerPrefs.Save writes the values set above to storage right away.
        PlayerPrefs.Save();
        StartCoroutine(CallFinishLevelHolder());
    }

    /// <summary>
    /// Waits 1.1 seconds, resets the combo and opens the high-score menu. It then polls that menu's
    /// Animator, layer 0, once per frame until normalizedTime reaches 1, meaning its current state
    /// has played through once, and only then deactivates this object.
    /// </summary>
    IEnumerator CallFinishLevelHolder()
    {
        yield return new WaitForSeconds(1.1f);
        gameController.ResetCombo();
        gameController.menuManager.ShowMenu(gameController.menus.highScoreMenu);
        gameController.scripts.highScoreScript.FinishHolderInHighScoreMenu();

        // This local hides the stateInfo field, so SetBingo's cached value is not changed.
        AnimatorStateInfo stateInfo;
        do
        {
            yield return null;
            stateInfo = gameController.menus.highScoreMenu.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0);
        } while (stateInfo.normalizedTime < 1f);

        // Deactivating the GameObject also stops Update, so no further taps are handled.
        gameObject.SetActive(false);
    }

    void FindHiddenObjects()
    {
        // Only a single-finger touch that has ended or been cancelled counts, so a tap registers
        // on release and multi-finger gestures are ignored.
        if (Input.touchCount == 1)
        {
            if (Input.GetTouch(0).phase == TouchPhase.Ended || Input.GetTouch(0).phase == TouchPhase.Canceled)
            {
                // Taps are ignored while the image is being panned or zoomed, so those gestures
                // are not read as guesses.
                if (!Variables.isMovingZoomedImage && !Variables.isZooming)
                {
                    // The position passed is Input.mousePosition. The controller returns a name
                    // string that is checked against the fixed labels below; anything else is
                    // taken as an object name.
                    string result = gameController.RaycastFunct2D(Input.mousePosition);
                    if (result.Equals("Background"))
                    {
                        // A tap on the background counts as a wrong answer.
                        gameController.WrongAnswer();
                    }
                    else if (result.Equals("Buttons"))
                    {
                        // Returning here also skips ComboByTime for this frame.
                        return;
                    }
                    else if (result.Equals("BuyCoins"))
                    {
                        return;
                    }
                    else
                    {
                        for (int i = 0; i < hiddenObjectsInThisGame.Length; i++)
                        {
                            // This compares the GameObject's name, not hiddenObjectName. The two
                            // must agree for the dictionary key passed below to be correct.
                            if (hiddenObjectsInThisGame[i].name.Equals(result))
                            {
                                hiddenObjectsInThisGame[i].GetComponentInChildren<Animation>().Play();
                                SetBingo(result, hiddenObjectsInThisGame[i]);
                                // With its collider off, a found object cannot be counted twice.
                                hiddenObjectsInThisGame[i].GetComponent<Collider2D>().enabled = false;
                                // Win compares this count with the round's target.
                                gameController.numberOfHiddenObjects++;
                                gameController.AddScore(pointsPerObject);
                                key = hiddenObjectsInThisGame[i].GetComponent<HiddenObject>().hiddenObjectName;
                                value = hiddenObjectsInThisGame[i].GetComponent<HiddenObject>().translatedWord;
                                // The controller receives the found object's name and word; key
                                // and value are only set here.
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
        // Called every frame while play is on, whatever the input, except on frames that returned
        // early above.
        gameController.ComboByTime();
    }

    /// <summary>
    /// Plays the bingo animation at the found object and sets its multiplier label from the
    /// controller's combo flags.
    /// </summary>
    private void SetBingo(string result, GameObject hiddenObject)
    {

        // Animator.Play without a start time does not restart a state that is already playing, so
        // a running bingo is first rewound to time 0 on all layers.
        stateInfo = gameController.bingos.bingoAnimator.GetCurrentAnimatorStateInfo(0);
        if (stateInfo.nameHash == gameController.bingos.bingoStateHash)
        {
            gameController.bingos.bingoAnimator.Play(gameController.bingos.bingoStateHash, -1, 0);
        }

        gameController.bingos.bingoAnimator.Play(gameController.bingos.bingoStateHash);
        // Places the bingo at the object's AnimationHolder/Pivot child, or at the object itself
        // when that child is absent.
        pivot = hiddenObject.transform.Find("AnimationHolder/Pivot");
        gameController.bingos.bingo.transform.position = pivot != null ? pivot.position : hiddenObject.transform.position;

        // The flags are checked from 2x upward and the first true one sets the label. X1 is shown
        // when none is set.
        if (gameController.combos.combo2x)
        {
            gameController.bingos.bingoMultiplierText.text = "X2";
        }
        else if (gameController.combos.combo3x)
        {
            gameController.bingos.bingoMultiplierText.text = "X3";
        }
        else if (gameController.combos.combo4x)
        {
            gameController.bingos.bingoMultiplierText.text = "X4";
        }
        else if (gameController.combos.combo5x)
        {
            gameController.bingos.bingoMultiplierText.text = "X5";
        }
        else if (gameController.combos.combo6x)
        {
            gameController.bingos.bingoMultiplierText.text = "X6";
        }
        else
        {
            gameController.bingos.bingoMultiplierText.text = "X1";
        }
    }
}
