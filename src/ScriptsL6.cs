/*
 * Serializable holder for the high score and penalty pause menu components.
 */
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class ScriptsL6
{
    public HighScoreMenu highScoreScript;
    public PenaltyPauseMenu penaltyPauseMenuScript;
}
