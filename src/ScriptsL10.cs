/*
 * Serializable holder linking the high score and penalty pause menu components.
 */
using System;
using UnityEngine;  
using UnityEngine.UI;

[System.Serializable]
public class ScriptsL10
{
    public HighScoreMenu highScoreScript;
    public PenaltyPauseMenu penaltyPauseMenuScript;
}
