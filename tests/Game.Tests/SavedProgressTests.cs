/*
 * Writes saved values in one run and checks that the next run's GeneralSettings and Variables read
 * them back into the right array slots. It also checks that star counts and fill amounts follow
 * the point thresholds.
 */
using UnityEngine;
using Xunit;

public class SavedProgressTests
{
    [Fact]
    public void ProgressWrittenInOneRunComesBackInTheNext()
    {
        using (Run run = new Run())
        {
            // On fresh data, game numbers start at 1 and only world one is unlocked.
            Assert.Equal(1, GeneralSettings.gameNumberInLevel[3]);
            Assert.Equal(new[] { 1, 0 }, Variables.isWorldUnlocked);
            PlayerPrefs.SetInt("coins", 120);
            // Each key lands in one slot: level three time attack in points[4], level ten time
            // attack in world2Points[9], level four's game number in gameNumberInLevel[5], level
            // eight's in world2GameNumberInLevel[4], level five time attack in isLevelUnlocked[8],
            // level six time attack in isWorld2LevelUnlocked[1].
            PlayerPrefs.SetInt("pointsInLevelThreeTA", 45000);
            PlayerPrefs.SetInt("pointsInLevelTenTA", 250000);
            PlayerPrefs.SetInt("levelFourGameNumber", 3);
            PlayerPrefs.SetInt("levelEightGameNumber", 4);
            PlayerPrefs.SetInt("levelFiveTAUnlocked", 1);
            PlayerPrefs.SetInt("levelSixTAUnlocked", 1);
            PlayerPrefs.SetInt("worldTwoUnlocked", 1);
            PlayerPrefs.SetInt("numberOfUnlockedLevelInWorldOne", 4);
            run.Type("quit");

            run.Restart();

            Assert.Equal(120, GeneralSettings.coins);
            Assert.Equal(45000, GeneralSettings.points[4]);
            Assert.Equal(250000, GeneralSettings.world2Points[9]);
            Assert.Equal(3, GeneralSettings.gameNumberInLevel[5]);
            Assert.Equal(4, GeneralSettings.world2GameNumberInLevel[4]);
            Assert.Equal(1, Variables.isLevelUnlocked[8]);
            Assert.Equal(1, Variables.isWorld2LevelUnlocked[1]);
            Assert.Equal(1, Variables.isWorldUnlocked[1]);
            Assert.Equal(4, GeneralSettings.numberOfUnlockedLevelInWorldOne);
        }
    }

    [Fact]
    public void StarsAndFillsFollowTheThresholds()
    {
        using (Run run = new Run())
        {
            // Four finds at 10,000 each must be enough for the first star.
            Assert.True(GeneralSettings.pointsForFirstStarInLevel[0] <= 4 * 10000, "the first star is reachable in one game");
            PlayerPrefs.SetInt("pointsInLevelOne", GeneralSettings.pointsForThirdStarInLevel[0]);
            // One point under the first star gives no star; one point over the fifth gives five
            // stars and a full fill of 1.
            PlayerPrefs.SetInt("pointsInLevelTwo", GeneralSettings.pointsForFirstStarInLevel[1] - 1);
            PlayerPrefs.SetInt("pointsInLevelSevenTA", GeneralSettings.world2PointsForFifthStarInLevel[3] + 1);
            run.Type("quit");

            run.Restart();

            Assert.Equal(3, GeneralSettings.starsWonInLevel[0]);
            // Three stars fill 0.6.
            Assert.Equal(0.6f, GeneralSettings.fillAmountForStarsByLevel[0]);
            Assert.Equal(0, GeneralSettings.starsWonInLevel[1]);
            Assert.Equal(5, GeneralSettings.world2StarsWonInLevel[3]);
            Assert.Equal(1f, GeneralSettings.world2FillAmountForStarsByLevel[3]);
        }
    }
}
