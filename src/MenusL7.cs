/*
 * Serializable holder of six menu objects that scripts reference together.
 */
using UnityEngine;
using System;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

[System.Serializable]

public class MenusL7
{
    public GameObject gamePlayMenu;
    public GameObject highScoreMenu;
    public GameObject pauseMenu;
    public GameObject penaltyPauseMenu;
    public GameObject startMenu;
    public GameObject videoForCoinsMenu;
}
