/*
 * Inspector group holding a level's HighScoreMenu and PenaltyPauseMenu script references.
 */
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class ScriptsL8
{
    public HighScoreMenu highScoreScript;
    public PenaltyPauseMenu penaltyPauseMenuScript;
}
