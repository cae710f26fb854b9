/*
 * Runs one round of a hidden-object game. Start gives the first 41 scene objects their localized
 * words and starts a coroutine. After the controller's start delay, that coroutine builds a
 * shuffled name-to-word dictionary, trims it to the round's size, fills four item labels and
 * records which keys carry over to the next round. While Variables.startGame is true, Update
 * matches each single-touch release against object names, scores the find and then checks whether
 * the round is won. Winning saves progress and coins, shows the high-score menu and deactivates
 * this object once the menu animation has played, so round state lives in the GeneralSettings and
 * Variables statics.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class LevelThreeGameX : MonoBehaviour
{
    public GameControllerLevelThree gameController;
    /// <summary>
    /// Start indexes entries 0 to 40 directly, so the array needs at least 41 entries. Each entry
    /// needs HiddenObject and Collider2D components, and the tap handler also needs an Animation in
    /// its children.
    /// </summary>
    public GameObject[] hiddenObjectsInThisGame;

    /// <summary>
    /// Keys chosen for this round in shuffled order; StartGame reads the first four to fill the
    /// item labels.
    /// </summary>
    private List<string> keys;

    /// <summary>
    /// Name and word of the most recently found object, handed to
    /// gameController.ChangeObjectInList.
    /// </summary>
    private string key;
    private string value;
    private int pointsPerObject;

    /// <summary>
    /// Reused for both the bingo animator check and the high-score menu animation wait.
    /// </summary>
    private AnimatorStateInfo stateInfo;
    private Transform pivot;

    private void Start()
    {
        key = value = string.Empty;
        pointsPerObject = 10000;

        // Words are assigned here, before the delayed coroutine reads them, so StartGame sees the
        // localized text and can apply the Thai adjustment to it once.
        hiddenObjectsInThisGame[0].GetComponent<HiddenObject>().translatedWord = LanguageManager.Rose;
        hiddenObjectsInThisGame[1].GetComponent<HiddenObject>().translatedWord = LanguageManager.drill;
        hiddenObjectsInThisGame[2].GetComponent<HiddenObject>().translatedWord = LanguageManager.key;
        hiddenObjectsInThisGame[3].GetComponent<HiddenObject>().translatedWord = LanguageManager.tire;
        hiddenObjectsInThisGame[4].GetComponent<HiddenObject>().translatedWord = LanguageManager.butterfly;
        hiddenObjectsInThisGame[5].GetComponent<HiddenObject>().translatedWord = LanguageManager.VoodooDoll;
        hiddenObjectsInThisGame[6].GetComponent<HiddenObject>().translatedWord = LanguageManager.SpiderWeb;
        hiddenObjectsInThisGame[7].GetComponent<HiddenObject>().translatedWord = LanguageManager.vase;
        hiddenObjectsInThisGame[8].GetComponent<HiddenObject>().translatedWord = LanguageManager.billiardBall;
        hiddenObjectsInThisGame[9].GetComponent<HiddenObject>().translatedWord = LanguageManager.clothespin;
        hiddenObjectsInThisGame[10].GetComponent<HiddenObject>().translatedWord = LanguageManager.pinkFlower;
        hiddenObjectsInThisGame[11].GetComponent<HiddenObject>().translatedWord = LanguageManager.car;
        hiddenObjectsInThisGame[12].GetComponent<HiddenObject>().translatedWord = LanguageManager.books;
        hiddenObjectsInThisGame[13].GetComponent<HiddenObject>().translatedWord = LanguageManager.basketball;
        hiddenObjectsInThisGame[14].GetComponent<HiddenObject>().translatedWord = LanguageManager.rubberDuck;
        hiddenObjectsInThisGame[15].GetComponent<HiddenObject>().translatedWord = LanguageManager.axe;
        hiddenObjectsInThisGame[16].GetComponent<HiddenObject>().translatedWord = LanguageManager.tennisRacket;
        hiddenObjectsInThisGame[17].GetComponent<HiddenObject>().translatedWord = LanguageManager.monkey;
        hiddenObjectsInThisGame[18].GetComponent<HiddenObject>().translatedWord = LanguageManager.baseballBat;
        hiddenObjectsInThisGame[19].GetComponent<HiddenObject>().translatedWord = LanguageManager.lantern;
        hiddenObjectsInThisGame[20].GetComponent<HiddenObject>().translatedWord = LanguageManager.paperBoat;
        hiddenObjectsInThisGame[21].GetComponent<HiddenObject>().translatedWord = LanguageManager.knife;
        hiddenObjectsInThisGame[22].GetComponent<HiddenObject>().translatedWord = LanguageManager.spider;
        hiddenObjectsInThisGame[23].GetComponent<HiddenObject>().translatedWord = LanguageManager.pinecone;
        hiddenObjectsInThisGame[24].GetComponent<HiddenObject>().translatedWord = LanguageManager.handsaw;
        hiddenObjectsInThisGame[25].GetComponent<HiddenObject>().translatedWord = LanguageManager.skull;
        hiddenObjectsInThisGame[26].GetComponent<HiddenObject>().translatedWord = LanguageManager.HorseShoe;
        hiddenObjectsInThisGame[27].GetComponent<HiddenObject>().translatedWord = LanguageManager.wrench;
        hiddenObjectsInThisGame[28].GetComponent<HiddenObject>().translatedWord = LanguageManager.compass;
        hiddenObjectsInThisGame[29].GetComponent<HiddenObject>().translatedWord = LanguageManager.bell;
        hiddenObjectsInThisGame[30].GetComponent<HiddenObject>().translatedWord = LanguageManager.Apron;
        hiddenObjectsInThisGame[31].GetComponent<HiddenObject>().translatedWord = LanguageManager.bucket;
        hiddenObjectsInThisGame[32].GetComponent<HiddenObject>().translatedWord = LanguageManager.umbrella;
        hiddenObjectsInThisGame[33].GetComponent<HiddenObject>().translatedWord = LanguageManager.goldenFrame;
        hiddenObjectsInThisGame[34].GetComponent<HiddenObject>().translatedWord = LanguageManager.bowlingBall;
        hiddenObjectsInThisGame[35].GetComponent<HiddenObject>().translatedWord = LanguageManager.ladybug;
        hiddenObjectsInThisGame[36].GetComponent<HiddenObject>().translatedWord = LanguageManager.star;
        hiddenObjectsInThisGame[37].GetComponent<HiddenObject>().translatedWord = LanguageManager.apple;
        hiddenObjectsInThisGame[38].GetComponent<HiddenObject>().translatedWord = LanguageManager.letter;
        hiddenObjectsInThisGame[39].GetComponent<HiddenObject>().translatedWord = LanguageManager.lollipop;
        hiddenObjectsInThisGame[40].GetComponent<HiddenObject>().translatedWord = LanguageManager.chessPiece;

        StartCoroutine(StartGame(gameController.startGameTime));
    }

    IEnumerator StartGame(float startGameTime)
    {
        // startGame is set before the setup below, but the rest of the coroutine never yields, so
        // the dictionary and labels are complete within the same frame.
        yield return new WaitForSeconds(startGameTime);
        Variables.startGame = true;
        
        // Every object is made untappable while the list is being built;
        // gameController.EnableCollider is what turns tapping back on later.
        for (int i = 0; i < hiddenObjectsInThisGame.Length; i++)
            hiddenObjectsInThisGame[i].GetComponent<Collider2D>().enabled = false;

       // The dictionary is keyed by hiddenObjectName, so two objects with the same name make Add
       // throw.
       gameController.hiddenObjectsDictionary = new Dictionary<string, string>(hiddenObjectsInThisGame.Length);
        
        for (int i = 0; i < hiddenObjectsInThisGame.Length; i++)
        {
            // The Thai adjustment rewrites translatedWord in place, once per round, so the labels
            // and ChangeObjectInList both receive the adjusted text.
            if (PlayerPrefs.GetString("choosenLanguage") == "_th")
            {
                hiddenObjectsInThisGame[i].GetComponent<HiddenObject>().translatedWord = ThaiFontAdjuster.Adjust(hiddenObjectsInThisGame[i].GetComponent<HiddenObject>().translatedWord);
            }
            gameController.hiddenObjectsDictionary.Add(hiddenObjectsInThisGame[i].GetComponent<HiddenObject>().hiddenObjectName, hiddenObjectsInThisGame[i].GetComponent<HiddenObject>().translatedWord);
        }

        // Shuffling makes the key order random, so trimming from the end of the list keeps a
        // random subset.
        gameController.hiddenObjectsDictionary = Randomness.ShuffleStringsDictionary(gameController.hiddenObjectsDictionary);

        keys = new List<string>(gameController.hiddenObjectsDictionary.Keys);

        // In level 3, keys already shown this cycle are removed first, whether they were used once
        // or kept for repeating, so the front of the list holds only fresh keys.
        if (GeneralSettings.currentLevel == 3)
        {
            if (GeneralSettings.keysToNotRepeatLevelThree.Count != 0)
            {
                foreach (string item in GeneralSettings.keysToNotRepeatLevelThree)
                {
                    keys.Remove(item);
                }
            }

            if (GeneralSettings.keysToRepeatLevelThree.Count != 0)
            {
                foreach (string item in GeneralSettings.keysToRepeatLevelThree)
                {
                    keys.Remove(item);
                }
            }
        }

        // The trim keeps fresh keys so that, after the two repeats are appended, the total matches
        // Win's target. For example, in game 3 with two repeats, six fresh keys plus two repeats
        // gives 8; with no repeats, eight fresh keys are kept. A repeat count other than 0 or 2
        // skips trimming in games 2 to 6. This trim reads gameNumberInLevel[3] even when the
        // current level is not 3.
        if (GeneralSettings.gameNumberInLevel[3] == 1)
        {
            for (int i = keys.Count - 1; i >= 4; i--)
                keys.RemoveAt(i);
        }
        else if (GeneralSettings.gameNumberInLevel[3] == 2)
        {
            if (GeneralSettings.keysToRepeatLevelThree.Count == 2)
            {
                for (int i = keys.Count - 1; i >= 4; i--)
                    keys.RemoveAt(i);
            }
            else if (GeneralSettings.keysToRepeatLevelThree.Count == 0)
            {
                for (int i = keys.Count - 1; i >= 6; i--)
                    keys.RemoveAt(i);
            }
        }
        else if (GeneralSettings.gameNumberInLevel[3] == 3)
        {
            if (GeneralSettings.keysToRepeatLevelThree.Count == 2)
            {
                for (int i = keys.Count - 1; i >= 6; i--)
                    keys.RemoveAt(i);
            }
            else if (GeneralSettings.keysToRepeatLevelThree.Count == 0)
            {
                for (int i = keys.Count - 1; i >= 8; i--)
                    keys.RemoveAt(i);
            }
        }
        else if (GeneralSettings.gameNumberInLevel[3] == 4)
        {
            if (GeneralSettings.keysToRepeatLevelThree.Count == 2)
            {
                for (int i = keys.Count - 1; i >= 8; i--)
                    keys.RemoveAt(i);
            }
            else if (GeneralSettings.keysToRepeatLevelThree.Count == 0)
            {
                for (int i = keys.Count - 1; i >= 10; i--)
                    keys.RemoveAt(i);
            }
        }
        else if (GeneralSettings.gameNumberInLevel[3] == 5)
        {
            if (GeneralSettings.keysToRepeatLevelThree.Count == 2)
            {
                for (int i = keys.Count - 1; i >= 10; i--)
                    keys.RemoveAt(i);
                // Clearing the exclusion list lets the next cycle draw from every object again;
                // the keys shown this round are added back at the end of StartGame.
                GeneralSettings.keysToNotRepeatLevelThree = new List<string>();
            }
            else if (GeneralSettings.keysToRepeatLevelThree.Count == 0)
            {
                for (int i = keys.Count - 1; i >= 12; i--)
                    keys.RemoveAt(i);
                GeneralSettings.keysToNotRepeatLevelThree = new List<string>();
            }
        }
        else if (GeneralSettings.gameNumberInLevel[3] == 6)
        {
            if (GeneralSettings.keysToRepeatLevelThree.Count == 2)
            {
                for (int i = keys.Count - 1; i >= 10; i--)
                    keys.RemoveAt(i);
                GeneralSettings.keysToNotRepeatLevelThree = new List<string>();
            }
            else if (GeneralSettings.keysToRepeatLevelThree.Count == 0)
            {
                for (int i = keys.Count - 1; i >= 12; i--)
                    keys.RemoveAt(i);
                GeneralSettings.keysToNotRepeatLevelThree = new List<string>();
            }
        }

        if (GeneralSettings.currentLevel == 3)
        {
            // Repeats are appended, then every dictionary entry not in keys is removed. keys is
            // rebuilt in the dictionary's enumeration order, not the order of the list built
            // above.
            foreach (string keyToRepeat in GeneralSettings.keysToRepeatLevelThree)
            {
                keys.Add(keyToRepeat);
            }

            var keysToRemove = gameController.hiddenObjectsDictionary.Keys.Except(keys).ToList();

            foreach (string key in keysToRemove)
            {
                gameController.hiddenObjectsDictionary.Remove(key);
            }

            keys = gameController.hiddenObjectsDictionary.Keys.ToList();
        }

        // At least four keys must remain here, otherwise the indexing throws.
        gameController.items.item1text.text = gameController.hiddenObjectsDictionary[keys[0]];
        gameController.items.item2text.text = gameController.hiddenObjectsDictionary[keys[1]];
        gameController.items.item3text.text = gameController.hiddenObjectsDictionary[keys[2]];
        gameController.items.item4text.text = gameController.hiddenObjectsDictionary[keys[3]];

        // Called once for each of the four labels.
        for (int i = 0; i < 4; i++)
            gameController.EnableCollider();

        if (GeneralSettings.currentLevel == 3)
        {
            // The first two keys of this round become the next round's repeats.
            GeneralSettings.keysToRepeatLevelThree = new List<string>()
            {   
                keys[0],
                keys[1]
            };

            // tempKeys refers to the same list as keys, so these removals also take the two repeat
            // keys out of keys.
            List<string> tempKeys = keys;

            foreach (var item in GeneralSettings.keysToRepeatLevelThree)
            {
                tempKeys.Remove(item);
            }

            // Every other key shown this round is excluded from the next round's fresh picks.
            foreach (var item in tempKeys)
            {
               GeneralSettings.keysToNotRepeatLevelThree.Add(item);
            }
        }
    }

    void Update()
    {
        // Input and win checks run only between StartGame and SetWinParameters, which clears the
        // flag so a won round is not counted again.
        if (Variables.startGame)
        {
            FindHiddenObjects();
            Win();
        }
    }

    /// <summary>
    /// Targets per game number are 4, 6, 8, 10, 12 and 12, matching the key totals StartGame leaves
    /// in each game.
    /// </summary>
    private void Win()
    {

        if (GeneralSettings.currentLevel == 3)
        {
            if (GeneralSettings.gameNumberInLevel[3] == 1)
            {
                if (gameController.numberOfHiddenObjects == 4)
                {
                    SetWinParameters();
                }
            }
            else if (GeneralSettings.gameNumberInLevel[3] == 2)
            {
                if (gameController.numberOfHiddenObjects == 6)
                {
                    SetWinParameters();
                }
            }
            else if (GeneralSettings.gameNumberInLevel[3] == 3)
            {
                if (gameController.numberOfHiddenObjects == 8)
                {
                    SetWinParameters();
                }
            }
            else if (GeneralSettings.gameNumberInLevel[3] == 4)
            {
                if (gameController.numberOfHiddenObjects == 10)
                {
                    SetWinParameters();
                }
            }
            else if (GeneralSettings.gameNumberInLevel[3] == 5)
            {
                if (gameController.numberOfHiddenObjects == 12)
                {
                    SetWinParameters();
                }
            }
            else if (GeneralSettings.gameNumberInLevel[3] == 6)
            {
                if (gameController.numberOfHiddenObjects == 12)
                {
                    SetWinParameters();
                }
            }
        }
        else
        {
            // Outside level 3, the round ends only when gameNumberInLevel[4] is 1 and the
            // controller's TimeInt reaches 0.
            if (GeneralSettings.gameNumberInLevel[4] == 1)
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
    /// Records the finished round in memory and in PlayerPrefs, then hands off to the delayed menu
    /// coroutine.
    /// </summary>
    void SetWinParameters()
    {
        Variables.startGame = false;
        
        if (GeneralSettings.currentLevel == 3)
        {
            // The game number stops at 6, so after that every round replays game 6's setup and
            // target.
            if (GeneralSettings.gameNumberInLevel[3] < 6)
                GeneralSettings.gameNumberInLevel[3] += 1;

            // The round's pointsSum accumulates into the level total, and both the total and the
            // game number are saved.
            GeneralSettings.points[3] += gameController.pointsSum;

            PlayerPrefs.SetInt("levelThreeGameNumber", GeneralSettings.gameNumberInLevel[3]);
            PlayerPrefs.SetInt("pointsInLevelThree", GeneralSettings.points[3]);
        }
        else
        {
            GeneralSettings.points[4] += gameController.pointsSum;
            GeneralSettings.gameNumberInLevel[4] = GeneralSettings.gameNumberInLevel[4];
            PlayerPrefs.SetInt("pointsInLevelThreeTA", GeneralSettings.points[4]);
        }
        
        // Coins are added on every win, for either branch above.
        GeneralSettings.coins += GeneralSettings.coinsAddedOnEndOfLevel;

        PlayerPrefs.SetInt("coins", GeneralSettings.coins);
        PlayerPrefs.Save();

        StartCoroutine(CallFinishLevelHolder());
    }

    private IEnumerator CallFinishLevelHolder()
    {
        // The 1.1 second pause comes before the combo reset and the menu change.
        yield return new WaitForSeconds(1.1f);
        
        gameController.ResetCombo();

        gameController.menuManager.ShowMenu(gameController.menus.highScoreMenu);

        gameController.scripts.highScoreScript.FinishHolderInHighScoreMenu();

        // Polls once per frame until the menu animator's layer 0 state reaches normalizedTime 1,
        // meaning the current state has played through at least once.
        while (true)
        {
            yield return null;
            stateInfo = gameController.menus.highScoreMenu.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0);
            if (stateInfo.normalizedTime >= 1)
                break;
        }

        // Deactivating this object stops Update, so no further input is handled for this round.
        gameObject.SetActive(false);
    }

    private void FindHiddenObjects()
    {
        // A find counts only when exactly one touch ends or is cancelled, so multi-finger gestures
        // never register as a tap.
        if (Input.touchCount == 1 && (Input.GetTouch(0).phase == TouchPhase.Ended || Input.GetTouch(0).phase == TouchPhase.Canceled))
        {
            // Taps are ignored while the image is being panned or zoomed.
            if (!Variables.isMovingZoomedImage && !Variables.isZooming)
            {
                string result = gameController.RaycastFunct2D(Input.mousePosition);

                // A tap on the background counts as a wrong answer; a tap on the buttons or the
                // coin shop is ignored.
                if (result.Equals("Background"))
                {
                    gameController.WrongAnswer();
                }
                else if (result.Equals("Buttons") || result.Equals("BuyCoins"))
                {
                    return;
                }
                else
                {
                    // Matching uses the GameObject name, while the dictionary and
                    // ChangeObjectInList use hiddenObjectName, so the two names must agree. The
                    // loop does not stop at the first match.
                    for (int i = 0; i < hiddenObjectsInThisGame.Length; i++)
                    {
                        if (hiddenObjectsInThisGame[i].name.Equals(result))
                        {
                            hiddenObjectsInThisGame[i].GetComponentInChildren<Animation>().Play();

                            SetBingo(result, hiddenObjectsInThisGame[i]);

                            // With its collider off, the same object cannot be counted again.
                            hiddenObjectsInThisGame[i].GetComponent<Collider2D>().enabled = false;

                            // numberOfHiddenObjects is the count that Win compares against the
                            // round target.
                            gameController.numberOfHiddenObjects += 1;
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

        // Runs every frame while the game is started, whether or not there was a tap.
        gameController.ComboByTime();
    }

    private void SetBingo(string result, GameObject hiddenObject)
    {
        // If the bingo state is already playing, it is restarted from time 0 so a quick second
        // find replays the animation from the start.
        stateInfo = gameController.bingos.bingoAnimator.GetCurrentAnimatorStateInfo(0);
        if (stateInfo.nameHash == gameController.bingos.bingoStateHash)
            gameController.bingos.bingoAnimator.Play(gameController.bingos.bingoStateHash, -1, 0f);

        gameController.bingos.bingoAnimator.Play(gameController.bingos.bingoStateHash);

        // The bingo popup sits on the child pivot when there is one, otherwise on the object's own
        // position.
        pivot = hiddenObject.transform.Find("AnimationHolder/Pivot");

        gameController.bingos.bingo.transform.position =
            (pivot != null) ? pivot.position : hiddenObject.transform.position;

        // The first active combo flag, checked from 2x up to 6x, decides the label; with none
        // active it shows X1.
        if (gameController.combos.combo2x == true)
        {
            gameController.bingos.bingoMultiplierText.text = "X2";
        }
        else if (gameController.combos.combo3x == true)
        {
            gameController.bingos.bingoMultiplierText.text = "X3";
        }
        else if (gameController.combos.combo4x == true)
        {
            gameController.bingos.bingoMultiplierText.text = "X4";
        }
        else if (gameController.combos.combo5x == true)
        {
            gameController.bingos.bingoMultiplierText.text = "X5";
        }
        else if (gameController.combos.combo6x == true)
        {
            gameController.bingos.bingoMultiplierText.text = "X6";
        }
        else
        {
            gameController.bingos.bingoMultiplierText.text = "X1";
        }
    }
}
