/*
 * Serializable pair of HighScoreMenu and PenaltyPauseMenu references.
 */
using UnityEngine;

[System.Serializable]
	public class ScriptsL4{
        public HighScoreMenu highScoreScript;
        public PenaltyPauseMenu penaltyPauseMenuScript;
	}
