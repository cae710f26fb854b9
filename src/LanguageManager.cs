/*
 * Keeps every on-screen text of the current language in public static string fields. It refills
 * them from a JSON object whose keys are the field names, read from a TextAsset under
 * Resources/Languages. The static constructor loads the saved language on first use of the class.
 * Load rereads the saved choice and RefreshJSON reloads choosenLanguage, so either can be called
 * again after the language changes. The three serializable classes hold groups of Text references
 * and contain no logic.
 */
using System.Collections.Generic;
using System.Text.Json;
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class Logo {
  public Text hiddenObjectText;
  public Text gameText;
  public Text startButton;
  public Text freeSimilarGames;
}

[System.Serializable]
public class WorldsTexts {
  public Text[] lockTexts;
  public Text[] playButtons;
}

[System.Serializable]
public class LevelsTexts {
  public Text[] lockTexts;
  public Text[] pointsToNextStars;
  public Text[] playButtons;
}

/// <summary>
/// The texts of the chosen language. RefreshJSON reads them from the language's file in
/// Resources/Languages, one value for each field of the same name.
/// </summary>
public static class LanguageManager
{
    // Saved under "choosenLanguage"; English at a first start.
    public static string choosenLanguage;

    /// <summary>
    /// Field names must match the JSON keys exactly, case included, because lookup is by name. For
    /// example, Dartboard and dartBoard are separate fields filled from separate keys. A field with
    /// no key in the file keeps its earlier value, which is null before the first load.
    /// </summary>
    public static string Airboard, Apron, Avocados, BasketballBasket, Bellows, Belt, BongoDrum, BoxendWrench, Chest, Cleaver;
    public static string Clew, Clews, CocktailUmbrella, CoconutShake, CompassDrawingTool, Dartboard, Darts, DecorativeFlags;
    public static string DivingHelmet, Donuts, Figurine, FrogSticker, GasMask, Gold, HALLOWEEN, HeadSculpture, HorseShoe;
    public static string Jar, LittleTree, Lute, MagicWand, MapleLeaf, OldPhoto, Pelican, Popcorn, Rose, SafetyHelmet;
    public static string Scooter, Scythe, SheepSticker, Signpost, SpiderWeb, Tassel, TeslaBall, Thermometer, TreeHO, VoodooDoll;
    public static string Wagon, Waves, Weight, WitchHat, accordion, alarmClock, anchor, apple, arrow, axe, babyStroller;
    public static string backpack, banana, barrel, baseballBat, baseballGlove, basketball, beachBall, bee, beetle, bell;
    public static string bicycle, billiardBall, binoculars, birdHouse, blueVase, books, boot, boots, bottle, bow, bowlingBall;
    public static string bowlingPin, broom, bucket, bunny, butterfly, cactus, cake, cameraHO, candyCane, cannon, car;
    public static string carrot, cat, cello, ceramicPiggy, chain, chair, cheese, chessPiece, clock, clothesHanger, clothespin;
    public static string cocktail, compass, corn, crab, crown, cupcake, dartBoard, deerMantelplace, dice, discoball, djembe;
    public static string dog, domino, dragonfly, drill, drum, dynamite, elephant, eye, feather, fireExtinguisher, fishingRod;
    public static string flower, flute, football, freeSimilarGames, frog, garlic, giraffe, globe, goblet, goldenFrame;
    public static string gramophone, grater, guitar, hamburger, hammer, hand, handFan, handcuffs, handsaw, hat, headphones;
    public static string helmet, hiddenObject, horn, horse, hotAirBalloon, hourglass, iceCream, iceSkates, juice, key;
    public static string knife, ladder, ladybug, languageBtn, lantern, leaf, letter, level, lizard, lngChinese, lngDanish;
    public static string lngDutch, lngEnglish, lngFinnish, lngFrench, lngGerman, lngGreek, lngIndonesian, lngItalian;
    public static string lngJapanese, lngKorean, lngMalay, lngNorwegian, lngPolish, lngPortuguese, lngRussian, lngSerbian;
    public static string lngSpanish, lngSwedish, lngThai, lngTurkish, lngVietnamese, locked, lollipop, loupe, mace, mallet;
    public static string mask, milkshake, monkey, moustache, mushroom, mushrooms, necklace, origami, owl, padlock, painting;
    public static string paperBoat, paperPlane, pegasus, pencil, penguin, phone, piano, pie, pineapple, pinecone, pinkFlower;
    public static string pirateFlag, plate, playBtn, pointsToNextStar, present, purse, quitGame, quitNo, quitYes, radio;
    public static string record, ribbon, rollingPin, rooster, roses, rubberDuck, rubiksCube, scissors, scorpion, scroll;
    public static string seashell, selectYourLanguage, settings, shark, ship, shipsWheel, shoe, shoes, shovel, skateboard;
    public static string skull, snail, sneaker, sneakers, snowflakeDecoration, speaker, spider, spyglass, star, startButton;
    public static string suitcase, sunflower, sunflowers, sunglasses, surfboard, swimfins, sword, teddyBear, telescope;
    public static string tennisRacket, tire, tomato, trafficCone, train, tricycle, trophy, trumpet, typewritter, umbrella;
    public static string unlockNextLevel, unlockNextWorld, vase, videoTitle, violin, voleyballBall, watch, watermelon;
    public static string wine, wineGlasses, wings, wrench, youWonAllStars;

    static LanguageManager()
    {
        // A static constructor runs before the first access to any member, so the fields are
        // filled before any code reads them.
        Load();
    }

    /// <summary>
    /// Reads the saved language back and loads its texts.
    /// </summary>
    public static void Load()
    {
        // The stored value is used as the resource file name; for example, "_eng" loads
        // Languages/_eng.
        choosenLanguage = PlayerPrefs.GetString("choosenLanguage", "_eng");
        RefreshJSON();
    }

    public static void RefreshJSON()
    {
        // If no TextAsset exists at that path, file is null and reading file.text throws.
        TextAsset file = Resources.Load("Languages/" + choosenLanguage) as TextAsset;
        // Every value must be a JSON string. A number or a nested object makes Deserialize throw.
        Dictionary<string, string> texts = JsonSerializer.Deserialize<Dictionary<string, string>>(file.text);
        foreach (KeyValuePair<string, string> text in texts)
        {
            // GetField returns null for a key with no public field of that name, so SetValue
            // throws and the loop stops, leaving later keys unset.
            typeof(LanguageManager).GetField(text.Key).SetValue(null, text.Value);
        }
    }
}
