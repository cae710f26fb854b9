/*
 * Serializable holder for the menu screen objects, from start and gameplay to pause and high
 * score.
 */
using System;
using UnityEngine;  

[System.Serializable]
public class MenusL10
{
    public GameObject gamePlayMenu;
    public GameObject highScoreMenu;
    public GameObject pauseMenu;
    public GameObject penaltyPauseMenu;
    public GameObject startMenu;
    public GameObject videoForCoinsMenu;
}
