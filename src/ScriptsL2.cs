/*
 * Holds references to the high score and penalty pause menu scripts.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Xml.Serialization;
using System;
using System.Timers;

[System.Serializable]
public class ScriptsL2 {

	public HighScoreMenu highScoreScript;
	public PenaltyPauseMenu penaltyPauseMenuScript;
}
