/*
 * Holds references to the high score and penalty pause menu components.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

[System.Serializable]
public class ScriptsL5 {
  public HighScoreMenu highScoreScript;
  public PenaltyPauseMenu penaltyPauseMenuScript;
}
