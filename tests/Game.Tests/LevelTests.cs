/*
 * Plays world-one levels through the typed command player and checks scoring, the clock, hints,
 * pausing, penalties and object placement. OpenCard walks from the logo to world 0 and loads one
 * level card. Cards 2, 4, 6 and 8 are played as time-attack games, and cards 0, 1, 3, 5 and 7 as
 * normal games. Tests read state in three ways: output printed by run.Type, static fields on
 * GeneralSettings and Variables, and values in PlayerPrefs, which a Restart reloads.
 */
using System.IO;
using System.Linq;
using System.Xml;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LevelTests
{
    static void OpenCard(Run run, int card)
    {
        // The closing wait lets two seconds of game time pass before the caller reads the board.
        run.Type("click GameControllerMenu.LogoHolderStartBtn", "click GameControllerMenu.LoadWorld 0", "click GameControllerMainMenu.LoadLevel " + card, "wait 2");
    }

    [Fact]
    public void EachLevelIsPlayedToItsEndAndTheCardsShowTheResult()
    {
        using (Run run = new Run())
        {
            // Level one starts 40,000 points short of its third star; the loop then expects card 0
            // to finish with three stars and every other card with two.
            PlayerPrefs.SetInt("pointsInLevelOne", GeneralSettings.pointsForThirdStarInLevel[0] - 40000);
            // Quitting and then restarting makes GeneralSettings.Load read the preset back from
            // saved data.
            run.Type("quit");
            run.Restart();
            int coins = GeneralSettings.coins;
            foreach (int card in new[] { 0, 1, 3, 5, 7 })
            {
                OpenCard(run, card);
                // Normal cards map to scenes as (card + 1) / 2 + 1 with integer division: card 0
                // gives Level 1, card 3 gives Level 3, card 7 gives Level 5.
                Assert.Equal("Level " + ((card + 1) / 2 + 1), Engine.CurrentScene);
                string[] slots = run.Slots();
                Assert.All(slots, s => Assert.NotEmpty(s));
                // The first slot must name a hidden object of the scene by its translated word,
                // which is how TapListedObject finds what to tap.
                Assert.Contains(slots[0], UnityEngine.Object.FindObjectsOfType<HiddenObject>().Select(h => h.translatedWord));
                Assert.Contains("timeText: 00:01", run.Type("wait 1", "show"));

                // The test expects a tap at this point to hit no object and to count as one wrong
                // answer.
                run.Type("tap 1990 512");
                Assert.Equal(1, (int)run.Field("numberOfWrongAnswers"));
                Assert.True(run.TapListedObject());
                // The first find scores 10,000 at X1; the second comes at X2 and lifts the sum to
                // 30,000, so it adds 20,000.
                Assert.Equal(10000, GeneralSettings.pointsSum);
                Assert.Equal("X1", GameObject.Find("bingoMultiplierText").GetComponent<Text>().text);
                // A found object leaves the list, so the slot texts must differ from the first
                // reading.
                Assert.NotEqual(slots, run.Slots());
                Assert.True(run.TapListedObject());
                Assert.Equal(30000, GeneralSettings.pointsSum);
                Assert.Equal("X2", GameObject.Find("bingoMultiplierText").GetComponent<Text>().text);

                string end = run.PlayToTheEnd();
                // Each finished game adds coinsAddedOnEndOfLevel to a running total that must
                // match the saved coins.
                coins += GeneralSettings.coinsAddedOnEndOfLevel;
                Assert.Contains("panels: highScoreMenu", end);
                Assert.Contains("pointsText: " + GeneralSettings.pointsSum.ToString("#,0"), end);
                Assert.Equal(card == 0 ? 3 : 2, GeneralSettings.starsWonInLevel[card]);
                // One finishBigStar animation exists for each star won.
                Assert.Equal(GeneralSettings.starsWonInLevel[card], UnityEngine.Object.FindObjectsOfType<Animation>().Count(a => a.name.StartsWith("finishBigStar")));
                Assert.Equal(coins, PlayerPrefs.GetInt("coins"));
                // The keys are indexed by card; time-attack positions hold empty strings and are
                // never read here.
                Assert.Equal(GeneralSettings.points[card], PlayerPrefs.GetInt(new[] { "pointsInLevelOne", "pointsInLevelTwo", "", "pointsInLevelThree", "", "pointsInLevelFour", "", "pointsInLevelFive" }[card]));
                // Each card is played once in this test, so its game number moves from the
                // starting 1 to 2.
                Assert.Equal(2, GeneralSettings.gameNumberInLevel[card]);
                run.Type("click MenuManager.LoadScene Menu", "wait 3");
            }
            string cards = run.Type("show");
            // After the loop, card 1 shows three of five stars and card 2 two, while card 3 still
            // shows its lock with the text for one star.
            Assert.Contains("card_1/starsInfo/numberOfStars: 3/5", cards);
            Assert.Equal(2, PlayerPrefs.GetInt("levelOneGameNumber"));
            Assert.Equal(1, PlayerPrefs.GetInt("levelTwoUnlocked"));
            Assert.Contains("card_2/starsInfo/numberOfStars: 2/5", cards);
            Assert.Contains("card_3/lock/unlockNextLevel: Get 1 stars to unlock", cards);
        }
    }

    [Fact]
    public void TimeAttackCountsDownFromThirtySecondsAndEndsAtZero()
    {
        using (Run run = new Run())
        {
            // Time-attack cards count down from 30 seconds: half a second in, the display reads
            // 00:29.
            foreach (int card in new[] { 2, 4, 6, 8 })
            {
                OpenCard(run, card);
                Assert.Contains("timeText: 00:29", run.Type("wait 0.5", "show"));
                run.TapListedObject();
                // After 23.5 s the clock sound is still silent, and by 25.5 s it plays, so it must
                // start within that two-second window.
                run.Type("wait 23");
                Assert.False(SoundManager.Instance.clock.isPlaying);
                run.Type("wait 2");
                Assert.True(SoundManager.Instance.clock.isPlaying);
                Assert.Null(GameObject.Find("highScoreMenu"));
                // Six more seconds take the game past 30 s; only then does the score panel show,
                // with the single find's 10,000.
                string end = run.Type("wait 6", "show");
                Assert.Contains("panels: highScoreMenu", end);
                Assert.Contains("pointsText: 10,000", end);
                Assert.Equal(10000, GeneralSettings.points[card]);
                run.Type("click MenuManager.LoadScene Menu", "wait 1");
            }
        }
    }

    [Fact]
    public void HintCostsCoinsAndMarksAListedObjectOrOpensTheCoinsDialog()
    {
        using (Run run = new Run())
        {
            OpenCard(run, 0);
            run.Type("click GameControllerLevelOne.Hint");
            // On fresh data the player has 50 coins, and one hint takes coinsForHint of them.
            Assert.Equal(50 - GeneralSettings.coinsForHint, PlayerPrefs.GetInt("coins"));
            GameObject marker = GameObject.FindGameObjectsWithTag("Hint").Single();
            // The single Hint marker must sit at the x position of an enabled Object_ collider.
            Assert.Contains(UnityEngine.Object.FindObjectsOfType<Collider2D>(), c => c.enabled && c.name.StartsWith("Object_") && c.transform.position.x == marker.transform.position.x);
            run.Type("wait 1.6");
            // The marker is gone again within 1.6 seconds of game time.
            Assert.Empty(GameObject.FindGameObjectsWithTag("Hint"));

            // After these hints the coins are at zero and the last one opens videoForCoinsMenu
            // instead of marking an object.
            run.Type("click GameControllerLevelOne.Hint", "wait 2", "click GameControllerLevelOne.Hint");
            Assert.Equal(0, GeneralSettings.coins);
            Assert.Contains("panels: videoForCoinsMenu", run.Type("show"));
            string after = run.Type("click GameControllerLevelOne.VideoForCoinsYes", "wait 1", "show");
            Assert.Contains("panels: gamePlayMenu", after);
            Assert.Contains("board: ", after);
            // Watching the video from zero coins leaves exactly coinsForVideo coins, and a listed
            // object can be found again.
            Assert.Equal(BannerAndInterstital.coinsForVideo, GeneralSettings.coins);
            Assert.True(run.TapListedObject());

            // A time-attack game and a later game of level 2 also show the board again.
            run.Type("click MenuManager.LoadScene Menu", "click GameControllerMainMenu.LoadLevel 2", "wait 2");
            // Card 2 is level two's time attack; three hints there lead to the coins dialog, which
            // is answered Yes.
            run.Type("click GameControllerLevelTwo.Hint", "wait 2", "click GameControllerLevelTwo.Hint", "wait 2", "click GameControllerLevelTwo.Hint");
            Assert.Contains("board: ", run.Type("click GameControllerLevelTwo.VideoForCoinsYes", "wait 1", "show"));
            // Setting the game number to 2 by hand makes card 1 load a later game of level two;
            // with coins at 0, its first hint opens the dialog.
            GeneralSettings.gameNumberInLevel[1] = 2;
            GeneralSettings.coins = 0;
            run.Type("click MenuManager.LoadScene Menu", "click GameControllerMainMenu.LoadLevel 1", "wait 2", "click GameControllerLevelTwo.Hint");
            after = run.Type("click GameControllerLevelTwo.VideoForCoinsNo", "wait 1", "show");
            Assert.Contains("board: ", after);
            Assert.Equal(0, GeneralSettings.coins);

            // Every time-attack card must show the board and run a single clock after either
            // answer, given right after the dialog opens.
            foreach (int card in new[] { 2, 4, 6, 8 })
            {
                run.Type("click MenuManager.LoadScene Menu", "click GameControllerMainMenu.LoadLevel " + card, "wait 2");
                run.AnswerTheCoinsDialogAtOnce("GameControllerLevel" + new[] { "Two", "Three", "Four", "Five" }[card / 2 - 1]);
            }
        }
    }

    [Fact]
    public void PauseAndBackKeyStopAndRestartPlayAndTheClock()
    {
        using (Run run = new Run())
        {
            OpenCard(run, 3);
            Text clock = (Text)run.Field("timeText");
            // PauseGame switches to pauseMenu, and the clock text must not change during three
            // seconds of pause.
            Assert.Contains("panels: pauseMenu", run.Type("click GameControllerLevelThree.PauseGame", "wait 1.1", "show"));
            string paused = clock.text;
            run.Type("wait 3");
            Assert.Equal(paused, clock.text);
            Assert.Contains("panels: gamePlayMenu", run.Type("click GameControllerLevelThree.ResumeGame", "show"));
            run.Type("wait 2.1");
            Assert.NotEqual(paused, clock.text);
            // Escape toggles the pause and clears Variables.startGame; a second Escape resumes
            // play and sets the flag again.
            Assert.Contains("panels: pauseMenu", run.Type("key Escape", "show"));
            Assert.False(Variables.startGame);
            Assert.Contains("panels: gamePlayMenu", run.Type("key Escape", "wait 0.1", "show"));
            Assert.True(Variables.startGame);
            // Resumed at once, the paused clock stops and only the new one runs.
            Assert.Equal(4, run.ClockMoves("click GameControllerLevelThree.PauseGame", "click GameControllerLevelThree.ResumeGame", "wait 4"));
            Assert.Contains("board: ", run.Type("show"));
        }
    }

    [Fact]
    public void FiveQuickMissesOpenThePenaltyAndPlayResumesByItself()
    {
        using (Run run = new Run())
        {
            OpenCard(run, 5);
            // Four misses, then a 2.1-second gap and a fifth miss: the spaced-out misses must not
            // open the penalty.
            run.Type("tap 1990 512", "tap 1990 512", "tap 1990 512", "tap 1990 512", "wait 2.1", "tap 1990 512");
            Assert.Contains("panels: gamePlayMenu", run.Type("show"));
            // The last miss above and these four make five misses close together, which opens
            // penaltyPauseMenu with a countdown from 5.
            run.Type("tap 1990 512", "tap 1990 512", "tap 1990 512", "tap 1990 512", "wait 0.1");
            string penalty = run.Type("show");
            Assert.Contains("panels: penaltyPauseMenu", penalty);
            Assert.Contains("countdownText: 5", penalty);
            Assert.False(Variables.startGame);
            // After 5.5 seconds the penalty has ended by itself, and a find scores as usual.
            Assert.Contains("panels: gamePlayMenu", run.Type("wait 5.5", "show"));
            Assert.True(Variables.startGame);
            Assert.True(run.TapListedObject());
            Assert.Equal(10000, GeneralSettings.pointsSum);
        }
    }

    [Fact]
    public void LevelOneObjectsStandWhereTheCoordinatesFilePutsThem()
    {
        using (Run run = new Run())
        {
            OpenCard(run, 0);
            XmlDocument file = new XmlDocument();
            file.Load(Path.Combine(System.AppContext.BaseDirectory, "Resources/XML/Coordinates/Coordinates_Level_1.xml"));
            XmlNodeList layers = file.GetElementsByTagName("layer");
            // Layer 0 is skipped; layer i gives the position of Object_i.
            for (int i = 1; i < layers.Count; i++)
            {
                Vector3 position = GameObject.Find("HiddenObjects").transform.Find("Object_" + i).position;
                // File coordinates map to world units as (X − 1024) / 100 and −(Y − 512) / 100,
                // compared to 3 decimals: X = 1224, Y = 412 gives (2, 1).
                Assert.Equal((float.Parse(layers[i].Attributes["X"].Value) - 1024) / 100, position.x, 3);
                Assert.Equal(-(float.Parse(layers[i].Attributes["Y"].Value) - 512) / 100, position.y, 3);
            }
            // The file lists 42 objects for level one.
            Assert.Equal(42, layers.Count - 1);
        }
    }
}
