using System.Collections;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The penalty panel after five quick misses: counts down, then play resumes.
/// </summary>
public class PenaltyPauseMenu : MonoBehaviour
{
    // The object with the level's controller, which resumes play.
    public GameObject gameController;
    public Text countdownText;
    public int penaltySeconds = 5;

    /// <summary>
    /// Sent again each time the penalty opens; starts the countdown from the beginning.
    /// </summary>
    void Start()
    {
        StopAllCoroutines();
        StartCoroutine(Countdown());
    }

    IEnumerator Countdown()
    {
        for (int left = penaltySeconds; left > 0; left--)
        {
            countdownText.text = left.ToString();
            yield return new WaitForSeconds(1f);
        }
        countdownText.text = string.Empty;
        gameController.SendMessage("ResumeGame");
    }
}
