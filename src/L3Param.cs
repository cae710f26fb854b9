/*
 * Groups Unity scene references and runtime values into plain serializable classes, which Unity
 * saves and shows as nested sections wherever a component declares a field of one of these types.
 * The classes hold data only and have no methods.
 */
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class ScriptsL3
{
    public HighScoreMenu highScoreScript;
    public PenaltyPauseMenu penaltyPauseMenuScript;
}

[System.Serializable]
public class ItemsL3
{
    /// <summary>
    /// The four items have parallel fields: an Image, a Text and an animation holder each, linked
    /// only by the number in their names.
    /// </summary>
    public Image item1;
    public Image item2;
    public Image item3;
    public Image item4;

    public Text item1text;
    public Text item2text;
    public Text item3text;
    public Text item4text;

    public GameObject item1AnimHolder;
    public GameObject item2AnimHolder;
    public GameObject item3AnimHolder;
    public GameObject item4AnimHolder;
}

[System.Serializable]
public class CombosL3
{
    public Image comboFull;
    /// <summary>
    /// HideInInspector keeps these flags public but out of the Inspector, so code sets them at
    /// runtime.
    /// </summary>
    [HideInInspector]
    public bool combo2x;
    [HideInInspector]
    public bool combo3x;
    [HideInInspector]
    public bool combo4x;
    [HideInInspector]
    public bool combo5x;
    [HideInInspector]
    public bool combo6x;
}

[System.Serializable]
public class GamesL3
{
    public GameObject game1;
}

[System.Serializable]
public class MenusL3
{
    public GameObject gamePlayMenu;
    public GameObject highScoreMenu;
    public GameObject pauseMenu;
    public GameObject penaltyPauseMenu;
    public GameObject startMenu;
    public GameObject videoForCoinsMenu;
}

[System.Serializable]
public class HintL3
{
    public GameObject hint;
    public Button btnHint;
    [HideInInspector]
    public bool hintOn;
    public GameObject buttonHintAnimHolder;
    public float hintInactivityTime;
    public float hintDisableTime;
    /// <summary>
    /// Hidden from the Inspector, so code sets these counters at runtime.
    /// </summary>
    [HideInInspector]
    public int lostCoinsState;
    [HideInInspector]
    public int buyCoinsState;
    public Animator lostCoinsAnimator;
    public Animator buyCoinsAnimator;
}

[System.Serializable]
public class BingoL3
{
    public GameObject bingo;
    public Text bingoMultiplierText;
    public Animator bingoAnimator;
    /// <summary>
    /// Hidden from the Inspector, so code sets this value at runtime.
    /// </summary>
    [HideInInspector]
    public int bingoStateHash;
}
