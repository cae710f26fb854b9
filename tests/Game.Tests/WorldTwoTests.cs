/*
 * Repeats the world-one checks for world two: full games on its normal cards, time-attack
 * countdowns, hints with the coins dialog, pause, penalty and the world-map star total. OpenCard
 * goes through LoadWorld 1 and LoadLevelWorldTwo. Here even cards are normal games and odd cards
 * time-attack ones. Results are read from the world2 fields of GeneralSettings and from
 * PlayerPrefs.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class WorldTwoTests
{
    static void OpenCard(Run run, int card)
    {
        run.Type("click GameControllerMenu.LogoHolderStartBtn", "click GameControllerMenu.LoadWorld 1", "click GameControllerMainMenu2.LoadLevelWorldTwo " + card, "wait 2");
    }

    /// <summary>
    /// Both tables are indexed by card; the odd, time-attack positions hold empty strings and are
    /// never read.
    /// </summary>
    static readonly string[] pointsKeys = { "pointsInLevelSix", "", "pointsInLevelSeven", "", "pointsInLevelEight", "", "pointsInLevelNine", "", "pointsInLevelTen" };
    static readonly string[] gameNumberKeys = { "levelSixGameNumber", "", "levelSevenGameNumber", "", "levelEightGameNumber", "", "levelNineGameNumber", "", "levelTenGameNumber" };

    [Fact]
    public void EachLevelIsPlayedToItsEndAndTheCardsShowTheResult()
    {
        using (Run run = new Run())
        {
            // Level six starts 40,000 points short of its third star; card 0 is then expected to
            // end at three stars and the other cards at two.
            PlayerPrefs.SetInt("pointsInLevelSix", GeneralSettings.world2PointsForThirdStarInLevel[0] - 40000);
            run.Type("quit");
            run.Restart();
            int coins = GeneralSettings.coins;
            foreach (int card in new[] { 0, 2, 4, 6, 8 })
            {
                OpenCard(run, card);
                // Normal card c opens Level c / 2 + 6: card 0 is Level 6, card 8 is Level 10.
                Assert.Equal("Level " + (card / 2 + 6), Engine.CurrentScene);
                string[] slots = run.Slots();
                Assert.All(slots, s => Assert.NotEmpty(s));
                run.Type("tap 1990 512");
                Assert.Equal(1, (int)run.Field("numberOfWrongAnswers"));
                Assert.True(run.TapListedObject());
                Assert.True(run.TapListedObject());
                // Two finds give 10,000 plus 20,000 at X2.
                Assert.Equal(30000, GeneralSettings.world2PointsSum);
                Assert.Equal("X2", GameObject.Find("bingoMultiplierText").GetComponent<Text>().text);
                Assert.NotEqual(slots, run.Slots());

                string end = run.PlayToTheEnd();
                coins += GeneralSettings.coinsAddedOnEndOfLevel;
                Assert.Contains("panels: highScoreMenu", end);
                // Each full game here ends with 100,000 points on the score panel.
                Assert.Contains("pointsText: 100,000", end);
                Assert.Equal(card == 0 ? 3 : 2, GeneralSettings.world2StarsWonInLevel[card]);
                // The fill is 0.2 per star, so three stars give 0.6.
                Assert.Equal(0.2f * GeneralSettings.world2StarsWonInLevel[card], GeneralSettings.world2FillAmountForStarsByLevel[card]);
                Assert.Equal(GeneralSettings.world2StarsWonInLevel[card], UnityEngine.Object.FindObjectsOfType<Animation>().Count(a => a.name.StartsWith("finishBigStar")));
                Assert.Equal(coins, PlayerPrefs.GetInt("coins"));
                Assert.Equal(GeneralSettings.world2Points[card], PlayerPrefs.GetInt(pointsKeys[card]));
                // One game played moves each game number to 2.
                Assert.Equal(2, PlayerPrefs.GetInt(gameNumberKeys[card]));
                run.Type("click MenuManager.LoadScene Menu", "wait 3");
            }
            string cards = run.Type("show");
            Assert.Contains("levelMenu_2/card_1/starsInfo/numberOfStars: 3/5", cards);
            Assert.Contains("levelMenu_2/card_2/starsInfo/numberOfStars: 0/5", cards);
            Assert.Contains("levelMenu_2/card_3/lock/unlockNextLevel: Get 3 stars to unlock", cards);
            // Playing the levels also saves level six's time attack as unlocked.
            Assert.Equal(1, PlayerPrefs.GetInt("levelSixTAUnlocked"));
        }
    }

    [Fact]
    public void TimeAttackCountsDownFromThirtySecondsAndEndsAtZero()
    {
        using (Run run = new Run())
        {
            // Odd cards count down from 30 seconds: 25.5 s in, the clock sound plays, and after
            // 31.5 s the display stops at 00:00 with the score panel open.
            foreach (int card in new[] { 1, 3, 5, 7, 9 })
            {
                OpenCard(run, card);
                Text clock = (Text)run.Field("timeText");
                run.Type("wait 0.5");
                Assert.Equal("00:29", clock.text);
                run.TapListedObject();
                run.Type("wait 25");
                Assert.True(SoundManager.Instance.clock.isPlaying);
                string end = run.Type("wait 6", "show");
                Assert.Equal("00:00", clock.text);
                Assert.Contains("panels: highScoreMenu", end);
                // The single find in the game gives 10,000.
                Assert.Equal(10000, GeneralSettings.world2Points[card]);
                run.Type("click MenuManager.LoadScene Menu", "wait 1");
            }
        }
    }

    [Fact]
    public void HintCoinsDialogPauseAndPenaltyWorkAsInWorldOne()
    {
        using (Run run = new Run())
        {
            // Card 5 is level eight's time attack, run by GameControllerLevelEight.
            OpenCard(run, 5);
            run.Type("click GameControllerLevelEight.Hint");
            Assert.Single(GameObject.FindGameObjectsWithTag("Hint"));
            // Two more hints bring up the coins dialog; accepting leaves exactly coinsForVideo
            // coins.
            run.Type("wait 2", "click GameControllerLevelEight.Hint", "wait 2", "click GameControllerLevelEight.Hint");
            Assert.Contains("panels: videoForCoinsMenu", run.Type("show"));
            string after = run.Type("click GameControllerLevelEight.VideoForCoinsYes", "wait 1", "show");
            Assert.Contains("board: ", after);
            Assert.Equal(BannerAndInterstital.coinsForVideo, GeneralSettings.coins);
            foreach (int card in new[] { 1, 3, 5, 7, 9 })
            {
                run.Type("click MenuManager.LoadScene Menu", "click GameControllerMainMenu2.LoadLevelWorldTwo " + card, "wait 2");
                // card / 2 picks the controller: card 1 gives Six, card 9 gives Ten.
                run.AnswerTheCoinsDialogAtOnce("GameControllerLevel" + new[] { "Six", "Seven", "Eight", "Nine", "Ten" }[card / 2]);
            }

            // Card 6 is level nine's normal game: Escape pauses and resumes it, and five quick
            // misses open the penalty, which ends by itself within 5.5 seconds.
            run.Type("click MenuManager.LoadScene Menu", "click GameControllerMainMenu2.LoadLevelWorldTwo 6", "wait 2");
            Assert.Contains("panels: pauseMenu", run.Type("key Escape", "show"));
            Assert.Contains("panels: gamePlayMenu", run.Type("key Escape", "wait 0.1", "show"));
            run.Type("tap 1990 512", "tap 1990 512", "tap 1990 512", "tap 1990 512", "tap 1990 512", "wait 0.1");
            Assert.Contains("panels: penaltyPauseMenu", run.Type("show"));
            Assert.Contains("panels: gamePlayMenu", run.Type("wait 5.5", "show"));
            Assert.True(Variables.startGame);
        }
    }

    [Fact]
    public void WorldMapShowsWorldTwosStarsOutOfFifty()
    {
        using (Run run = new Run())
        {
            PlayerPrefs.SetInt("world", 1);
            // Level six at its fourth-star threshold gives 4 of world two's 50 stars on the map.
            PlayerPrefs.SetInt("pointsInLevelSix", GeneralSettings.world2PointsForFourthStarInLevel[0]);
            run.Type("quit");
            run.Restart();
            Assert.Contains("worldTwoStars: 4/50", run.Type("click GameControllerMenu.LogoHolderStartBtn", "wait 1", "show"));
        }
    }
}
