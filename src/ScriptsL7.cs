/*
 * Serializable pair of script references for the high-score and penalty menus.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

[Serializable]
public class ScriptsL7
{
    public HighScoreMenu highScoreScript;
    public PenaltyPauseMenu penaltyPauseMenuScript;
}
