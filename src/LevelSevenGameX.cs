/*
 * Runs one round of a tap-to-find hidden object game. Start sets the translated label on each of
 * the 40 scene objects and then launches StartGame after a delay. StartGame builds a shuffled
 * name-to-label dictionary on the shared game controller, trims it to the round's size, shows the
 * first four labels and records which names carry over to the next round. Each frame, Update turns
 * single-touch releases into hits or misses and checks whether the round's target count has been
 * reached. When it has, SetWinParameters saves progress, points and coins, and
 * CallFinishLevelHolder shows the high score menu and then deactivates this object.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public class LevelSevenGameX : MonoBehaviour
{

    /// <summary>
    /// Shared controller that owns the dictionary, item labels, score, combo state, menus and the
    /// found-object counter read by Win.
    /// </summary>
    public GameControllerLevelSeven gameController;

    /// <summary>
    /// Scene objects in a fixed order that Start relies on: slot N gets the LanguageManager word
    /// assigned on its line, so the array needs at least 40 entries.
    /// </summary>
    public GameObject[] hiddenObjectsInThisGame;

    /// <summary>
    /// Names chosen for this round; once StartGame finishes they are the names still in play.
    /// </summary>
    List<string> keys;
    /// <summary>
    /// Name and label of the most recently found object, passed to ChangeObjectInList.
    /// </summary>
    string key;
    string value;

    /// <summary>
    /// Score added for each found object; set to 10000 in Start.
    /// </summary>
    int pointsPerObject;
    /// <summary>
    /// Cached in SetBingo to test whether the bingo animation is already playing.
    /// </summary>
    AnimatorStateInfo stateInfo;
    Transform pivot;

    /// <summary>
    /// Fills in the translated labels before the delayed StartGame reads them into the dictionary.
    /// </summary>
    private void Start()
    {
        key = value = string.Empty;
        pointsPerObject = 10000;
        
        hiddenObjectsInThisGame[0].GetComponent<HiddenObject>().translatedWord = LanguageManager.voleyballBall;
        hiddenObjectsInThisGame[1].GetComponent<HiddenObject>().translatedWord = LanguageManager.HeadSculpture;
        hiddenObjectsInThisGame[2].GetComponent<HiddenObject>().translatedWord = LanguageManager.painting;
        hiddenObjectsInThisGame[3].GetComponent<HiddenObject>().translatedWord = LanguageManager.Popcorn;
        hiddenObjectsInThisGame[4].GetComponent<HiddenObject>().translatedWord = LanguageManager.globe;
        hiddenObjectsInThisGame[5].GetComponent<HiddenObject>().translatedWord = LanguageManager.wine;
        hiddenObjectsInThisGame[6].GetComponent<HiddenObject>().translatedWord = LanguageManager.hourglass;
        hiddenObjectsInThisGame[7].GetComponent<HiddenObject>().translatedWord = LanguageManager.goldenFrame;
        hiddenObjectsInThisGame[8].GetComponent<HiddenObject>().translatedWord = LanguageManager.blueVase;
        hiddenObjectsInThisGame[9].GetComponent<HiddenObject>().translatedWord = LanguageManager.spider;
        hiddenObjectsInThisGame[10].GetComponent<HiddenObject>().translatedWord = LanguageManager.Thermometer;
        hiddenObjectsInThisGame[11].GetComponent<HiddenObject>().translatedWord = LanguageManager.skull;
        hiddenObjectsInThisGame[12].GetComponent<HiddenObject>().translatedWord = LanguageManager.ceramicPiggy;
        hiddenObjectsInThisGame[13].GetComponent<HiddenObject>().translatedWord = LanguageManager.car;
        hiddenObjectsInThisGame[14].GetComponent<HiddenObject>().translatedWord = LanguageManager.cameraHO;
        hiddenObjectsInThisGame[15].GetComponent<HiddenObject>().translatedWord = LanguageManager.GasMask;
        hiddenObjectsInThisGame[16].GetComponent<HiddenObject>().translatedWord = LanguageManager.MagicWand;
        hiddenObjectsInThisGame[17].GetComponent<HiddenObject>().translatedWord = LanguageManager.grater;
        hiddenObjectsInThisGame[18].GetComponent<HiddenObject>().translatedWord = LanguageManager.radio;
        hiddenObjectsInThisGame[19].GetComponent<HiddenObject>().translatedWord = LanguageManager.FrogSticker;
        hiddenObjectsInThisGame[20].GetComponent<HiddenObject>().translatedWord = LanguageManager.fishingRod;
        hiddenObjectsInThisGame[21].GetComponent<HiddenObject>().translatedWord = LanguageManager.flute;
        hiddenObjectsInThisGame[22].GetComponent<HiddenObject>().translatedWord = LanguageManager.sword;
        hiddenObjectsInThisGame[23].GetComponent<HiddenObject>().translatedWord = LanguageManager.lizard;
        hiddenObjectsInThisGame[24].GetComponent<HiddenObject>().translatedWord = LanguageManager.bell;
        hiddenObjectsInThisGame[25].GetComponent<HiddenObject>().translatedWord = LanguageManager.shovel;
        hiddenObjectsInThisGame[26].GetComponent<HiddenObject>().translatedWord = LanguageManager.Cleaver;
        hiddenObjectsInThisGame[27].GetComponent<HiddenObject>().translatedWord = LanguageManager.plate;
        hiddenObjectsInThisGame[28].GetComponent<HiddenObject>().translatedWord = LanguageManager.cupcake;
        hiddenObjectsInThisGame[29].GetComponent<HiddenObject>().translatedWord = LanguageManager.apple;
        hiddenObjectsInThisGame[30].GetComponent<HiddenObject>().translatedWord = LanguageManager.Clew;
        hiddenObjectsInThisGame[31].GetComponent<HiddenObject>().translatedWord = LanguageManager.Jar;
        hiddenObjectsInThisGame[32].GetComponent<HiddenObject>().translatedWord = LanguageManager.spyglass;
        hiddenObjectsInThisGame[33].GetComponent<HiddenObject>().translatedWord = LanguageManager.BoxendWrench;
        hiddenObjectsInThisGame[34].GetComponent<HiddenObject>().translatedWord = LanguageManager.mask;
        hiddenObjectsInThisGame[35].GetComponent<HiddenObject>().translatedWord = LanguageManager.loupe;
        hiddenObjectsInThisGame[36].GetComponent<HiddenObject>().translatedWord = LanguageManager.shoe;
        hiddenObjectsInThisGame[37].GetComponent<HiddenObject>().translatedWord = LanguageManager.ribbon;
        hiddenObjectsInThisGame[38].GetComponent<HiddenObject>().translatedWord = LanguageManager.level;
        hiddenObjectsInThisGame[39].GetComponent<HiddenObject>().translatedWord = LanguageManager.pie;

        // Nothing is shown or clickable until this delay has passed.
        StartCoroutine(StartGame(gameController.startGameTime));
    }

    /// <summary>
    /// Builds the round's object set in a fixed order: dictionary, shuffle, exclusions, trim,
    /// re-add repeats, show labels, then record carry-over names for the next round.
    /// </summary>
    private IEnumerator StartGame(float startGameTime)
    {
        yield return new WaitForSeconds(startGameTime);
        // From here on Update starts handling taps and checking for a win.
        Variables.startGame = true;

        for (int i = 0; i < hiddenObjectsInThisGame.Length; i++)
        {
            // Every collider starts off; gameController.EnableCollider below is the only call here
            // that turns any back on.
            hiddenObjectsInThisGame[i].GetComponent<Collider2D>().enabled = false;
        }

        gameController.hiddenObjectsDictionary = new Dictionary<string, string>(hiddenObjectsInThisGame.Length);

        for (int i = 0; i < hiddenObjectsInThisGame.Length; i++)
        {
            // Thai labels are passed through ThaiFontAdjuster before they reach the dictionary and
            // the on-screen text.
            if (PlayerPrefs.GetString("choosenLanguage") == "_th")
            {
                hiddenObjectsInThisGame[i].GetComponent<HiddenObject>().translatedWord = ThaiFontAdjuster.Adjust(hiddenObjectsInThisGame[i].GetComponent<HiddenObject>().translatedWord);
            }
            // Keys come from hiddenObjectName, so Add throws if two objects share one.
            gameController.hiddenObjectsDictionary.Add(hiddenObjectsInThisGame[i].GetComponent<HiddenObject>().hiddenObjectName, hiddenObjectsInThisGame[i].GetComponent<HiddenObject>().translatedWord);

        }

        // After shuffling, taking the first keys gives a random pick of objects.
        gameController.hiddenObjectsDictionary = Randomness.ShuffleStringsDictionary(gameController.hiddenObjectsDictionary);
       
        //<!>Level
        keys = new List<string>(gameController.hiddenObjectsDictionary.Keys);



        // In level 2, names shown in earlier rounds, both repeated and not, are dropped here so
        // the trim below picks only fresh names.
        if (GeneralSettings.world2CurrentLevel == 2)
        {

            if (GeneralSettings.keysToNotRepeatLevelSeven.Count != 0)
            {
                foreach (string item in GeneralSettings.keysToNotRepeatLevelSeven)
                {
                    keys.Remove(item);
                }

            }

            if (GeneralSettings.keysToRepeatLevelSeven.Count != 0)
            {
                foreach (string item in GeneralSettings.keysToRepeatLevelSeven)
                {

                    keys.Remove(item);
                }
            }

        }

        // Trims the fresh names to the round's size. The size is two smaller when two names are
        // carried over, since those are added back below. Example: game 3 with two repeats keeps 6
        // fresh names, and adding the 2 repeats gives the 8 that Win waits for.
        if (GeneralSettings.world2GameNumberInLevel[2] == 1)
        {
            // Walks backwards from the end so each RemoveAt leaves the lower indices in place.
            for (int i = keys.Count - 1; i >= 4; i--)
            {
                keys.RemoveAt(i);
            }
        }
        else if (GeneralSettings.world2GameNumberInLevel[2] == 2)
        {
            if (GeneralSettings.keysToRepeatLevelSeven.Count == 2)
            {
                for (int i = keys.Count - 1; i >= 4; i--)
                {
                    keys.RemoveAt(i);
                }
            }
            else if (GeneralSettings.keysToRepeatLevelSeven.Count == 0)
            {
                for (int i = keys.Count - 1; i >= 6; i--)
                {
                    keys.RemoveAt(i);
                }
            }
        }
        else if (GeneralSettings.world2GameNumberInLevel[2] == 3)
        {
            if (GeneralSettings.keysToRepeatLevelSeven.Count == 2)
            {
                for (int i = keys.Count - 1; i >= 6; i--)
                {
                    keys.RemoveAt(i);
                }
            }
            else if (GeneralSettings.keysToRepeatLevelSeven.Count == 0)
            {
                for (int i = keys.Count - 1; i >= 8; i--)
                {
                    keys.RemoveAt(i);
                }
            }
        }
        else if (GeneralSettings.world2GameNumberInLevel[2] == 4)
        {
            if (GeneralSettings.keysToRepeatLevelSeven.Count == 2)
            {
                for (int i = keys.Count - 1; i >= 8; i--)
                {
                    keys.RemoveAt(i);
                }
            }
            else if (GeneralSettings.keysToRepeatLevelSeven.Count == 0)
            {
                for (int i = keys.Count - 1; i >= 10; i--)
                {
                    keys.RemoveAt(i);
                }
            }
        }
        else if (GeneralSettings.world2GameNumberInLevel[2] == 5)
        {
            if (GeneralSettings.keysToRepeatLevelSeven.Count == 2)
            {
                for (int i = keys.Count - 1; i >= 10; i--)
                {
                    keys.RemoveAt(i);
                }
                // The exclusion list is cleared from game 5 on, so later rounds can pick any name
                // again apart from those carried over.
                GeneralSettings.keysToNotRepeatLevelSeven = new List<string>();
            }
            else if (GeneralSettings.keysToRepeatLevelSeven.Count == 0)
            {
                for (int i = keys.Count - 1; i >= 12; i--)
                {
                    keys.RemoveAt(i);
                }
                GeneralSettings.keysToNotRepeatLevelSeven = new List<string>();
            }
        }
        else if (GeneralSettings.world2GameNumberInLevel[2] == 6)
        {
            if (GeneralSettings.keysToRepeatLevelSeven.Count == 2)
            {
                for (int i = keys.Count - 1; i >= 10; i--)
                {
                    keys.RemoveAt(i);
                }
                GeneralSettings.keysToNotRepeatLevelSeven = new List<string>();
            }
            else if (GeneralSettings.keysToRepeatLevelSeven.Count == 0)
            {
                for (int i = keys.Count - 1; i >= 12; i--)
                {
                    keys.RemoveAt(i);
                }
                GeneralSettings.keysToNotRepeatLevelSeven = new List<string>();
            }
        }


        //<!>Adding keys to repeat
        if (GeneralSettings.world2CurrentLevel == 2)
        {
            // Adds the two carried-over names back, so they appear again in this round.
            foreach (var keyToRepeat in GeneralSettings.keysToRepeatLevelSeven)
            {
                keys.Add(keyToRepeat);
            }

            // Shrinks the dictionary to the chosen names, so the controller only knows this
            // round's objects.
            List<string> keysToRemove = gameController.hiddenObjectsDictionary.Keys.Except(keys).ToList();
            foreach (string key in keysToRemove)
            {
                gameController.hiddenObjectsDictionary.Remove(key);
            }

            // Rebuilds keys from the trimmed dictionary, so its order is now the dictionary's
            // enumeration order.
            keys = gameController.hiddenObjectsDictionary.Keys.ToList();
        }


        // Needs at least four names; fewer would throw here.
        gameController.items.item1text.text = gameController.hiddenObjectsDictionary[keys[0]];
        gameController.items.item2text.text = gameController.hiddenObjectsDictionary[keys[1]];
        gameController.items.item3text.text = gameController.hiddenObjectsDictionary[keys[2]];
        gameController.items.item4text.text = gameController.hiddenObjectsDictionary[keys[3]];

        // Calls gameController.EnableCollider once for each of the four visible items.
        for (int i = 0; i < 4; i++)
        {
            gameController.EnableCollider();
        }

        // Marks the first two names as repeats for the next round and all other names as not to be
        // shown again.
        if (GeneralSettings.world2CurrentLevel == 2)
        {
            List<string> repeatKeys = new List<string>();
            repeatKeys.Add(keys[0]); //<!>Level
            repeatKeys.Add(keys[1]);

            GeneralSettings.keysToRepeatLevelSeven = repeatKeys;

            // tempKeys refers to the same list as keys, so the removals below also take the two
            // repeat names out of keys.
            var tempKeys = keys;

            foreach (var item in GeneralSettings.keysToRepeatLevelSeven)
            {
                tempKeys.Remove(item);
            }
            foreach (var item in tempKeys)
            {
                // Added to the existing list, so exclusions build up from round to round until
                // games 5 and 6 reset it.
                GeneralSettings.keysToNotRepeatLevelSeven.Add(item);
            }
        }
    }

    /// <summary>
    /// Nothing happens before StartGame's delay or after SetWinParameters clears the flag.
    /// </summary>
    private void Update()
    {
        if (Variables.startGame)
        {
            FindHiddenObjects();
            Win();
        }
    }

    /// <summary>
    /// In level 2 the round ends when the found count reaches the target for the current game
    /// number: 4, 6, 8, 10, then 12 for both games 5 and 6. Outside level 2 it ends when the
    /// controller's TimeInt reaches 0, and only while game number 1 is set for that mode.
    /// </summary>
    void Win()
    {
        if (GeneralSettings.world2CurrentLevel == 2)
        {
            if (GeneralSettings.world2GameNumberInLevel[2] == 1)
            {
                if (gameController.numberOfHiddenObjects == 4)
                {
                    SetWinParameters();
                }
            }
            else if (GeneralSettings.world2GameNumberInLevel[2] == 2)
            {
                if (gameController.numberOfHiddenObjects == 6)
                {
                    SetWinParameters();
                }
            }
            else if (GeneralSettings.world2GameNumberInLevel[2] == 3)
            {
                if (gameController.numberOfHiddenObjects == 8)
                {
                    SetWinParameters();
                }
            }
            else if (GeneralSettings.world2GameNumberInLevel[2] == 4)
            {
                if (gameController.numberOfHiddenObjects == 10)
                {
                    SetWinParameters();
                }
            }
            else if (GeneralSettings.world2GameNumberInLevel[2] == 5)
            {
                if (gameController.numberOfHiddenObjects == 12)
                {
                    SetWinParameters();
                }
            }
            else if (GeneralSettings.world2GameNumberInLevel[2] == 6)
            {
                if (gameController.numberOfHiddenObjects == 12)
                {
                    SetWinParameters();
                }
            }
        }
        else
        {

            if (GeneralSettings.world2GameNumberInLevel[3] == 1)
            {
                if (gameController.TimeInt == 0)
                {
                    print("time int < 0");
                    SetWinParameters();
                }
            }


        }


    }



    /// <summary>
    /// Clears the start flag first, so Update stops calling Win and these rewards are applied once.
    /// </summary>
    void SetWinParameters()
    {
        

        Variables.startGame = false;


        if (GeneralSettings.world2CurrentLevel == 2)
        {
            // The game number stops at 6, so the last round setup repeats after that.
            if (GeneralSettings.world2GameNumberInLevel[2] < 6)//<!>Level
            {
                GeneralSettings.world2GameNumberInLevel[2]++;
            }

            // Adds this round's score to the running total, and both values are written to
            // PlayerPrefs so they persist.
            GeneralSettings.world2Points[2] += gameController.pointsSum; //<!>Level
            PlayerPrefs.SetInt("levelSevenGameNumber", GeneralSettings.world2GameNumberInLevel[2]);

            PlayerPrefs.SetInt("pointsInLevelSeven", GeneralSettings.world2Points[2]);
        }
        else
        {
            // Points outside level 2 are saved under the separate key pointsInLevelSevenTA.
            GeneralSettings.world2Points[3] += gameController.pointsSum;

            GeneralSettings.world2GameNumberInLevel[3] = GeneralSettings.world2GameNumberInLevel[3];

            PlayerPrefs.SetInt("pointsInLevelSevenTA", GeneralSettings.world2Points[3]);
        }


        GeneralSettings.coins += GeneralSettings.coinsAddedOnEndOfLevel;
        PlayerPrefs.SetInt("coins", GeneralSettings.coins);


        // Writes all the keys set above to disk at once.
        PlayerPrefs.Save();

        StartCoroutine(CallFinishLevelHolder());
    }

    /// <summary>
    /// Waits 1.1 seconds, then resets the combo and shows the high score menu. It deactivates this
    /// object only after the menu's current animation has played through once.
    /// </summary>
    IEnumerator CallFinishLevelHolder()
    {
        yield return new WaitForSeconds(1.1f);

        gameController.ResetCombo();

        gameController.menuManager.ShowMenu(gameController.menus.highScoreMenu);

        gameController.scripts.highScoreScript.FinishHolderInHighScoreMenu();

        AnimatorStateInfo menuStateInfo;
        // The first yield comes before the first read, so the menu's animator has a frame to enter
        // its new state. The loop ends once normalizedTime reaches 1.0, the end of one full
        // playthrough.
        do
        {
            yield return null;
            menuStateInfo = gameController.menus.highScoreMenu.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0);
        } while (menuStateInfo.normalizedTime < 1.0f);

        gameObject.SetActive(false);
    }

    /// <summary>
    /// Acts only on a single-finger touch as it ends or is cancelled, and only when no zoom or pan
    /// of the image is in progress, so gestures don't count as taps.
    /// </summary>
    void FindHiddenObjects()
    {
        if (Input.touchCount == 1)
        {
            if (Input.GetTouch(0).phase == TouchPhase.Ended || Input.GetTouch(0).phase == TouchPhase.Canceled)
            {

                if (!Variables.isMovingZoomedImage && !Variables.isZooming)
                {
                    // The hit name is taken from gameController.RaycastFunct2D at
                    // Input.mousePosition, not from the touch's own position.
                    string result = gameController.RaycastFunct2D(Input.mousePosition);

                    if (result.Equals("Background"))
                    {
                        // A tap on the background counts as a wrong answer through the controller.
                        gameController.WrongAnswer();
                    }
                    else if (result.Equals("Buttons") || result.Equals("BuyCoins"))
                    {
                        // Taps on UI buttons are ignored, and the early return also skips
                        // ComboByTime for this frame.
                        return;
                    }
                    else
                    {
                        for (int i = 0; i < hiddenObjectsInThisGame.Length; i++)
                        {

                            // Matches on the GameObject name, not on hiddenObjectName. A name that
                            // matches nothing does nothing at all.
                            if (hiddenObjectsInThisGame[i].name.Equals(result))
                            {
                                hiddenObjectsInThisGame[i].GetComponentInChildren<Animation>().Play();
                                SetBingo(result, hiddenObjectsInThisGame[i]);

                                // Turning the collider off means the same object can't be counted
                                // twice; numberOfHiddenObjects then feeds the win check.
                                hiddenObjectsInThisGame[i].GetComponent<Collider2D>().enabled = false;
                                gameController.numberOfHiddenObjects++;
                                gameController.AddScore(pointsPerObject);

                                key = hiddenObjectsInThisGame[i].GetComponent<HiddenObject>().hiddenObjectName;
                                value = hiddenObjectsInThisGame[i].GetComponent<HiddenObject>().translatedWord;
                                // Tells the controller the found object's name and label so it can
                                // change the list.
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
        // Called every frame outside the UI-button case, whether or not a touch happened.
        gameController.ComboByTime();
    }

    /// <summary>
    /// Plays the bingo popup at the found object and labels it with the current combo multiplier.
    /// </summary>
    void SetBingo(string result, GameObject hiddenObject)
    {
        stateInfo = gameController.bingos.bingoAnimator.GetCurrentAnimatorStateInfo(0);
        // If the bingo state is already playing, it restarts from time 0 on all layers, so quick
        // finds replay the popup from the start.
        if (stateInfo.nameHash == gameController.bingos.bingoStateHash)
        {
            gameController.bingos.bingoAnimator.Play(gameController.bingos.bingoStateHash, -1, 0f);
        }
        gameController.bingos.bingoAnimator.Play(gameController.bingos.bingoStateHash);

        // Places the popup at the child AnimationHolder/Pivot when there is one, and at the
        // object's own position when there isn't.
        pivot = hiddenObject.transform.Find("AnimationHolder/Pivot");
        gameController.bingos.bingo.transform.position = pivot != null ? pivot.position : hiddenObject.transform.position;

        // Takes the first combo flag that is set, checking X2 up to X6; if none is set the label
        // is X1.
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
