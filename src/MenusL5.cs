/*
 * Serializable set of six menu object references assigned in Unity's Inspector.
 */
using UnityEngine;

[System.Serializable]
public class MenusL5 {
  public GameObject gamePlayMenu;
  public GameObject highScoreMenu;
  public GameObject pauseMenu;
  public GameObject penaltyPauseMenu;
  public GameObject startMenu;
  public GameObject videoForCoinsMenu;
}
