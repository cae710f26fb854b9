using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The panel at the end of a game: its points and the stars of the level they count towards.
/// </summary>
public class HighScoreMenu : MonoBehaviour
{
    public Text pointsText;
    public BigStars bigStars;
    public BigStarsAnimations bigStarsAnimations;

    /// <summary>
    /// Called once the game's points are added to its level: counts the level's stars again and
    /// shows the game's points and the stars won.
    /// </summary>
    public void FinishHolderInHighScoreMenu()
    {
        GeneralSettings.CountStars();
        int stars;
        if (GeneralSettings.currentWorld == 0)
        {
            pointsText.text = GeneralSettings.pointsSum.ToString("#,0");
            stars = GeneralSettings.starsWonInLevel[GeneralSettings.currentLevel];
        }
        else
        {
            pointsText.text = GeneralSettings.world2PointsSum.ToString("#,0");
            stars = GeneralSettings.world2StarsWonInLevel[GeneralSettings.world2CurrentLevel];
        }

        GameObject[] starObjects = { bigStars.finishBigStar1, bigStars.finishBigStar2, bigStars.finishBigStar3, bigStars.finishBigStar4, bigStars.finishBigStar5 };
        Animation[] starAnimations = { bigStarsAnimations.bigStar1AnimationHolder, bigStarsAnimations.bigStar2AnimationHolder, bigStarsAnimations.bigStar3AnimationHolder, bigStarsAnimations.bigStar4AnimationHolder, bigStarsAnimations.bigStar5AnimationHolder };
        for (int i = 0; i < starObjects.Length; i++)
        {
            starObjects[i].SetActive(i < stars);
            if (i < stars)
            {
                starAnimations[i].Play();
            }
        }
    }
}
