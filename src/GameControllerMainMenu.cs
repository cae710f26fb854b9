/*
 * Drives the world-one level select menu: once the level menu object is active, it unlocks any
 * level whose predecessor has at least three stars, refreshes the per-level star and unlock texts,
 * fills each level's orb and big stars, and scrolls the list to the relevant level. Progress is
 * read from and written to shared static state in GeneralSettings and Variables, and each new
 * unlock is also written to PlayerPrefs. Unlock and reveal effects run as chained coroutines with
 * fixed delays. LoadLevel records the chosen index in GeneralSettings.currentLevel before loading
 * a scene, and the next menu visit uses that index to pick the scroll position. Index 0 loads
 * Level 1, and each later scene covers two consecutive indices (1–2, 3–4, 5–6, 7–8), the second of
 * which the star arrays call the time attack variant.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

/// <summary>
/// Per-level UI arrays come in two index schemes: orb, text and star arrays use the level index
/// directly (0 to 8), while the lock-related arrays (cards, play buttons, locks, animators, unlock
/// texts) use index i - 1 for level i, because level 0 has no lock.
/// </summary>
public class GameControllerMainMenu : MonoBehaviour
{
    //Level menu GameObject. Screen for unlocking or playing level
    public GameObject levelMenu;
    /// <summary>
    /// Used only by LoadLevel to switch to the scene that matches the chosen level index.
    /// </summary>
    public MenuManager menuManagerScript;

    //Text for displaying the points needed for the next star
    public Text[] pointsToNextStarText;

    //Text for unlock next level panels
    public Text[] unlockNextLevelText;

    //Text for the button play with the number of stars earned for that level
    public Text[] numberOfStars;

    //The fill image for the orb in the main menu
    public Image[] mainMenuStarsInLevel;

    //Big stars in world 1
    public GameObject[] mainMenuLevelOneBigStars;
    /// <summary>
    /// Each big-star array holds five objects, one per star, so entry k is shown once the level's
    /// orb fill reaches (k + 1) * 0.2.
    /// </summary>
    public GameObject[] mainMenuLevelTwoBigStars;
    public GameObject[] mainMenuLevelTwoTimeAttackBigStars;
    public GameObject[] mainMenuLevelThreeBigStars;
    public GameObject[] mainMenuLevelThreeTimeAttackBigStars;
    public GameObject[] mainMenuLevelFourBigStars;
    public GameObject[] mainMenuLevelFourTimeAttackBigStars;
    public GameObject[] mainMenuLevelFiveBigStars;
    public GameObject[] mainMenuLevelFiveTimeAttackBigStars;

    //GameObject level images that need to be unlocked
    public GameObject[] levels;
    /// <summary>
    /// Indexed i - 1 for level index i, so entry 0 belongs to level index 1; these are hidden while
    /// a level is locked and shown when it is unlocked.
    /// </summary>
    public GameObject[] starsInfoCards;
    public GameObject[] nextStarInfoCards;
    public GameObject[] playButtons;
    public GameObject[] locks;

    /// <summary>
    /// Animators on the level images; UnlockAnim and UnlockedLevelsAnim restart them at a state
    /// chosen by the cached hashes below.
    /// </summary>
    public Animator[] imageAnimator;
    /// <summary>
    /// Legacy Animation components on the lock icons, played once when a level becomes unlocked.
    /// </summary>
    public Animation[] lockAnimation;

    //Need scroll transform so scrollRect is scrolled to the next unlocked level when the level gets unlocked
    public RectTransform scrollTransform;

    /// <summary>
    /// Full-path state hashes, computed once in Awake so each Animator.Play call avoids hashing the
    /// state name again.
    /// </summary>
    private int unlockLevelsStateHash;
    private int unlockedLevelStateHash;

    /// <summary>
    /// Horizontal spacing, in anchored units, between two neighbouring level cards; truncated to an
    /// int when measured.
    /// </summary>
    private int distanceBetweenElements;
    /// <summary>
    /// Scroll content's starting x position, kept so every scroll target is computed from the same
    /// baseline instead of from a position an earlier iteration already moved.
    /// </summary>
    private float scrollTransformAnchoredPositionX;

    void Awake()
    {
        // Both names include the layer prefix, so the hashes must match full-path states on the
        // animators' base layer.
        unlockLevelsStateHash = Animator.StringToHash("Base Layer.UnlockLevels");
        unlockedLevelStateHash = Animator.StringToHash("Base Layer.UnlockedLevelAnimation");
    }

    // Use this for initialization
    void Start()
    {
        // The setup runs in a coroutine so it can wait for the level menu to become active before
        // it measures layout and starts animations.
        StartCoroutine(CoroutineStart(levelMenu));
    }

    //Coroutine is needed. If the code is not in the Coroutine it could lead to problems when using the next level feature
    IEnumerator CoroutineStart(GameObject levelMenu)
    {
        // Polls once per frame until the menu object itself is active; activeSelf ignores the
        // parents' state.
        while (!levelMenu.activeSelf)
        {
            yield return null;
        }

        Variables.mainMenuOn = true;
        Variables.settingsOn = false;

        //Calculate the distance between elements to scroll with the scroll rect
        distanceBetweenElements = (int)Mathf.Abs(levels[1].GetComponent<RectTransform>().anchoredPosition.x - levels[0].GetComponent<RectTransform>().anchoredPosition.x);
        // With the spacing measured from levels[0] and levels[1] (for example x = 0 and x = 850.7
        // gives 850), scrolling to level i later sets x to this baseline minus i * 850; at least
        // two level entries are required.
        scrollTransformAnchoredPositionX = scrollTransform.anchoredPosition.x;

        //Set points to earn next star and unlock the next level if conditions are met
        UnlockNextLevel();
        // Runs after UnlockNextLevel because that call can raise numberOfUnlockedLevelInWorldOne,
        // and this loop's bound then includes the level that was just unlocked.
        SetPointsToNextStars();

        //Fill the orb if a star was earned
        FillStarsInMainMenu();

        //Set text for button play with number of earned stars
        for (int i = 0; i < numberOfStars.Length; i ++)
        {
            // Written after SetPointsToNextStars, which may set a level's count to 5, so the label
            // shows, for example, "3/5" or "5/5" from the updated value; numberOfStars must not be
            // longer than starsWonInLevel.
            numberOfStars[i].text = GeneralSettings.starsWonInLevel[i] + "/5";
        }
    }

    //Set points to earn next star
    //Max stars a player can get is 5
    public void SetPointsToNextStars()
    {
        // Covers only unlocked levels, counted from index 0, so the text and threshold arrays need
        // at least that many entries.
        for (int i = 0; i < GeneralSettings.numberOfUnlockedLevelInWorldOne; i++)
        {
            // The first threshold the points fall short of decides the message: with 1200 points,
            // a first star at 1000 and a second at 2500, the first test fails, the second passes,
            // and the text shows 1,300 points to go.
            if (GeneralSettings.points[i] < GeneralSettings.pointsForFirstStarInLevel[i])
            {
                // The "##,#" format adds the culture's group separator, for example 1300 becomes
                // "1,300"; the difference is always positive here because points are strictly
                // below the threshold.
                pointsToNextStarText[i].text = LanguageManager.pointsToNextStar + (GeneralSettings.pointsForFirstStarInLevel[i] - GeneralSettings.points[i]).ToString("##,#");
            }
            else if (GeneralSettings.points[i] < GeneralSettings.pointsForSecondStarInLevel[i])
            {
                pointsToNextStarText[i].text = LanguageManager.pointsToNextStar + (GeneralSettings.pointsForSecondStarInLevel[i] - GeneralSettings.points[i]).ToString("##,#");
            }
            else if (GeneralSettings.points[i] < GeneralSettings.pointsForThirdStarInLevel[i])
            {
                pointsToNextStarText[i].text = LanguageManager.pointsToNextStar + (GeneralSettings.pointsForThirdStarInLevel[i] - GeneralSettings.points[i]).ToString("##,#");
            }
            else if (GeneralSettings.points[i] < GeneralSettings.pointsForFourthStarInLevel[i])
            {
                pointsToNextStarText[i].text = LanguageManager.pointsToNextStar + (GeneralSettings.pointsForFourthStarInLevel[i] - GeneralSettings.points[i]).ToString("##,#");
            }
            else if (GeneralSettings.points[i] < GeneralSettings.pointsForFifthStarInLevel[i])
            {
                pointsToNextStarText[i].text = LanguageManager.pointsToNextStar + (GeneralSettings.pointsForFifthStarInLevel[i] - GeneralSettings.points[i]).ToString("##,#");
            }
            else
            {
                pointsToNextStarText[i].text = LanguageManager.youWonAllStars;
                // Reaching the fifth threshold also forces the stored star count to 5, which the
                // play button label then reads.
                GeneralSettings.starsWonInLevel[i] = 5;
            }
        }
    }

    /// <summary>
    /// Hides all five big stars in each of the nine per-level arrays, leaving every orb with no big
    /// star shown.
    /// </summary>
    private void SetBigStars()
    {
        //Level 1
        mainMenuLevelOneBigStars[0].SetActive(false);
        mainMenuLevelOneBigStars[1].SetActive(false);
        mainMenuLevelOneBigStars[2].SetActive(false);
        mainMenuLevelOneBigStars[3].SetActive(false);
        mainMenuLevelOneBigStars[4].SetActive(false);

        //Level 2
        mainMenuLevelTwoBigStars[0].SetActive(false);
        mainMenuLevelTwoBigStars[1].SetActive(false);
        mainMenuLevelTwoBigStars[2].SetActive(false);
        mainMenuLevelTwoBigStars[3].SetActive(false);
        mainMenuLevelTwoBigStars[4].SetActive(false);

        mainMenuLevelTwoTimeAttackBigStars[0].SetActive(false);
        mainMenuLevelTwoTimeAttackBigStars[1].SetActive(false);
        mainMenuLevelTwoTimeAttackBigStars[2].SetActive(false);
        mainMenuLevelTwoTimeAttackBigStars[3].SetActive(false);
        mainMenuLevelTwoTimeAttackBigStars[4].SetActive(false);

        //Level 3
        mainMenuLevelThreeBigStars[0].SetActive(false);
        mainMenuLevelThreeBigStars[1].SetActive(false);
        mainMenuLevelThreeBigStars[2].SetActive(false);
        mainMenuLevelThreeBigStars[3].SetActive(false);
        mainMenuLevelThreeBigStars[4].SetActive(false);

        mainMenuLevelThreeTimeAttackBigStars[0].SetActive(false);
        mainMenuLevelThreeTimeAttackBigStars[1].SetActive(false);
        mainMenuLevelThreeTimeAttackBigStars[2].SetActive(false);
        mainMenuLevelThreeTimeAttackBigStars[3].SetActive(false);
        mainMenuLevelThreeTimeAttackBigStars[4].SetActive(false);

        //Level 4
        mainMenuLevelFourBigStars[0].SetActive(false);
        mainMenuLevelFourBigStars[1].SetActive(false);
        mainMenuLevelFourBigStars[2].SetActive(false);
        mainMenuLevelFourBigStars[3].SetActive(false);
        mainMenuLevelFourBigStars[4].SetActive(false);

        mainMenuLevelFourTimeAttackBigStars[0].SetActive(false);
        mainMenuLevelFourTimeAttackBigStars[1].SetActive(false);
        mainMenuLevelFourTimeAttackBigStars[2].SetActive(false);
        mainMenuLevelFourTimeAttackBigStars[3].SetActive(false);
        mainMenuLevelFourTimeAttackBigStars[4].SetActive(false);

        //Level 5
        mainMenuLevelFiveBigStars[0].SetActive(false);
        mainMenuLevelFiveBigStars[1].SetActive(false);
        mainMenuLevelFiveBigStars[2].SetActive(false);
        mainMenuLevelFiveBigStars[3].SetActive(false);
        mainMenuLevelFiveBigStars[4].SetActive(false);

        mainMenuLevelFiveTimeAttackBigStars[0].SetActive(false);
        mainMenuLevelFiveTimeAttackBigStars[1].SetActive(false);
        mainMenuLevelFiveTimeAttackBigStars[2].SetActive(false);
        mainMenuLevelFiveTimeAttackBigStars[3].SetActive(false);
        mainMenuLevelFiveTimeAttackBigStars[4].SetActive(false);
    }

    //Fill the orb if a star was earned
    private void FillStarsInMainMenu()
    {
        // Runs over the unlocked levels only, so the orbs and big stars of locked levels keep
        // whatever state the scene has.
        for (int i = 0; i < GeneralSettings.numberOfUnlockedLevelInWorldOne; i++)
        {
            // Each fifth of the fill stands for one star, so the threshold tests below compare
            // against steps of 0.2.
            mainMenuStarsInLevel[i].fillAmount = GeneralSettings.fillAmountForStarsByLevel[i];

            //Level 1
            if (i == 0)
            {
                // Each test is independent and cumulative: a fill of 0.6 passes the 0.2, 0.4 and
                // 0.6 tests and shows stars 0 to 2. The method only activates stars and never
                // hides one.
                if (mainMenuStarsInLevel[i].fillAmount >= 0.2f)
                {
                    mainMenuLevelOneBigStars[0].SetActive(true);
                }

                if (mainMenuStarsInLevel[i].fillAmount >= 0.4f)
                {
                    mainMenuLevelOneBigStars[1].SetActive(true);
                }

                if (mainMenuStarsInLevel[i].fillAmount >= 0.6f)
                {
                    mainMenuLevelOneBigStars[2].SetActive(true);
                }

                if (mainMenuStarsInLevel[i].fillAmount >= 0.8f)
                {
                    mainMenuLevelOneBigStars[3].SetActive(true);
                }

                if (mainMenuStarsInLevel[i].fillAmount >= 1f)
                {
                    mainMenuLevelOneBigStars[4].SetActive(true);
                }
            }

            //Level 2
            if (i == 1)
            {
                if (mainMenuStarsInLevel[i].fillAmount >= 0.2f)
                {
                    mainMenuLevelTwoBigStars[0].SetActive(true);
                }
                if (mainMenuStarsInLevel[i].fillAmount >= 0.4f)
                {
                    mainMenuLevelTwoBigStars[1].SetActive(true);
                }
                if (mainMenuStarsInLevel[i].fillAmount >= 0.6f)
                {
                    mainMenuLevelTwoBigStars[2].SetActive(true);
                }
                if (mainMenuStarsInLevel[i].fillAmount >= 0.8f)
                {
                    mainMenuLevelTwoBigStars[3].SetActive(true);
                }
                if (mainMenuStarsInLevel[i].fillAmount >= 1f)
                {
                    mainMenuLevelTwoBigStars[4].SetActive(true);
                }
            }
            // Index 2 is level two's time attack variant; from here on, odd indices map to a
            // level's normal stars and the following even index to its time attack stars, up to
            // index 8.
            if (i == 2)
            {
                if (mainMenuStarsInLevel[i].fillAmount >= 0.2f)
                {
                    mainMenuLevelTwoTimeAttackBigStars[0].SetActive(true);
                }
                if (mainMenuStarsInLevel[i].fillAmount >= 0.4f)
                {
                    mainMenuLevelTwoTimeAttackBigStars[1].SetActive(true);
                }
                if (mainMenuStarsInLevel[i].fillAmount >= 0.6f)
                {
                    mainMenuLevelTwoTimeAttackBigStars[2].SetActive(true);
                }
                if (mainMenuStarsInLevel[i].fillAmount >= 0.8f)
                {
                    mainMenuLevelTwoTimeAttackBigStars[3].SetActive(true);
                }
                if (mainMenuStarsInLevel[i].fillAmount >= 1f)
                {
                    mainMenuLevelTwoTimeAttackBigStars[4].SetActive(true);
                }
            }

            //Level 3
            if (i == 3)
            {
                if (mainMenuStarsInLevel[i].fillAmount >= 0.2f)
                {
                    mainMenuLevelThreeBigStars[0].SetActive(true);
                }
                if (mainMenuStarsInLevel[i].fillAmount >= 0.4f)
                {
                    mainMenuLevelThreeBigStars[1].SetActive(true);
                }
                if (mainMenuStarsInLevel[i].fillAmount >= 0.6f)
                {
                    mainMenuLevelThreeBigStars[2].SetActive(true);
                }
                if (mainMenuStarsInLevel[i].fillAmount >= 0.8f)
                {
                    mainMenuLevelThreeBigStars[3].SetActive(true);
                }
                if (mainMenuStarsInLevel[i].fillAmount >= 1f)
                {
                    mainMenuLevelThreeBigStars[4].SetActive(true);
                }
            }
            if (i == 4)
            {
                if (mainMenuStarsInLevel[i].fillAmount >= 0.2f)
                {
                    mainMenuLevelThreeTimeAttackBigStars[0].SetActive(true);
                }
                if (mainMenuStarsInLevel[i].fillAmount >= 0.4f)
                {
                    mainMenuLevelThreeTimeAttackBigStars[1].SetActive(true);
                }
                if (mainMenuStarsInLevel[i].fillAmount >= 0.6f)
                {
                    mainMenuLevelThreeTimeAttackBigStars[2].SetActive(true);
                }
                if (mainMenuStarsInLevel[i].fillAmount >= 0.8f)
                {
                    mainMenuLevelThreeTimeAttackBigStars[3].SetActive(true);
                }
                if (mainMenuStarsInLevel[i].fillAmount >= 1f)
                {
                    mainMenuLevelThreeTimeAttackBigStars[4].SetActive(true);
                }
            }

            //Level 4
            if (i == 5)
            {
                if (mainMenuStarsInLevel[i].fillAmount >= 0.2f)
                {
                    mainMenuLevelFourBigStars[0].SetActive(true);
                }
                if (mainMenuStarsInLevel[i].fillAmount >= 0.4f)
                {
                    mainMenuLevelFourBigStars[1].SetActive(true);
                }
                if (mainMenuStarsInLevel[i].fillAmount >= 0.6f)
                {
                    mainMenuLevelFourBigStars[2].SetActive(true);
                }
                if (mainMenuStarsInLevel[i].fillAmount >= 0.8f)
                {
                    mainMenuLevelFourBigStars[3].SetActive(true);
                }
                if (mainMenuStarsInLevel[i].fillAmount >= 1f)
                {
                    mainMenuLevelFourBigStars[4].SetActive(true);
                }
            }
            if (i == 6)
            {
                if (mainMenuStarsInLevel[i].fillAmount >= 0.2f)
                {
                    mainMenuLevelFourTimeAttackBigStars[0].SetActive(true);
                }
                if (mainMenuStarsInLevel[i].fillAmount >= 0.4f)
                {
                    mainMenuLevelFourTimeAttackBigStars[1].SetActive(true);
                }
                if (mainMenuStarsInLevel[i].fillAmount >= 0.6f)
                {
                    mainMenuLevelFourTimeAttackBigStars[2].SetActive(true);
                }
                if (mainMenuStarsInLevel[i].fillAmount >= 0.8f)
                {
                    mainMenuLevelFourTimeAttackBigStars[3].SetActive(true);
                }
                if (mainMenuStarsInLevel[i].fillAmount >= 1f)
                {
                    mainMenuLevelFourTimeAttackBigStars[4].SetActive(true);
                }
            }

            //Level 5
            if (i == 7)
            {
                if (mainMenuStarsInLevel[i].fillAmount >= 0.2f)
                {
                    mainMenuLevelFiveBigStars[0].SetActive(true);
                }
                if (mainMenuStarsInLevel[i].fillAmount >= 0.4f)
                {
                    mainMenuLevelFiveBigStars[1].SetActive(true);
                }
                if (mainMenuStarsInLevel[i].fillAmount >= 0.6f)
                {
                    mainMenuLevelFiveBigStars[2].SetActive(true);
                }
                if (mainMenuStarsInLevel[i].fillAmount >= 0.8f)
                {
                    mainMenuLevelFiveBigStars[3].SetActive(true);
                }
                if (mainMenuStarsInLevel[i].fillAmount >= 1f)
                {
                    mainMenuLevelFiveBigStars[4].SetActive(true);
                }
            }
            if (i == 8)
            {
                if (mainMenuStarsInLevel[i].fillAmount >= 0.2f)
                {
                    mainMenuLevelFiveTimeAttackBigStars[0].SetActive(true);
                }
                if (mainMenuStarsInLevel[i].fillAmount >= 0.4f)
                {
                    mainMenuLevelFiveTimeAttackBigStars[1].SetActive(true);
                }
                if (mainMenuStarsInLevel[i].fillAmount >= 0.6f)
                {
                    mainMenuLevelFiveTimeAttackBigStars[2].SetActive(true);
                }
                if (mainMenuStarsInLevel[i].fillAmount >= 0.8f)
                {
                    mainMenuLevelFiveTimeAttackBigStars[3].SetActive(true);
                }
                if (mainMenuStarsInLevel[i].fillAmount >= 1f)
                {
                    mainMenuLevelFiveTimeAttackBigStars[4].SetActive(true);
                }
            }
        }
    }

    //Unlock next level if conditions are met
    private void UnlockNextLevel()
    {
        // Starts at 1 because level 0 is always available; each level i depends on the stars won
        // in level i - 1, and its UI lives at entry i - 1 of the lock-related arrays.
        for (int i = 1; i < levels.Length; i++)
        {
            // The branches below are checked in order, so a locked level falls into exactly one
            // star-count case, and an unlocked level falls to the last two branches, which depend
            // on the level last played.
            if(GeneralSettings.starsWonInLevel[i - 1] == 0 && Variables.isLevelUnlocked[i] == 0)
            {
                unlockNextLevelText[i - 1].text = LanguageManager.unlockNextLevel;
            }
            else if (GeneralSettings.starsWonInLevel[i - 1] == 1 && Variables.isLevelUnlocked[i] == 0)
            {
                // The localized unlock message holds the digit '3' for the stars required; with
                // one star earned, every '3' in it becomes '2' to show how many are still needed.
                unlockNextLevelText[i - 1].text = LanguageManager.unlockNextLevel.Replace('3', '2');
            }
            else if (GeneralSettings.starsWonInLevel[i - 1] == 2 && Variables.isLevelUnlocked[i] == 0)
            {
                unlockNextLevelText[i - 1].text = LanguageManager.unlockNextLevel.Replace('3', '1');
            }
            else if (GeneralSettings.starsWonInLevel[i -1] >= 3 && Variables.isLevelUnlocked[i] == 0)
            {
                // Marks the level as unlocked and raises the count before SetPlayerPrefs runs, so
                // the saved count already includes this level.
                Variables.isLevelUnlocked[i] = 1;
                GeneralSettings.numberOfUnlockedLevelInWorldOne++;

                //Save in PlayerPrefs that level was unlocked
                SetPlayerPrefs(i);

                // The base message is kept on the panel that is now unlocked; ShowCardsAfterUnlock
                // later hides its lock and shows the cards in its place.
                unlockNextLevelText[i - 1].text = LanguageManager.unlockNextLevel;

                //Scroll rect transform to unlocked level and play unlock animation
                scrollTransform.anchoredPosition = new Vector2(scrollTransformAnchoredPositionX - (i * distanceBetweenElements), scrollTransform.anchoredPosition.y);

                // The scroll moves straight to the new level, with x = baseline - i * distance;
                // the lock animation starts after 0.55 s, and the stats call after this reports
                // world and level as 1-based numbers.
                StartCoroutine(UnlockAnim(i, 0.55f));

                //Send Flurry custom event. Needed to check the UnlockLevels event
                BannerAndInterstital.Instance.SendFlurryStats(GeneralSettings.currentWorld + 1, i + 1);
            }
            else if (Variables.isLevelUnlocked[i] == 1 && GeneralSettings.currentLevel == i)
            {
                // The level last played is unlocked, so its cards and play button appear at once
                // and the scroll centres on it.
                starsInfoCards[i - 1].SetActive(true);
                nextStarInfoCards[i - 1].SetActive(true);
                playButtons[i - 1].SetActive(true);
                locks[i - 1].SetActive(false);

                //Scroll rect transform to unlocked level and play unlock animation
                scrollTransform.anchoredPosition = new Vector2(scrollTransformAnchoredPositionX - (i * distanceBetweenElements), scrollTransform.anchoredPosition.y);

                // The unlocked-state animation waits until the level menu is active before it
                // plays.
                StartCoroutine(UnlockedLevelsAnim(i, levelMenu));
            }
            else if (Variables.isLevelUnlocked[i] == 1 && GeneralSettings.currentLevel != i)
            {
                // Each later iteration overwrites the scroll position, so the final position comes
                // from the highest index reaching a scroll branch; for example, a level unlocked
                // at index 4 wins over the last-played level at index 1.
                starsInfoCards[i - 1].SetActive(true);
                nextStarInfoCards[i - 1].SetActive(true);
                playButtons[i - 1].SetActive(true);
                locks[i - 1].SetActive(false);

                //Scroll rect transform to level last played
                scrollTransform.anchoredPosition = new Vector2(scrollTransformAnchoredPositionX - (GeneralSettings.currentLevel * distanceBetweenElements), scrollTransform.anchoredPosition.y);

                StartCoroutine(UnlockedLevelsAnim(i, levelMenu));
            }
        }

        // Counts down over every level beyond the next one to unlock: with 9 levels and 3
        // unlocked, i runs 8 to 4 and sets text entries 7 to 3 to the locked message, while level
        // 3 keeps its unlock-progress text.
        for(int i = levels.Length - 1; i > GeneralSettings.numberOfUnlockedLevelInWorldOne; i--)
        {
            unlockNextLevelText[i - 1].text = LanguageManager.locked;
        }

        // Runs after every text change above so the Thai adjustment sees the final strings.
        HelperClass.AdjustThaiLanguageForAllTextComponents();
    }

    //Set text to unlock next level if number of stars changed
    public void SetUnlockNextLevelText()
    {
        // Rebuilds only the unlock-progress labels with the same star-count rules as
        // UnlockNextLevel, without unlocking, saving, scrolling or animating anything.
        for (int i = 1; i < levels.Length; i++)
        {
            if (GeneralSettings.starsWonInLevel[i - 1] == 0 && Variables.isLevelUnlocked[i] == 0)
            {
                unlockNextLevelText[i - 1].text = LanguageManager.unlockNextLevel;
            }
            else if (GeneralSettings.starsWonInLevel[i - 1] == 1 && Variables.isLevelUnlocked[i] == 0)
            {
                unlockNextLevelText[i - 1].text = LanguageManager.unlockNextLevel.Replace('3', '2');
            }
            else if (GeneralSettings.starsWonInLevel[i - 1] == 2 && Variables.isLevelUnlocked[i] == 0)
            {
                unlockNextLevelText[i - 1].text = LanguageManager.unlockNextLevel.Replace('3', '1');
            }
            else if (GeneralSettings.starsWonInLevel[i - 1] >= 3 && Variables.isLevelUnlocked[i] == 0)
            {
                // A locked level whose predecessor already has three or more stars just shows the
                // base message here; the actual unlock happens only in UnlockNextLevel.
                unlockNextLevelText[i - 1].text = LanguageManager.unlockNextLevel;
            }
        }

        // Same countdown as in UnlockNextLevel, so levels past the next one to unlock read as
        // locked whatever their predecessor's stars.
        for (int i = levels.Length - 1; i > GeneralSettings.numberOfUnlockedLevelInWorldOne; i--)
        {
            unlockNextLevelText[i - 1].text = LanguageManager.locked;
        }
    }

    //Play unlock animation when new level is unlocked
    IEnumerator UnlockAnim(int i, float delay)
    {
        // The delay lets the menu finish scrolling and appearing before the unlock sound and
        // animations start.
        yield return new WaitForSeconds(delay);

        SoundManager.Instance.SoundLevelUnlock();

        lockAnimation[i - 1].Play();
        // Layer -1 and normalized time 0 restart the unlock state from its beginning, even if the
        // animator is already in it.
        imageAnimator[i - 1].Play(unlockLevelsStateHash, -1, 0f);

        // The cards appear 1.3 s after the animations start, about 1.85 s after UnlockNextLevel in
        // total, so the lock can finish opening first.
        StartCoroutine(ShowCardsAfterUnlock(i, 1.3f));
    }

    IEnumerator ShowCardsAfterUnlock(int i, float delay)
    {
        // The same four toggles that UnlockNextLevel uses for levels that are already unlocked,
        // applied here after the unlock animation.
        yield return new WaitForSeconds(delay);

        starsInfoCards[i - 1].SetActive(true);
        nextStarInfoCards[i - 1].SetActive(true);
        playButtons[i - 1].SetActive(true);
        locks[i - 1].SetActive(false);
    }

    //Play unlocked animation when image is loaded
    IEnumerator UnlockedLevelsAnim(int i, GameObject levelMenu)
    {
        // The Animator plays nothing while its object is inactive, so this waits for the level
        // menu before it triggers the state.
        while (!levelMenu.activeSelf)
        {
            yield return null;
        }

        // Restarts the unlocked-level state from time 0 on the first layer that has it.
        imageAnimator[i - 1].Play(unlockedLevelStateHash, -1, 0f);

        // Shared flag set after the image animation starts; it is set once per unlocked level, and
        // each call writes the same value.
        Variables.isLevelImageLoaded = true;
    }

    //Save unlock level in player prefs
    private void SetPlayerPrefs(int level)
    {
        // Indices 1 to 8 each have their own key, and every case also saves the updated unlocked
        // count; level 0 or any other index saves nothing.
        switch (level)
        {
            //Level 2
            case 1:
                PlayerPrefs.SetInt("levelTwoUnlocked", Variables.isLevelUnlocked[level]);
                PlayerPrefs.SetInt("numberOfUnlockedLevelInWorldOne", GeneralSettings.numberOfUnlockedLevelInWorldOne);
                break;

            case 2:
                PlayerPrefs.SetInt("levelTwoTAUnlocked", Variables.isLevelUnlocked[level]);
                PlayerPrefs.SetInt("numberOfUnlockedLevelInWorldOne", GeneralSettings.numberOfUnlockedLevelInWorldOne);
                break;

            //Level 3
            case 3:
                PlayerPrefs.SetInt("levelThreeUnlocked", Variables.isLevelUnlocked[level]);
                PlayerPrefs.SetInt("numberOfUnlockedLevelInWorldOne", GeneralSettings.numberOfUnlockedLevelInWorldOne);
                break;

            case 4:
                PlayerPrefs.SetInt("levelThreeTAUnlocked", Variables.isLevelUnlocked[level]);
                PlayerPrefs.SetInt("numberOfUnlockedLevelInWorldOne", GeneralSettings.numberOfUnlockedLevelInWorldOne);
                break;

            //Level 4
            case 5:
                PlayerPrefs.SetInt("levelFourUnlocked", Variables.isLevelUnlocked[level]);
                PlayerPrefs.SetInt("numberOfUnlockedLevelInWorldOne", GeneralSettings.numberOfUnlockedLevelInWorldOne);
                break;

            case 6:
                PlayerPrefs.SetInt("levelFourTAUnlocked", Variables.isLevelUnlocked[level]);
                PlayerPrefs.SetInt("numberOfUnlockedLevelInWorldOne", GeneralSettings.numberOfUnlockedLevelInWorldOne);
                break;

            //Level 5
            case 7:
                PlayerPrefs.SetInt("levelFiveUnlocked", Variables.isLevelUnlocked[level]);
                PlayerPrefs.SetInt("numberOfUnlockedLevelInWorldOne", GeneralSettings.numberOfUnlockedLevelInWorldOne);
                break;

            case 8:
                PlayerPrefs.SetInt("levelFiveTAUnlocked", Variables.isLevelUnlocked[level]);
                PlayerPrefs.SetInt("numberOfUnlockedLevelInWorldOne", GeneralSettings.numberOfUnlockedLevelInWorldOne);
                break;
        }
    }

    //Disable big stars when level is unlocked
    private void DisableBigStarsInNewUnlockedLevel()
    {
        // Switches on the unlocked count, so it hides the stars of the newest unlocked level, at
        // index count - 1: a count of 4 clears level three's normal stars at index 3. Counts of 1
        // or below, and above 9, change nothing.
        switch (GeneralSettings.numberOfUnlockedLevelInWorldOne)
        {
            case 2:
                //Level 2
                mainMenuLevelTwoBigStars[0].SetActive(false);
                mainMenuLevelTwoBigStars[1].SetActive(false);
                mainMenuLevelTwoBigStars[2].SetActive(false);
                mainMenuLevelTwoBigStars[3].SetActive(false);
                mainMenuLevelTwoBigStars[4].SetActive(false);
                break;

            case 3:
                mainMenuLevelTwoTimeAttackBigStars[0].SetActive(false);
                mainMenuLevelTwoTimeAttackBigStars[1].SetActive(false);
                mainMenuLevelTwoTimeAttackBigStars[2].SetActive(false);
                mainMenuLevelTwoTimeAttackBigStars[3].SetActive(false);
                mainMenuLevelTwoTimeAttackBigStars[4].SetActive(false);
                break;

            case 4:
                //Level 3
                mainMenuLevelThreeBigStars[0].SetActive(false);
                mainMenuLevelThreeBigStars[1].SetActive(false);
                mainMenuLevelThreeBigStars[2].SetActive(false);
                mainMenuLevelThreeBigStars[3].SetActive(false);
                mainMenuLevelThreeBigStars[4].SetActive(false);
                break;

            case 5:
                mainMenuLevelThreeTimeAttackBigStars[0].SetActive(false);
                mainMenuLevelThreeTimeAttackBigStars[1].SetActive(false);
                mainMenuLevelThreeTimeAttackBigStars[2].SetActive(false);
                mainMenuLevelThreeTimeAttackBigStars[3].SetActive(false);
                mainMenuLevelThreeTimeAttackBigStars[4].SetActive(false);
                break;

            case 6:
                //Level 4
                mainMenuLevelFourBigStars[0].SetActive(false);
                mainMenuLevelFourBigStars[1].SetActive(false);
                mainMenuLevelFourBigStars[2].SetActive(false);
                mainMenuLevelFourBigStars[3].SetActive(false);
                mainMenuLevelFourBigStars[4].SetActive(false);
                break;

            case 7:
                mainMenuLevelFourTimeAttackBigStars[0].SetActive(false);
                mainMenuLevelFourTimeAttackBigStars[1].SetActive(false);
                mainMenuLevelFourTimeAttackBigStars[2].SetActive(false);
                mainMenuLevelFourTimeAttackBigStars[3].SetActive(false);
                mainMenuLevelFourTimeAttackBigStars[4].SetActive(false);
                break;

            case 8:
                //Level 5
                mainMenuLevelFiveBigStars[0].SetActive(false);
                mainMenuLevelFiveBigStars[1].SetActive(false);
                mainMenuLevelFiveBigStars[2].SetActive(false);
                mainMenuLevelFiveBigStars[3].SetActive(false);
                mainMenuLevelFiveBigStars[4].SetActive(false);
                break;

            case 9:
                mainMenuLevelFiveTimeAttackBigStars[0].SetActive(false);
                mainMenuLevelFiveTimeAttackBigStars[1].SetActive(false);
                mainMenuLevelFiveTimeAttackBigStars[2].SetActive(false);
                mainMenuLevelFiveTimeAttackBigStars[3].SetActive(false);
                mainMenuLevelFiveTimeAttackBigStars[4].SetActive(false);
                break;
        }
    }

    //Load scene for desired level
    public void LoadLevel(int currentLevel)
    {
        // The banner is hidden before the scene change starts.
        BannerAndInterstital.Instance.HideBanner();

        // Stored before loading so that, on the next menu visit, UnlockNextLevel scrolls to this
        // level and plays its unlocked animation.
        GeneralSettings.currentLevel = currentLevel;

        SoundManager.Instance.SoundClickPlay();

        // Both indices in a pair load the same scene, and GeneralSettings.currentLevel is the only
        // thing that tells them apart.
        switch (currentLevel)
        {
            //Level 1
            case 0:
                menuManagerScript.LoadScene("Level 1");
                break;

            //Level 2
            case 1:
                menuManagerScript.LoadScene("Level 2");
                break;

            // Index 2 is level two's time attack variant and loads the same scene as index 1.
            case 2:
                menuManagerScript.LoadScene("Level 2");
                break;

            //Level 3
            case 3:
                menuManagerScript.LoadScene("Level 3");
                break;

            case 4:
                menuManagerScript.LoadScene("Level 3");
                break;

            //Level 4
            case 5:
                menuManagerScript.LoadScene("Level 4");
                break;

            case 6:
                menuManagerScript.LoadScene("Level 4");
                break;

            //Level 5
            case 7:
                menuManagerScript.LoadScene("Level 5");
                break;

            case 8:
                menuManagerScript.LoadScene("Level 5");
                break;

            // Any index outside 0 to 8 loads Level 1, but the out-of-range value is still kept in
            // GeneralSettings.currentLevel.
            default:
                menuManagerScript.LoadScene("Level 1");
                break;
        }
    }
}
