/*
 * Holds the flags shared by menus and levels, and the unlock state of levels and worlds as int
 * arrays in which 1 marks an open entry. Keys that were never saved read back as 0. Load can be
 * called again to reset every flag and reread the unlock keys.
 */
using UnityEngine;

/// <summary>
/// State shared between the scenes. Load, run by the static constructor, sets the starting values and
/// reads the unlock flags back from PlayerPrefs; index 0 of each is open from the start.
/// </summary>
public static class Variables
{
    public static bool startGame;
    public static bool pauseOn;
    public static bool isZooming;
    public static bool isMovingZoomedImage;
    public static bool settingsWorlds;
    public static bool settingsLevels;
    public static bool isLevelImageLoaded;
    public static bool worldsOn;
    public static bool settingsOn;
    public static bool mainMenuOn;
    public static bool firstRun;

    public static int[] isLevelUnlocked;
    public static int[] isWorld2LevelUnlocked;
    public static int[] isWorldUnlocked;

    /// <summary>
    /// World one has no key for level one because index 0 is always open; these keys fill indexes 1
    /// to 8 in this order.
    /// </summary>
    private static readonly string[] levelKeys = { "levelTwoUnlocked", "levelTwoTAUnlocked", "levelThreeUnlocked", "levelThreeTAUnlocked", "levelFourUnlocked", "levelFourTAUnlocked", "levelFiveUnlocked", "levelFiveTAUnlocked" };
    /// <summary>
    /// These fill indexes 1 to 9: "levelSixTAUnlocked" is 1 and "levelTenTAUnlocked" is 9.
    /// </summary>
    private static readonly string[] world2LevelKeys = { "levelSixTAUnlocked", "levelSevenUnlocked", "levelSevenTAUnlocked", "levelEightUnlocked", "levelEightTAUnlocked", "levelNineUnlocked", "levelNineTAUnlocked", "levelTenUnlocked", "levelTenTAUnlocked" };

    static Variables()
    {
        Load();
    }

    public static void Load()
    {
        // Clears pause, zoom and menu state, so calling Load during play resets these flags too.
        startGame = pauseOn = isZooming = isMovingZoomedImage = settingsWorlds = settingsLevels = false;
        isLevelImageLoaded = worldsOn = settingsOn = mainMenuOn = false;
        // Set to true on every Load rather than read back from PlayerPrefs.
        firstRun = true;
        isLevelUnlocked = new int[9];
        isWorld2LevelUnlocked = new int[10];
        isWorldUnlocked = new int[2];
        // A chained assignment: all three arrays get 1 at index 0.
        isLevelUnlocked[0] = isWorld2LevelUnlocked[0] = isWorldUnlocked[0] = 1;
        for (int i = 0; i < levelKeys.Length; i++)
        {
            // The offset keeps index 0 open: i = 0 reads "levelTwoUnlocked" into index 1.
            isLevelUnlocked[i + 1] = PlayerPrefs.GetInt(levelKeys[i]);
        }
        for (int i = 0; i < world2LevelKeys.Length; i++)
        {
            isWorld2LevelUnlocked[i + 1] = PlayerPrefs.GetInt(world2LevelKeys[i]);
        }
        // World two stays locked (0) until its key has been saved.
        isWorldUnlocked[1] = PlayerPrefs.GetInt("worldTwoUnlocked");
    }
}
