/*
 * Serializable holder for the six menu screen objects, assigned in the Inspector.
 */
using UnityEngine;
using UnityEngine.UI;
[System.Serializable]
public class MenusL6
{
	public GameObject gamePlayMenu;
	public GameObject highScoreMenu;
	public GameObject pauseMenu;
	public GameObject penaltyPauseMenu;
	public GameObject startMenu;
	public GameObject videoForCoinsMenu;
}
