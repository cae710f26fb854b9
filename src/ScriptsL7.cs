using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Serializable lets Unity show and save these grouped references in the Inspector of the holding
/// component.
/// </summary>
[Serializable]
public class ScriptsL7
{
    public HighScoreMenu highScoreScript;
    public PenaltyPauseMenu penaltyPauseMenuScript;
}
[Serializable]
public class ItemsL7
{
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
