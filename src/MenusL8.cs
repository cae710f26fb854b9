/*
 * Inspector group holding references to the six menu panel GameObjects of a level.
 */
using UnityEngine;

[System.Serializable]
public class MenusL8
{
    public GameObject gamePlayMenu;
    public GameObject highScoreMenu;
    public GameObject pauseMenu;
    public GameObject penaltyPauseMenu;
    public GameObject startMenu;
    public GameObject videoForCoinsMenu;
}
