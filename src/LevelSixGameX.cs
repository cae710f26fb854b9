/*
 * Runs one round of a touch-driven hidden-object search for level six, reading and updating the
 * static progress in GeneralSettings and Variables. Start fills each object's display word, then a
 * delayed coroutine builds the name-to-word dictionary on the shared controller, shuffles it and
 * picks this round's targets. Once Variables.startGame is set, Update handles taps and checks the
 * win condition every frame. A win stops play, saves points and coins to PlayerPrefs, then shows
 * the high-score menu and deactivates this object once that menu's animation ends.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public class LevelSixGameX : MonoBehaviour
{
    /// <summary>
    /// Shared state lives on this controller: the dictionary of targets, the on-screen item texts,
    /// the found counter, the score, combos, bingo effects and menus.
    /// </summary>
    public GameControllerLevelSix gameController;

    /// <summary>
    /// Start indexes entries 0 to 39 directly, so the array needs at least 40 entries, each with a
    /// HiddenObject and a Collider2D.
    /// </summary>
    public GameObject[] hiddenObjectsInThisGame;

    /// <summary>
    /// Keys of this round's targets; the first four fill the on-screen list.
    /// </summary>
    private List<string> keys;

    /// <summary>
    /// Name and translated word of the most recently found object, handed to ChangeObjectInList.
    /// </summary>
    private string key, value;

    /// <summary>
    /// Fixed base score passed to AddScore for every find.
    /// </summary>
    private int pointsPerObject;

    /// <summary>
    /// Holds the bingo animator state read in SetBingo.
    /// </summary>
    AnimatorStateInfo stateInfo;

    /// <summary>
    /// Optional child transform used to place the bingo effect over a found object.
    /// </summary>
    private Transform pivot;

    void Start()
    {
        key = value = string.Empty;
        pointsPerObject = 10000;

        // Words are bound by array position, so reordering hiddenObjectsInThisGame in the scene
        // changes which word each object shows.
        hiddenObjectsInThisGame[0].GetComponent<HiddenObject>().translatedWord = LanguageManager.telescope;
        hiddenObjectsInThisGame[1].GetComponent<HiddenObject>().translatedWord = LanguageManager.tricycle;
        hiddenObjectsInThisGame[2].GetComponent<HiddenObject>().translatedWord = LanguageManager.guitar;
        hiddenObjectsInThisGame[3].GetComponent<HiddenObject>().translatedWord = LanguageManager.sneaker;
        hiddenObjectsInThisGame[4].GetComponent<HiddenObject>().translatedWord = LanguageManager.bow;
        hiddenObjectsInThisGame[5].GetComponent<HiddenObject>().translatedWord = LanguageManager.handsaw;
        hiddenObjectsInThisGame[6].GetComponent<HiddenObject>().translatedWord = LanguageManager.paperPlane;
        hiddenObjectsInThisGame[7].GetComponent<HiddenObject>().translatedWord = LanguageManager.lollipop;
        hiddenObjectsInThisGame[8].GetComponent<HiddenObject>().translatedWord = LanguageManager.elephant;
        hiddenObjectsInThisGame[9].GetComponent<HiddenObject>().translatedWord = LanguageManager.flower;
        hiddenObjectsInThisGame[10].GetComponent<HiddenObject>().translatedWord = LanguageManager.mallet;
        hiddenObjectsInThisGame[11].GetComponent<HiddenObject>().translatedWord = LanguageManager.backpack;
        hiddenObjectsInThisGame[12].GetComponent<HiddenObject>().translatedWord = LanguageManager.broom;


        hiddenObjectsInThisGame[13].GetComponent<HiddenObject>().translatedWord = LanguageManager.cheese;
        hiddenObjectsInThisGame[14].GetComponent<HiddenObject>().translatedWord = LanguageManager.CocktailUmbrella;
        hiddenObjectsInThisGame[15].GetComponent<HiddenObject>().translatedWord = LanguageManager.juice;
        hiddenObjectsInThisGame[16].GetComponent<HiddenObject>().translatedWord = LanguageManager.axe;
        hiddenObjectsInThisGame[17].GetComponent<HiddenObject>().translatedWord = LanguageManager.SafetyHelmet;
        hiddenObjectsInThisGame[18].GetComponent<HiddenObject>().translatedWord = LanguageManager.radio;
        hiddenObjectsInThisGame[19].GetComponent<HiddenObject>().translatedWord = LanguageManager.pirateFlag;
        hiddenObjectsInThisGame[20].GetComponent<HiddenObject>().translatedWord = LanguageManager.ship;
        hiddenObjectsInThisGame[21].GetComponent<HiddenObject>().translatedWord = LanguageManager.bee;
        hiddenObjectsInThisGame[22].GetComponent<HiddenObject>().translatedWord = LanguageManager.garlic;
        hiddenObjectsInThisGame[23].GetComponent<HiddenObject>().translatedWord = LanguageManager.voleyballBall;
        hiddenObjectsInThisGame[24].GetComponent<HiddenObject>().translatedWord = LanguageManager.monkey;



        hiddenObjectsInThisGame[25].GetComponent<HiddenObject>().translatedWord = LanguageManager.crown;
        hiddenObjectsInThisGame[26].GetComponent<HiddenObject>().translatedWord = LanguageManager.Darts;
        hiddenObjectsInThisGame[27].GetComponent<HiddenObject>().translatedWord = LanguageManager.Airboard;
        hiddenObjectsInThisGame[28].GetComponent<HiddenObject>().translatedWord = LanguageManager.corn;
        hiddenObjectsInThisGame[29].GetComponent<HiddenObject>().translatedWord = LanguageManager.WitchHat;
        hiddenObjectsInThisGame[30].GetComponent<HiddenObject>().translatedWord = LanguageManager.present;
        hiddenObjectsInThisGame[31].GetComponent<HiddenObject>().translatedWord = LanguageManager.ribbon;
        hiddenObjectsInThisGame[32].GetComponent<HiddenObject>().translatedWord = LanguageManager.Clews;
        hiddenObjectsInThisGame[33].GetComponent<HiddenObject>().translatedWord = LanguageManager.bowlingPin;
        hiddenObjectsInThisGame[34].GetComponent<HiddenObject>().translatedWord = LanguageManager.giraffe;
        hiddenObjectsInThisGame[35].GetComponent<HiddenObject>().translatedWord = LanguageManager.mask;
        hiddenObjectsInThisGame[36].GetComponent<HiddenObject>().translatedWord = LanguageManager.cake;
        hiddenObjectsInThisGame[37].GetComponent<HiddenObject>().translatedWord = LanguageManager.headphones;
        hiddenObjectsInThisGame[38].GetComponent<HiddenObject>().translatedWord = LanguageManager.accordion;
        hiddenObjectsInThisGame[39].GetComponent<HiddenObject>().translatedWord = LanguageManager.mace;

        // The delay comes from the controller, so targets are chosen only after startGameTime
        // seconds.
        StartCoroutine(StartGame(gameController.startGameTime));
    }

    IEnumerator StartGame(float startGameTime)
    {
        yield return new WaitForSeconds(startGameTime);

        // From here Update begins reading touches and checking the win condition.
        Variables.startGame = true;

        //Disable collider of each object to find
        for (int i = 0; i < hiddenObjectsInThisGame.Length; i++)
        {
            hiddenObjectsInThisGame[i].GetComponent<Collider2D>().enabled = false;
        }

        //Add item names in the dictionary randomly
        gameController.hiddenObjectsDictionary = new Dictionary<string, string>(hiddenObjectsInThisGame.Length);
        for (int i = 0; i < hiddenObjectsInThisGame.Length; i++)
        {
            // Thai words are reshaped in place on the HiddenObject, so the adjusted text is what
            // both the dictionary and later ChangeObjectInList calls receive.
            if (PlayerPrefs.GetString("choosenLanguage") == "_th")
            {
                hiddenObjectsInThisGame[i].GetComponent<HiddenObject>().translatedWord = ThaiFontAdjuster.Adjust(hiddenObjectsInThisGame[i].GetComponent<HiddenObject>().translatedWord);
            }


            gameController.hiddenObjectsDictionary.Add(hiddenObjectsInThisGame[i].GetComponent<HiddenObject>().hiddenObjectName, hiddenObjectsInThisGame[i].GetComponent<HiddenObject>().translatedWord);
        }

        //Function thats shuffle dictionary
        gameController.hiddenObjectsDictionary = Randomness.ShuffleStringsDictionary(gameController.hiddenObjectsDictionary);

        //Convert keys to list
        keys = new List<string>(gameController.hiddenObjectsDictionary.Keys);

        // In the score mode, keys listed in either history are taken out first, so the truncation
        // below draws only from objects not used in earlier games of this level.
        if (GeneralSettings.world2CurrentLevel == 0)
        {
            if (GeneralSettings.keysToNotRepeatLevelSix.Count != 0)
            {
                foreach (string key in GeneralSettings.keysToNotRepeatLevelSix)
                {
                    keys.Remove(key);
                }
            }

            if (GeneralSettings.keysToRepeatLevelSix.Count != 0)
            {
                foreach (string key in GeneralSettings.keysToRepeatLevelSix)
                {
                    keys.Remove(key);
                }
            }
        }

        // Truncation keeps a number of keys set by the game number and by whether two repeat keys
        // exist. Example: game 3 keeps 6 keys with two repeats or 8 with none; with two repeats,
        // adding them back below gives 8 in both cases. A repeat count other than 0 or 2 leaves
        // the list untouched for games 2 to 6.
        if (GeneralSettings.world2GameNumberInLevel[0] == 1)
        {
            for (int i = keys.Count - 1; i >= 4; i--)
            {
                keys.RemoveAt(i);
            }
        }
        else if (GeneralSettings.world2GameNumberInLevel[0] == 2)
        {
            if (GeneralSettings.keysToRepeatLevelSix.Count == 2)
            {
                for (int i = keys.Count - 1; i >= 4; i--)
                {
                    keys.RemoveAt(i);
                }
            }
            else if (GeneralSettings.keysToRepeatLevelSix.Count == 0)
            {
                for (int i = keys.Count - 1; i >= 6; i--)
                {
                    keys.RemoveAt(i);
                }
            }
        }
        else if (GeneralSettings.world2GameNumberInLevel[0] == 3)
        {
            if (GeneralSettings.keysToRepeatLevelSix.Count == 2)
            {
                for (int i = keys.Count - 1; i >= 6; i--)
                {
                    keys.RemoveAt(i);
                }
            }
            else if (GeneralSettings.keysToRepeatLevelSix.Count == 0)
            {
                for (int i = keys.Count - 1; i >= 8; i--)
                {
                    keys.RemoveAt(i);
                }
            }
        }
        else if (GeneralSettings.world2GameNumberInLevel[0] == 4)
        {
            if (GeneralSettings.keysToRepeatLevelSix.Count == 2)
            {
                for (int i = keys.Count - 1; i >= 8; i--)
                {
                    keys.RemoveAt(i);
                }
            }
            else if (GeneralSettings.keysToRepeatLevelSix.Count == 0)
            {
                for (int i = keys.Count - 1; i >= 10; i--)
                {
                    keys.RemoveAt(i);
                }
            }
        }
        else if (GeneralSettings.world2GameNumberInLevel[0] == 5)
        {
            if (GeneralSettings.keysToRepeatLevelSix.Count == 2)
            {
                for (int i = keys.Count - 1; i >= 10; i--)
                {
                    keys.RemoveAt(i);
                }

                // Clearing the not-repeat history lets later rounds draw from the full set again.
                GeneralSettings.keysToNotRepeatLevelSix = new List<string>();
            }
            else if (GeneralSettings.keysToRepeatLevelSix.Count == 0)
            {
                for (int i = keys.Count - 1; i >= 12; i--)
                {
                    keys.RemoveAt(i);
                }

                GeneralSettings.keysToNotRepeatLevelSix = new List<string>();
            }
        }
        else if (GeneralSettings.world2GameNumberInLevel[0] == 6)
        {
            if (GeneralSettings.keysToRepeatLevelSix.Count == 2)
            {
                for (int i = keys.Count - 1; i >= 10; i--)
                {
                    keys.RemoveAt(i);
                }

                GeneralSettings.keysToNotRepeatLevelSix = new List<string>();
            }
            else if (GeneralSettings.keysToRepeatLevelSix.Count == 0)
            {
                for (int i = keys.Count - 1; i >= 12; i--)
                {
                    keys.RemoveAt(i);
                }

                GeneralSettings.keysToNotRepeatLevelSix = new List<string>();
            }
        }

        // Re-adding the two repeat keys makes the totals match Win's targets, for example 10 + 2 =
        // 12 in game 5.
        if (GeneralSettings.world2CurrentLevel == 0)
        {
            foreach (string keyToRepeat in GeneralSettings.keysToRepeatLevelSix)
            {
                keys.Add(keyToRepeat);
            }

            // Anything in the dictionary not picked is removed, so the dictionary holds only this
            // round's targets.
            List<string> keysToRemove = gameController.hiddenObjectsDictionary.Keys.Except(keys).ToList();

            foreach (var key in keysToRemove)
            {
                gameController.hiddenObjectsDictionary.Remove(key);
            }

            // The list is rebuilt from the pruned dictionary, so its order follows the
            // dictionary's enumeration rather than the pick order.
            keys = gameController.hiddenObjectsDictionary.Keys.ToList();
        }

        // This needs at least four keys; fewer would throw when indexing keys.
        gameController.items.item1text.text = gameController.hiddenObjectsDictionary[keys[0]];
        gameController.items.item2text.text = gameController.hiddenObjectsDictionary[keys[1]];
        gameController.items.item3text.text = gameController.hiddenObjectsDictionary[keys[2]];
        gameController.items.item4text.text = gameController.hiddenObjectsDictionary[keys[3]];

        //Enable collider of every item from keys
        for (int i = 0; i < 4; i++)
        {
            // EnableCollider is called once for each of the four list slots.
            gameController.EnableCollider();
        }

        if (GeneralSettings.world2CurrentLevel == 0)
        {
            List<string> keysList = new List<string>();
            keysList.Add(keys[0]);
            keysList.Add(keys[1]);

            // The first two keys of this round become the repeats carried into the next game.
            GeneralSettings.keysToRepeatLevelSix = keysList;

            // tempKeys refers to the same list as keys, so the removals below also shrink keys.
            List<string> tempKeys = keys;

            foreach (string key in GeneralSettings.keysToRepeatLevelSix)
            {
                tempKeys.Remove(key);
            }

            // The remaining keys join the history so they are skipped in later games of this
            // level.
            foreach (string key in tempKeys)
            {
                GeneralSettings.keysToNotRepeatLevelSix.Add(key);
            }
        }
    }

    void Update()
    {
        // Nothing runs before StartGame sets the flag or after SetWinParameters clears it.
        if (Variables.startGame)
        {
            FindHiddenObjects();

            Win();
        }
    }

    private void Win()
    {
        //Win condition total score
        if (GeneralSettings.world2CurrentLevel == 0)
        {
            // The score mode is won by reaching a find count set by the game number: 4, 6, 8, 10,
            // then 12 for both games 5 and 6.
            if (GeneralSettings.world2GameNumberInLevel[0] == 1)
            {
                if (gameController.numberOfHiddenObjects == 4)
                {
                    SetWinParameters();
                }
            }
            else if (GeneralSettings.world2GameNumberInLevel[0] == 2)
            {
                if (gameController.numberOfHiddenObjects == 6)
                {
                    SetWinParameters();
                }
            }
            else if (GeneralSettings.world2GameNumberInLevel[0] == 3)
            {
                if (gameController.numberOfHiddenObjects == 8)
                {
                    SetWinParameters();
                }
            }
            else if (GeneralSettings.world2GameNumberInLevel[0] == 4)
            {
                if (gameController.numberOfHiddenObjects == 10)
                {
                    SetWinParameters();
                }
            }
            else if (GeneralSettings.world2GameNumberInLevel[0] == 5)
            {
                if (gameController.numberOfHiddenObjects == 12)
                {
                    SetWinParameters();
                }
            }
            else if (GeneralSettings.world2GameNumberInLevel[0] == 6)
            {
                if (gameController.numberOfHiddenObjects == 12)
                {
                    SetWinParameters();
                }
            }
        }
        else
        {
            //Win condition time
            if (GeneralSettings.world2GameNumberInLevel[1] == 1)
            {
                // The other mode only ends in a win when the timer reaches exactly zero and its
                // game number is 1.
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
        // Clearing the flag first stops Update from calling Win again and paying out twice on
        // later frames.
        Variables.startGame = false;

        if (GeneralSettings.world2CurrentLevel == 0)
        {
            // The game number stops at 6, so later rounds replay game 6's rules.
            if (GeneralSettings.world2GameNumberInLevel[0] < 6)
            {
                GeneralSettings.world2GameNumberInLevel[0]++;
            }

            // The score is added to the saved total and written to PlayerPrefs together with the
            // new game number.
            GeneralSettings.world2Points[0] += gameController.pointsSum;
            PlayerPrefs.SetInt("levelSixGameNumber", GeneralSettings.world2GameNumberInLevel[0]);
            PlayerPrefs.SetInt("pointsInLevelSix", GeneralSettings.world2Points[0]);
        }
        else
        {
            GeneralSettings.world2Points[1] += gameController.pointsSum;
            GeneralSettings.world2GameNumberInLevel[1] = GeneralSettings.world2GameNumberInLevel[1];
            PlayerPrefs.SetInt("pointsInLevelSixTA", GeneralSettings.world2Points[1]);
        }

        // Coins are added in both modes, and PlayerPrefs.Save writes everything set above.
        GeneralSettings.coins += GeneralSettings.coinsAddedOnEndOfLevel;
        PlayerPrefs.SetInt("coins", GeneralSettings.coins);
        PlayerPrefs.Save();

        StartCoroutine(CallFinishLevelHolder());
    }

    private IEnumerator CallFinishLevelHolder()
    {
        // The 1.1 second delay gives the last bingo effect time to play before the menu appears.
        yield return new WaitForSeconds(1.1f);

        gameController.ResetCombo();

        gameController.menuManager.ShowMenu(gameController.menus.highScoreMenu);
        gameController.scripts.highScoreScript.FinishHolderInHighScoreMenu();

        AnimatorStateInfo stateInfo;
        // Yielding before each read means the menu's animator has advanced at least one frame. The
        // loop waits until layer 0 reaches normalizedTime 1, the end of one pass.
        do
        {
            yield return null; //Repeat while the animation is playing
            stateInfo = gameController.menus.highScoreMenu.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0);
        } while (stateInfo.normalizedTime < 1f);

        // Deactivating this object also stops Update, so no further taps are handled.
        gameObject.SetActive(false);
    }

    void FindHiddenObjects()
    {
        //Raycast
        if (Input.touchCount == 1)
        {
            // A tap only counts when exactly one finger is down and it lifts or is cancelled, so
            // pinches and drags on the image are not taken as guesses.
            if (Input.GetTouch(0).phase == TouchPhase.Ended || Input.GetTouch(0).phase == TouchPhase.Canceled)
            {
                if (!Variables.isMovingZoomedImage && !Variables.isZooming)
                {
                    // The tap position is read from Input.mousePosition, which Unity fills from
                    // touches while mouse simulation is on.
                    string result = gameController.RaycastFunct2D(Input.mousePosition);

                    if (result.Equals("Background"))
                    {
                        gameController.WrongAnswer();
                    }
                    else if (result.Equals("Buttons") || result.Equals("BuyCoins"))
                    {
                        // Taps on UI return early, which also skips ComboByTime for that frame.
                        return;
                    }
                    else
                    {
                        for (int i = 0; i < hiddenObjectsInThisGame.Length; i++)
                        {
                            // Matching uses the GameObject name, while the list and dictionary use
                            // hiddenObjectName. A result that matches no object changes nothing.
                            if (hiddenObjectsInThisGame[i].name.Equals(result))
                            {
                                //Play bingo animation and particle effect
                                hiddenObjectsInThisGame[i].GetComponentInChildren<Animation>().Play();
                                SetBingo(result, hiddenObjectsInThisGame[i]);

                                //Disable collider
                                hiddenObjectsInThisGame[i].GetComponent<Collider2D>().enabled = false;

                                //Increase number of hidden objects and score
                                gameController.numberOfHiddenObjects++;
                                // The fixed 10000 points go to AddScore, which may apply the
                                // current combo.
                                gameController.AddScore(pointsPerObject);

                                //Get name and translated word
                                key = hiddenObjectsInThisGame[i].GetComponent<HiddenObject>().hiddenObjectName;
                                value = hiddenObjectsInThisGame[i].GetComponent<HiddenObject>().translatedWord;
                                // The found object's word is passed to the controller so it can
                                // update the on-screen list.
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

        //Update the multiplier in time
        gameController.ComboByTime();
    }

    private void SetBingo(string result, GameObject hiddenObject)
    {
        // If bingo is already playing, it is restarted from time 0 so each find shows the full
        // effect.
        stateInfo = gameController.bingos.bingoAnimator.GetCurrentAnimatorStateInfo(0);

        //If bingo is played, the reset it and play it again
        if (stateInfo.nameHash == gameController.bingos.bingoStateHash)
        {
            gameController.bingos.bingoAnimator.Play(gameController.bingos.bingoStateHash, -1, 0f);
        }

        gameController.bingos.bingoAnimator.Play(gameController.bingos.bingoStateHash);

        pivot = hiddenObject.transform.Find("AnimationHolder/Pivot");
        // The effect is centered on AnimationHolder/Pivot when present, otherwise on the object's
        // own position.
        gameController.bingos.bingo.transform.position = pivot != null ? pivot.position : hiddenObject.transform.position;

        // The first active flag from 2x to 6x sets the label, checked in that order. With none
        // active it shows X1.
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
