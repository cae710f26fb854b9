/*
 * Static store shared by every scene: coins, the current world and level, per-slot points and game
 * numbers for both worlds, and the star thresholds those points are checked against. CountStars
 * indexes the points arrays that Load allocates, so Load has to run first, which the static
 * constructor ensures. HighScoreMenu calls CountStars again after a game's points are added, to
 * refresh the star and fill arrays. Nothing in this class writes PlayerPrefs, so saving is left to
 * its callers.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Game settings and the saved progress. Load, run by the static constructor before any script reads
/// a field, sets the starting values and reads every saved PlayerPrefs key back; stars and fills are
/// not saved but counted from the points.
/// </summary>
public static class GeneralSettings
{
    // Plain game settings
    public static int coins;
    /// <summary>
    /// Price of a hint in coins; Load never touches it, so this initial value holds for the whole
    /// run.
    /// </summary>
    public static int coinsForHint = 25;
    public static int coinsAddedOnEndOfLevel = 10;

    /// <summary>
    /// Index into the world-one slot arrays, read by HighScoreMenu when currentWorld is 0.
    /// </summary>
    public static int currentLevel;
    /// <summary>
    /// HighScoreMenu treats 0 as world one and any other value as world two.
    /// </summary>
    public static int currentWorld;
    /// <summary>
    /// Index into the world-two slot arrays.
    /// </summary>
    public static int world2CurrentLevel;
    public static int numberOfStarts;
    public static int numberOfUnlockedLevelInWorldOne;
    public static int numberOfUnlockedLevelInWorldTwo;
    /// <summary>
    /// Points of the game just played in world one, formatted by HighScoreMenu as "#,0", so 120000
    /// shows as 120,000.
    /// </summary>
    public static int pointsSum;
    public static int world2PointsSum;
    /// <summary>
    /// Load sets this to false instead of reading it back, so it starts false on every load.
    /// </summary>
    public static bool bannerShown;

    // World 1: level 1, then levels 2-5 each normal and time attack
    public static int[] gameNumberInLevel;
    /// <summary>
    /// Nine slots: index 0 for level one, then a normal and a time-attack pair for each of levels
    /// 2-5, in the order of pointsKeys.
    /// </summary>
    public static int[] points;
    /// <summary>
    /// Sized to match points; CountStars overwrites every slot with a value from 0 to 5.
    /// </summary>
    public static int[] starsWonInLevel = new int[9];
    /// <summary>
    /// Star count divided by 5, so it runs from 0 to 1 in steps of 0.2.
    /// </summary>
    public static float[] fillAmountForStarsByLevel = new float[9];
    /// <summary>
    /// Each threshold array is indexed by the same slot as points; here every slot has the same
    /// values.
    /// </summary>
    public static int[] pointsForFirstStarInLevel = { 30000, 30000, 30000, 30000, 30000, 30000, 30000, 30000, 30000 };
    public static int[] pointsForSecondStarInLevel = { 100000, 100000, 100000, 100000, 100000, 100000, 100000, 100000, 100000 };
    public static int[] pointsForThirdStarInLevel = { 200000, 200000, 200000, 200000, 200000, 200000, 200000, 200000, 200000 };
    public static int[] pointsForFourthStarInLevel = { 350000, 350000, 350000, 350000, 350000, 350000, 350000, 350000, 350000 };
    /// <summary>
    /// The five thresholds are checked independently, so a slot's star count is the number of
    /// thresholds its points reach.
    /// </summary>
    public static int[] pointsForFifthStarInLevel = { 500000, 500000, 500000, 500000, 500000, 500000, 500000, 500000, 500000 };

    // World 2: levels 6-10 each normal and time attack
    public static int[] world2GameNumberInLevel;
    /// <summary>
    /// Ten slots: a normal and a time-attack pair for each of levels 6-10, in the order of
    /// world2PointsKeys.
    /// </summary>
    public static int[] world2Points;
    public static int[] world2StarsWonInLevel = new int[10];
    public static float[] world2FillAmountForStarsByLevel = new float[10];
    public static int[] world2PointsForFirstStarInLevel = { 30000, 30000, 30000, 30000, 30000, 30000, 30000, 30000, 30000, 30000 };
    public static int[] world2PointsForSecondStarInLevel = { 100000, 100000, 100000, 100000, 100000, 100000, 100000, 100000, 100000, 100000 };
    public static int[] world2PointsForThirdStarInLevel = { 200000, 200000, 200000, 200000, 200000, 200000, 200000, 200000, 200000, 200000 };
    public static int[] world2PointsForFourthStarInLevel = { 350000, 350000, 350000, 350000, 350000, 350000, 350000, 350000, 350000, 350000 };
    public static int[] world2PointsForFifthStarInLevel = { 500000, 500000, 500000, 500000, 500000, 500000, 500000, 500000, 500000, 500000 };

    /// <summary>
    /// Two entries, one for each world, read from PlayerPrefs; CountStars does not touch them.
    /// </summary>
    public static int[] starsInWorld;

    // Keys of the objects carried into the next game of a level, and of those not to show again
    public static List<string> keysToRepeatLevelOne, keysToNotRepeatLevelOne;
    public static List<string> keysToRepeatLevelTwo, keysToNotRepeatLevelTwo;
    public static List<string> keysToRepeatLevelThree, keysToNotRepeatLevelThree;
    public static List<string> keysToRepeatLevelFour, keysToNotRepeatLevelFour;
    public static List<string> keysToRepeatLevelFive, keysToNotRepeatLevelFive;
    public static List<string> keysToRepeatLevelSix, keysToNotRepeatLevelSix;
    public static List<string> keysToRepeatLevelSeven, keysToNotRepeatLevelSeven;
    public static List<string> keysToRepeatLevelEight, keysToNotRepeatLevelEight;
    public static List<string> keysToRepeatLevelNine, keysToNotRepeatLevelNine;
    public static List<string> keysToRepeatLevelTen, keysToNotRepeatLevelTen;

    /// <summary>
    /// The position of each key here fixes its slot index in points; a tenth key would make Load
    /// index past the end of the nine-slot array.
    /// </summary>
    private static readonly string[] pointsKeys = { "pointsInLevelOne", "pointsInLevelTwo", "pointsInLevelTwoTA", "pointsInLevelThree", "pointsInLevelThreeTA", "pointsInLevelFour", "pointsInLevelFourTA", "pointsInLevelFive", "pointsInLevelFiveTA" };
    private static readonly string[] world2PointsKeys = { "pointsInLevelSix", "pointsInLevelSixTA", "pointsInLevelSeven", "pointsInLevelSevenTA", "pointsInLevelEight", "pointsInLevelEightTA", "pointsInLevelNine", "pointsInLevelNineTA", "pointsInLevelTen", "pointsInLevelTenTA" };
    /// <summary>
    /// One key for each level of world one, mapped onto the normal slots by the index rule in Load.
    /// </summary>
    private static readonly string[] gameNumberKeys = { "levelOneGameNumber", "levelTwoGameNumber", "levelThreeGameNumber", "levelFourGameNumber", "levelFiveGameNumber" };
    private static readonly string[] world2GameNumberKeys = { "levelSixGameNumber", "levelSevenGameNumber", "levelEightGameNumber", "levelNineGameNumber", "levelTenGameNumber" };

    /// <summary>
    /// Static field initializers run before this body, so the threshold arrays, star arrays and key
    /// arrays already exist when Load calls CountStars.
    /// </summary>
    static GeneralSettings()
    {
        Load();
    }

    /// <summary>
    /// Can be called again to reload from PlayerPrefs; it allocates new arrays and lists, so
    /// references taken earlier keep pointing at the old ones.
    /// </summary>
    public static void Load()
    {
        // A missing key gives a new player 50 coins.
        coins = PlayerPrefs.GetInt("coins", 50);
        numberOfStarts = PlayerPrefs.GetInt("numberOfStarts");
        currentWorld = PlayerPrefs.GetInt("world");
        currentLevel = PlayerPrefs.GetInt("level");
        world2CurrentLevel = PlayerPrefs.GetInt("world2Level");
        // A missing key gives one unlocked level in each world.
        numberOfUnlockedLevelInWorldOne = PlayerPrefs.GetInt("numberOfUnlockedLevelInWorldOne", 1);
        numberOfUnlockedLevelInWorldTwo = PlayerPrefs.GetInt("numberOfUnlockedLevelInWorldTwo", 1);
        bannerShown = false;
        points = new int[9];
        world2Points = new int[10];
        // Every slot starts at game 1; time-attack slots keep this value because no key is read
        // for them.
        gameNumberInLevel = new int[] { 1, 1, 1, 1, 1, 1, 1, 1, 1 };
        world2GameNumberInLevel = new int[] { 1, 1, 1, 1, 1, 1, 1, 1, 1, 1 };
        keysToRepeatLevelOne = new List<string>();
        keysToNotRepeatLevelOne = new List<string>();
        keysToRepeatLevelTwo = new List<string>();
        keysToNotRepeatLevelTwo = new List<string>();
        keysToRepeatLevelThree = new List<string>();
        keysToNotRepeatLevelThree = new List<string>();
        keysToRepeatLevelFour = new List<string>();
        keysToNotRepeatLevelFour = new List<string>();
        keysToRepeatLevelFive = new List<string>();
        keysToNotRepeatLevelFive = new List<string>();
        keysToRepeatLevelSix = new List<string>();
        keysToNotRepeatLevelSix = new List<string>();
        keysToRepeatLevelSeven = new List<string>();
        keysToNotRepeatLevelSeven = new List<string>();
        keysToRepeatLevelEight = new List<string>();
        keysToNotRepeatLevelEight = new List<string>();
        keysToRepeatLevelNine = new List<string>();
        keysToNotRepeatLevelNine = new List<string>();
        keysToRepeatLevelTen = new List<string>();
        keysToNotRepeatLevelTen = new List<string>();
        starsInWorld = new int[2];
        starsInWorld[0] = PlayerPrefs.GetInt("starsInWorldOne");
        starsInWorld[1] = PlayerPrefs.GetInt("starsInWorldTwo");

        // Both loops run over the key arrays, so a key that was never saved reads back as 0
        // points.
        for (int i = 0; i < pointsKeys.Length; i++)
        {
            points[i] = PlayerPrefs.GetInt(pointsKeys[i]);
        }
        for (int i = 0; i < world2PointsKeys.Length; i++)
        {
            world2Points[i] = PlayerPrefs.GetInt(world2PointsKeys[i]);
        }
        // Only the normal slots have a game number: 0, 1, 3, 5, 7 in world 1 and 0, 2, 4, 6, 8 in world 2.
        for (int i = 0; i < gameNumberKeys.Length; i++)
        {
            // i == 0 is handled apart because level one has no time-attack slot: 2 * i - 1 would
            // give -1; for i = 2 the formula gives slot 3.
            gameNumberInLevel[i == 0 ? 0 : 2 * i - 1] = PlayerPrefs.GetInt(gameNumberKeys[i], 1);
            world2GameNumberInLevel[2 * i] = PlayerPrefs.GetInt(world2GameNumberKeys[i], 1);
        }
        // Runs last, once the points it reads have been loaded.
        CountStars();
    }

    /// <summary>
    /// Stars of every level slot: one for each threshold its points reach; the fill is stars / 5.
    /// </summary>
    public static void CountStars()
    {
        // The threshold, star and fill arrays must hold at least points.Length (9) entries.
        for (int i = 0; i < points.Length; i++)
        {
            starsWonInLevel[i] = StarsFor(points[i], pointsForFirstStarInLevel[i], pointsForSecondStarInLevel[i], pointsForThirdStarInLevel[i], pointsForFourthStarInLevel[i], pointsForFifthStarInLevel[i]);
            // For example, 120000 points reach 30000 and 100000 but not 200000, giving 2 stars and
            // a fill of 0.4.
            fillAmountForStarsByLevel[i] = starsWonInLevel[i] / 5f;
        }
        // The same count for world two over its ten slots.
        for (int i = 0; i < world2Points.Length; i++)
        {
            world2StarsWonInLevel[i] = StarsFor(world2Points[i], world2PointsForFirstStarInLevel[i], world2PointsForSecondStarInLevel[i], world2PointsForThirdStarInLevel[i], world2PointsForFourthStarInLevel[i], world2PointsForFifthStarInLevel[i]);
            world2FillAmountForStarsByLevel[i] = world2StarsWonInLevel[i] / 5f;
        }
    }

    /// <summary>
    /// Counts every threshold the points reach rather than stopping at the first one missed, so the
    /// order of the thresholds does not change the result.
    /// </summary>
    static int StarsFor(int points, params int[] thresholds)
    {
        int stars = 0;
        foreach (int threshold in thresholds)
        {
            // A score equal to a threshold counts: 30000 gives 1 star, 29999 gives 0 and 500000
            // gives 5.
            if (points >= threshold)
            {
                stars++;
            }
        }
        return stars;
    }
}
