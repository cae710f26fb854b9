/*
 * Builds a scene for each level by reflection, because every level has its own controller type
 * chosen by name at runtime. RegisterLevels registers a builder only for the levels whose
 * controller type exists. BuildLevel first makes the camera and controller. It then makes one
 * canvas panel per field of the controller's `menus` group, fills and rewires the gameplay,
 * high-score and penalty UI, and builds the game1 board with tap areas and hidden objects. Last
 * come the marker pools. Helper calls depend on order: `Panel` reads fields that the menus loop
 * sets, and `Fill` keeps any field already assigned. SetFonts runs last so it reaches every Text
 * created before it.
 */
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
    /// <summary>
    /// Each name is the suffix of two type names, `GameControllerLevel&lt;name&gt;` and
    /// `Level&lt;name&gt;GameX`. Entry N-1 belongs to level N.
    /// </summary>
    static readonly string[] levelNames = { "One", "Two", "Three", "Four", "Five", "Six", "Seven", "Eight", "Nine", "Ten" };

    static void RegisterLevels()
    {
        for (int level = 1; level <= levelNames.Length; level++)
        {
            // `Type.GetType` returns null when no such type exists in the assembly, so a level
            // without a controller gets no scene.
            Type controller = Type.GetType("GameControllerLevel" + levelNames[level - 1] + ", Assembly-CSharp");
            if (controller != null)
            {
                // The loop variable is shared by all iterations. Without this copy, every
                // registered lambda would see the final value 11 and index past the end of
                // `hiddenObjectKeys`.
                int number = level;
                Engine.RegisterScene("Level " + level, () => BuildLevel(number, controller));
            }
        }
    }

    /// <summary>
    /// A level: camera, controller, menu panels, the board (game1) with its background and hidden
    /// objects, the button areas that taps ignore, and the hint and wrong-answer markers.
    /// </summary>
    static void BuildLevel(int level, Type controllerType)
    {
        // The MainCamera tag is what lets `Camera.main` find this camera, and Player.Tap needs
        // `Camera.main` to convert object positions.
        GameObject camera = new GameObject("Main Camera") { tag = "MainCamera" };
        camera.AddComponent<Camera>();
        camera.transform.position = new Vector3(0, 0, -10);

        GameObject controllerObject = new GameObject("GameController");
        MenuManager menuManager = controllerObject.AddComponent<MenuManager>();
        Component controller = controllerObject.AddComponent(controllerType);
        Transform canvas = new GameObject("Canvas").transform;

        object menus = Group(controller, "menus");
        // Each panel is named after its field, and only startMenu starts active. The fields are
        // assigned here, before `Panel` reads them below.
        foreach (FieldInfo field in menus.GetType().GetFields())
        {
            GameObject panel = Child(field.Name, canvas, field.Name == "startMenu");
            panel.AddComponent<Menu>();
            field.SetValue(menus, panel);
        }
        GameObject gamePlay = Panel(menus, "gamePlayMenu");
        GameObject highScorePanel = Panel(menus, "highScoreMenu");
        GameObject penaltyPanel = Panel(menus, "penaltyPauseMenu");
        Panel(menus, "pauseMenu").AddComponent<Animator>();
        highScorePanel.AddComponent<Animator>();
        menuManager.CurrentMenu = Panel(menus, "startMenu").GetComponent<Menu>();

        // `Group` creates any group that is null. `Fill` then gives each of its unassigned fields
        // a new object under the gameplay panel.
        foreach (string name in new[] { "items", "combos", "hints", "bingos" })
        {
            Fill(Group(controller, name), gamePlay.transform);
        }
        object items = Group(controller, "items");
        // `Group` returns the same instance that was filled above. Each of the four item texts
        // moves under its animation holder. If a field name is missing, `GetField` returns null
        // and the call throws.
        for (int i = 1; i <= 4; i++)
        {
            GameObject holder = (GameObject)items.GetType().GetField("item" + i + "AnimHolder").GetValue(items);
            holder.AddComponent<Animation>();
            ((Component)items.GetType().GetField("item" + i + "text").GetValue(items)).transform.SetParent(holder.transform);
        }
        object hints = Group(controller, "hints");
        ((GameObject)hints.GetType().GetField("buttonHintAnimHolder").GetValue(hints)).AddComponent<Animation>();
        object bingos = Group(controller, "bingos");
        ((Component)bingos.GetType().GetField("bingoMultiplierText").GetValue(bingos)).transform.SetParent(((GameObject)bingos.GetType().GetField("bingo").GetValue(bingos)).transform);

        HighScoreMenu highScore = highScorePanel.AddComponent<HighScoreMenu>();
        Fill(highScore, highScorePanel.transform);
        for (int i = 1; i <= 5; i++)
        {
            // `bigStars` and `bigStarsAnimations` must already exist from the `Fill` above. Each
            // of the five finish stars starts hidden, and its new Animation goes into the matching
            // holder field.
            GameObject star = (GameObject)typeof(BigStars).GetField("finishBigStar" + i).GetValue(highScore.bigStars);
            star.SetActive(false);
            typeof(BigStarsAnimations).GetField("bigStar" + i + "AnimationHolder").SetValue(highScore.bigStarsAnimations, star.AddComponent<Animation>());
        }
        PenaltyPauseMenu penalty = penaltyPanel.AddComponent<PenaltyPauseMenu>();
        // This is set before `Fill` because `Fill` skips non-null fields, so the controller
        // reference is kept rather than replaced.
        penalty.gameController = controllerObject;
        Fill(penalty, penaltyPanel.transform);
        object scripts = Group(controller, "scripts");
        scripts.GetType().GetField("highScoreScript").SetValue(scripts, highScore);
        scripts.GetType().GetField("penaltyPauseMenuScript").SetValue(scripts, penalty);
        controllerType.GetField("timeText").SetValue(controller, Add<Text>("timeText", gamePlay.transform));
        // These fonts stay in a local variable so that SetFonts can apply the first one at the
        // end.
        Font[] normalFonts = { new Font("normal0"), new Font("normal1"), new Font("normal2") };
        controllerType.GetField("normalFonts").SetValue(controller, normalFonts);
        controllerType.GetField("thaiFonts").SetValue(controller, new[] { new Font("thai0"), new Font("thai1"), new Font("thai2") });

        // The board: the background takes every tap that no listed object takes.
        GameObject game = Child("game1", null);
        object games = Group(controller, "games");
        games.GetType().GetField("game1").SetValue(games, game);
        // The background sits at z 200, behind everything, and covers the whole screen.
        Area("Background", game.transform, new Vector3(0, 0, 200), new Vector2(Screen.width, Screen.height));
        // The button strip is 80 pixels tall and spans the full width at the bottom. BuyCoins is a
        // 100 by 60 pixel area near the top right.
        Area("Buttons", canvas, new Vector3(0, -4.7f, 0), new Vector2(Screen.width, 80));
        Area("BuyCoins", canvas, new Vector3(9.5f, 4.7f, 0), new Vector2(100, 60));
        Transform hidden = Child("HiddenObjects", game.transform).transform;
        string[] keys = hiddenObjectKeys[level - 1];
        // Level 10 switches on two objects that its game has no entry for; the scene has the 42 it uses.
        GameObject[] objects = new GameObject[level == 10 ? 42 : keys.Length];
        for (int i = 0; i < objects.Length; i++)
        {
            objects[i] = Child("Object_" + (i + 1), hidden);
            // Objects are laid out eight to a row. For example, i = 10 gives column 2 and row 1: x
            // = -8.4 + 2 × 2.4 = -3.6 and y = 3.5 - 1.4 = 2.1.
            objects[i].transform.position = new Vector3(-8.4f + (i % 8) * 2.4f, 3.5f - (i / 8) * 1.4f, 0);
            // The key at index i goes to Object_(i+1), following the rule stated on
            // `hiddenObjectKeys`.
            objects[i].AddComponent<HiddenObject>().hiddenObjectName = keys[i];
            objects[i].AddComponent<Collider2D>();
            GameObject holder = Child("AnimationHolder", objects[i].transform);
            holder.AddComponent<Animation>();
            Child("Pivot", holder.transform);
            Add<Renderer>("Picture", holder.transform);
        }
        // The level's game component is also found by name, and its `gameController` and
        // `hiddenObjectsInThisGame` fields are set by reflection.
        Component gameX = game.AddComponent(Type.GetType("Level" + levelNames[level - 1] + "GameX, Assembly-CSharp"));
        gameX.GetType().GetField("gameController").SetValue(gameX, controller);
        gameX.GetType().GetField("hiddenObjectsInThisGame").SetValue(gameX, objects);
        // Only level 1 gets a GameControllerXML, and it receives the same objects array.
        if (level == 1)
        {
            controllerObject.AddComponent<GameControllerXML>().objects = objects;
        }

        GameObject pools = new GameObject("Pools");
        // The pools hold 3 hint markers and 10 wrong-answer markers. All are inactive and tagged
        // with the name of their kind.
        pools.AddComponent<HintObjectPooler>().pooledObjects = Markers("Hint", 3, pools.transform);
        pools.AddComponent<WrongAnswerObjectPooler>().pooledObjects = Markers("WrongAnswer", 10, pools.transform);

        // The menuManager is assigned before `Fill`, so `Fill` only adds the manager's remaining
        // unassigned fields.
        controllerType.GetField("menuManager").SetValue(controller, menuManager);
        Fill(menuManager, controllerObject.transform);
        SetFonts(normalFonts[0]);
    }

    /// <summary>
    /// The group is created on first request, so every later call for the same name returns that
    /// same instance.
    /// </summary>
    static object Group(Component controller, string name)
    {
        FieldInfo field = controller.GetType().GetField(name);
        if (field.GetValue(controller) == null)
        {
            field.SetValue(controller, Activator.CreateInstance(field.FieldType));
        }
        return field.GetValue(controller);
    }

    static GameObject Panel(object menus, string name)
    {
        return (GameObject)menus.GetType().GetField(name).GetValue(menus);
    }

    /// <summary>A collider of the given size in screen pixels.</summary>
    static void Area(string name, Transform parent, Vector3 position, Vector2 pixels)
    {
        Collider2D area = Add<Collider2D>(name, parent);
        area.transform.position = position;
        // The size in world units is the pixel count divided by `Camera.PixelsPerUnit`, in each
        // axis separately.
        area.size = new Vector2(pixels.x / Camera.PixelsPerUnit, pixels.y / Camera.PixelsPerUnit);
    }

    static GameObject[] Markers(string tag, int count, Transform parent)
    {
        // Markers are named `<tag>_1` to `<tag>_<count>`. They start inactive.
        return Enumerable.Range(1, count).Select(i =>
        {
            GameObject marker = Child(tag + "_" + i, parent, false);
            marker.tag = tag;
            return marker;
        }).ToArray();
    }
}
