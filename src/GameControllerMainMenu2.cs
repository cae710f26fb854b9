/*
 * Drives the world-two level selection menu. Once levelMenu_2 becomes active, it measures the card
 * spacing and unlocks any level whose previous level has three or more stars. It then scrolls to
 * the relevant card and fills in each unlocked level's points text, star fill and big star icons.
 * Level data is read from and written to the shared GeneralSettings and Variables stores, indexed
 * by slot 0 to 9; even slots use the normal level star arrays and odd slots the time attack ones.
 * Unlocking also saves to PlayerPrefs, and chained coroutines time the card reveal.
 * LoadLevelWorldTwo loads the scene for a chosen slot.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;


public class GameControllerMainMenu2 : MonoBehaviour {
	/// <summary>
	/// The coroutines in this class poll this object's activeSelf once per frame and do nothing
	/// until it is switched on.
	/// </summary>
	public GameObject levelMenu_2;
  public MenuManager menuManagerScript;

  [Header("Options:")] // This notation is just for better visibility in Unity Editor and can be changed as required
  public Text[] pointsToNextStarText;
  /// <summary>
  /// Indexed by slot minus one: entry k tells what slot k still needs before slot k + 1 opens, or
  /// shows the locked text.
  /// </summary>
  public Text[] unlockNextLevelText;
  /// <summary>
  /// One per slot, showing stars won out of five.
  /// </summary>
  public Text[] numberOfStars;

  [Header("Stars in MainMenu:")]
  public Image[] mainMenu2StarsInLevel;

  [Header("Main Menu Level 6 Big Stars:")]
  public GameObject[] mainMenu2LevelSixBigStars;

  [Header("Main Menu Level 6-Time Attack Big Stars:")]
  public GameObject[] mainMenu2LevelSixTimeAttackBigStars;

  [Header("Main Menu Level 7 Big Stars:")]
  public GameObject[] mainMenu2LevelSevenBigStars;

  [Header("Main Menu Level 7-Time Attack Big Stars:")]
  public GameObject[] mainMenu2LevelSevenTimeAttackBigStars;

  [Header("Main Menu Level 8 Big Stars:")]
  public GameObject[] mainMenu2LevelEightBigStars;

  [Header("Main Menu Level 8-Time Attack Big Stars:")]
  public GameObject[] mainMenu2LevelEightTimeAttackBigStars;

  [Header("Main Menu Level 9 Big Stars:")]
  public GameObject[] mainMenu2LevelNineBigStars;

  [Header("Main Menu Level 9-Time Attack Big Stars:")]
  public GameObject[] mainMenu2LevelNineTimeAttackBigStars;

  [Header("Main Menu Level 10 Big Stars:")]
  public GameObject[] mainMenu2LevelTenBigStars;

  [Header("Main Menu Level 10-Time Attack Big Stars:")]
  public GameObject[] mainMenu2LevelTenTimeAttackBigStars;

  [Header("World 2:")]
  public GameObject[] levels;
  /// <summary>
  /// These arrays, and imageAnimator and lockAnimation below, are indexed by slot minus one. Slot 0
  /// has no entry, and slot i uses index i - 1.
  /// </summary>
  public GameObject[] starsInfoCards;
  public GameObject[] nextStarInfoCards;
  public GameObject[] playButtons;
  public GameObject[] locks;
  public Animator[] imageAnimator;
  public Animation[] lockAnimation;
  public RectTransform scrollTransform;

  /// <summary>
  /// Full path hashes of the two Animator states, computed once so each Play call needs no string
  /// lookup.
  /// </summary>
  private int unlockLevelsStateHash, unlockedLevelStateHash;
  /// <summary>
  /// Absolute x gap between the first two cards, truncated to int. Every scroll target multiplies
  /// it by a slot index, so all gaps are treated as equal to this one.
  /// </summary>
  private int distanceBetweenElements;
  /// <summary>
  /// Starting x of the scroll content. Targets are measured from it, so repeated scrolls land on
  /// the same spot instead of adding up.
  /// </summary>
  private float scrollTransformAnchoredPositionX;

  private void Awake() {
    // Set in Awake, before the Start coroutine can start any animation that plays these states.
    unlockLevelsStateHash = Animator.StringToHash("Base Layer.UnlockLevels");
    unlockedLevelStateHash = Animator.StringToHash("Base Layer.UnlockedLevelAnimation");
  }

  void Start () {
    // Setup is handed to a coroutine that waits until levelMenu_2 is active.
    StartCoroutine(CoroutineStart(levelMenu_2));
  }

  IEnumerator CoroutineStart(GameObject levelMenu_2) {
    // Waits with no time limit, so none of the setup below runs while the panel stays hidden.
    while (!levelMenu_2.activeSelf) {
      yield return null;
    }

    Variables.mainMenuOn = true;
    Variables.settingsOn = false;

    // Example: cards at x -450.6 and 450.2 are 900.8 apart, and the cast stores 900.
    distanceBetweenElements = (int) Mathf.Abs(levels[1].GetComponent<RectTransform>().anchoredPosition.x - levels[0].GetComponent<RectTransform>().anchoredPosition.x);
    scrollTransformAnchoredPositionX = scrollTransform.anchoredPosition.x;

    // Order matters: UnlockNextLevel can raise numberOfUnlockedLevelInWorldTwo, and the next two
    // calls loop up to that count. A slot unlocked now therefore gets its points text and stars in
    // the same pass.
    UnlockNextLevel();
    SetPointsToNextStars();
    FillStarsInMainMenu();

    // Runs after SetPointsToNextStars, which can set a slot's stars to 5, so the label already
    // shows that. Example: 3 stars in slot 2 shows "3/5".
    for (int i = 0; i < numberOfStars.Length; i++) {
      numberOfStars[i].text = GeneralSettings.world2StarsWonInLevel[i] + "/5";
    }
  }

  /// <summary>
  /// For each unlocked slot, finds the first of the five thresholds the points have not reached yet
  /// and shows the difference. Checks run from first star to fifth, so with rising thresholds this
  /// is the next star. Example: 1200 points with thresholds 1000 and 2500 skips the first branch
  /// and shows 1300, which "##,#" formats as 1,300 using the current culture's group separator.
  /// Each test is strict, so the difference is never zero.
  /// </summary>
  public void SetPointsToNextStars() {

    for (int i = 0; i < GeneralSettings.numberOfUnlockedLevelInWorldTwo; i++) {
      // World 2 points
      if (GeneralSettings.world2Points[i] < GeneralSettings.world2PointsForFirstStarInLevel[i]) {
        pointsToNextStarText[i].text = LanguageManager.pointsToNextStar + (GeneralSettings.world2PointsForFirstStarInLevel[i] - GeneralSettings.world2Points[i]).ToString("##,#");
      }
      else if (GeneralSettings.world2Points[i] < GeneralSettings.world2PointsForSecondStarInLevel[i]) {
        pointsToNextStarText[i].text = LanguageManager.pointsToNextStar + (GeneralSettings.world2PointsForSecondStarInLevel[i] - GeneralSettings.world2Points[i]).ToString("##,#");
      }
      else if (GeneralSettings.world2Points[i] < GeneralSettings.world2PointsForThirdStarInLevel[i]) {
        pointsToNextStarText[i].text = LanguageManager.pointsToNextStar + (GeneralSettings.world2PointsForThirdStarInLevel[i] - GeneralSettings.world2Points[i]).ToString("##,#");
      }
      else if (GeneralSettings.world2Points[i] < GeneralSettings.world2PointsForFourthStarInLevel[i]) {
        pointsToNextStarText[i].text = LanguageManager.pointsToNextStar + (GeneralSettings.world2PointsForFourthStarInLevel[i] - GeneralSettings.world2Points[i]).ToString("##,#");
      }
      else if (GeneralSettings.world2Points[i] < GeneralSettings.world2PointsForFifthStarInLevel[i]) {
        pointsToNextStarText[i].text = LanguageManager.pointsToNextStar + (GeneralSettings.world2PointsForFifthStarInLevel[i] - GeneralSettings.world2Points[i]).ToString("##,#");
      }
      else {
        // Points at or above the fifth threshold: besides the text, the slot's stars are forced to
        // 5.
        pointsToNextStarText[i].text = LanguageManager.youWonAllStars;
        GeneralSettings.world2StarsWonInLevel[i] = 5;
      }
    }
  }

  /// <summary>
  /// Hides all five big stars in each of the ten arrays. Each array must have at least five
  /// entries.
  /// </summary>
  void SetBigStars() {
    mainMenu2LevelSixBigStars[0].SetActive(false);
    mainMenu2LevelSixBigStars[1].SetActive(false);
    mainMenu2LevelSixBigStars[2].SetActive(false);
    mainMenu2LevelSixBigStars[3].SetActive(false);
    mainMenu2LevelSixBigStars[4].SetActive(false);

    mainMenu2LevelSixTimeAttackBigStars[0].SetActive(false);
    mainMenu2LevelSixTimeAttackBigStars[1].SetActive(false);
    mainMenu2LevelSixTimeAttackBigStars[2].SetActive(false);
    mainMenu2LevelSixTimeAttackBigStars[3].SetActive(false);
    mainMenu2LevelSixTimeAttackBigStars[4].SetActive(false);

    mainMenu2LevelSevenBigStars[0].SetActive(false);
    mainMenu2LevelSevenBigStars[1].SetActive(false);
    mainMenu2LevelSevenBigStars[2].SetActive(false);
    mainMenu2LevelSevenBigStars[3].SetActive(false);
    mainMenu2LevelSevenBigStars[4].SetActive(false);

    mainMenu2LevelSevenTimeAttackBigStars[0].SetActive(false);
    mainMenu2LevelSevenTimeAttackBigStars[1].SetActive(false);
    mainMenu2LevelSevenTimeAttackBigStars[2].SetActive(false);
    mainMenu2LevelSevenTimeAttackBigStars[3].SetActive(false);
    mainMenu2LevelSevenTimeAttackBigStars[4].SetActive(false);

    mainMenu2LevelEightBigStars[0].SetActive(false);
    mainMenu2LevelEightBigStars[1].SetActive(false);
    mainMenu2LevelEightBigStars[2].SetActive(false);
    mainMenu2LevelEightBigStars[3].SetActive(false);
    mainMenu2LevelEightBigStars[4].SetActive(false);

    mainMenu2LevelEightTimeAttackBigStars[0].SetActive(false);
    mainMenu2LevelEightTimeAttackBigStars[1].SetActive(false);
    mainMenu2LevelEightTimeAttackBigStars[2].SetActive(false);
    mainMenu2LevelEightTimeAttackBigStars[3].SetActive(false);
    mainMenu2LevelEightTimeAttackBigStars[4].SetActive(false);

    mainMenu2LevelNineBigStars[0].SetActive(false);
    mainMenu2LevelNineBigStars[1].SetActive(false);
    mainMenu2LevelNineBigStars[2].SetActive(false);
    mainMenu2LevelNineBigStars[3].SetActive(false);
    mainMenu2LevelNineBigStars[4].SetActive(false);

    mainMenu2LevelNineTimeAttackBigStars[0].SetActive(false);
    mainMenu2LevelNineTimeAttackBigStars[1].SetActive(false);
    mainMenu2LevelNineTimeAttackBigStars[2].SetActive(false);
    mainMenu2LevelNineTimeAttackBigStars[3].SetActive(false);
    mainMenu2LevelNineTimeAttackBigStars[4].SetActive(false);

    mainMenu2LevelTenBigStars[0].SetActive(false);
    mainMenu2LevelTenBigStars[1].SetActive(false);
    mainMenu2LevelTenBigStars[2].SetActive(false);
    mainMenu2LevelTenBigStars[3].SetActive(false);
    mainMenu2LevelTenBigStars[4].SetActive(false);

    mainMenu2LevelTenTimeAttackBigStars[0].SetActive(false);
    mainMenu2LevelTenTimeAttackBigStars[1].SetActive(false);
    mainMenu2LevelTenTimeAttackBigStars[2].SetActive(false);
    mainMenu2LevelTenTimeAttackBigStars[3].SetActive(false);
    mainMenu2LevelTenTimeAttackBigStars[4].SetActive(false);
  }

  /// <summary>
  /// Copies each unlocked slot's saved fill into its star image. Then it turns on one big star in
  /// that slot's array for every full 0.2 of fill. Example: a fill of 0.6 in slot 3 activates
  /// mainMenu2LevelSevenTimeAttackBigStars 0, 1 and 2. Stars are only switched on here, never off,
  /// so any star already active stays active.
  /// </summary>
  void FillStarsInMainMenu() {
    for (int i = 0; i < GeneralSettings.numberOfUnlockedLevelInWorldTwo; i++) {
      mainMenu2StarsInLevel[i].fillAmount = GeneralSettings.world2FillAmountForStarsByLevel[i];

      if (i == 0) {
        if (mainMenu2StarsInLevel[i].fillAmount >= 0.2f) {
          mainMenu2LevelSixBigStars[0].SetActive(true);
        }
        if (mainMenu2StarsInLevel[i].fillAmount >= 0.4f) {
          mainMenu2LevelSixBigStars[1].SetActive(true);
        }
        if (mainMenu2StarsInLevel[i].fillAmount >= 0.6f) {
          mainMenu2LevelSixBigStars[2].SetActive(true);
        }
        if (mainMenu2StarsInLevel[i].fillAmount >= 0.8f) {
          mainMenu2LevelSixBigStars[3].SetActive(true);
        }
        if (mainMenu2StarsInLevel[i].fillAmount >= 1f) {
          mainMenu2LevelSixBigStars[4].SetActive(true);
        }
      }
      else if (i == 1) {
        if (mainMenu2StarsInLevel[i].fillAmount >= 0.2f) {
          mainMenu2LevelSixTimeAttackBigStars[0].SetActive(true);
        }
        if (mainMenu2StarsInLevel[i].fillAmount >= 0.4f) {
          mainMenu2LevelSixTimeAttackBigStars[1].SetActive(true);
        }
        if (mainMenu2StarsInLevel[i].fillAmount >= 0.6f) {
          mainMenu2LevelSixTimeAttackBigStars[2].SetActive(true);
        }
        if (mainMenu2StarsInLevel[i].fillAmount >= 0.8f) {
          mainMenu2LevelSixTimeAttackBigStars[3].SetActive(true);
        }
        if (mainMenu2StarsInLevel[i].fillAmount >= 1f) {
          mainMenu2LevelSixTimeAttackBigStars[4].SetActive(true);
        }
      }
      else if (i == 2) {
        if (mainMenu2StarsInLevel[i].fillAmount >= 0.2f) {
          mainMenu2LevelSevenBigStars[0].SetActive(true);
        }
        if (mainMenu2StarsInLevel[i].fillAmount >= 0.4f) {
          mainMenu2LevelSevenBigStars[1].SetActive(true);
        }
        if (mainMenu2StarsInLevel[i].fillAmount >= 0.6f) {
          mainMenu2LevelSevenBigStars[2].SetActive(true);
        }
        if (mainMenu2StarsInLevel[i].fillAmount >= 0.8f) {
          mainMenu2LevelSevenBigStars[3].SetActive(true);
        }
        if (mainMenu2StarsInLevel[i].fillAmount >= 1f) {
          mainMenu2LevelSevenBigStars[4].SetActive(true);
        }
      }
      else if (i == 3) {
        if (mainMenu2StarsInLevel[i].fillAmount >= 0.2f) {
          mainMenu2LevelSevenTimeAttackBigStars[0].SetActive(true);
        }
        if (mainMenu2StarsInLevel[i].fillAmount >= 0.4f) {
          mainMenu2LevelSevenTimeAttackBigStars[1].SetActive(true);
        }
        if (mainMenu2StarsInLevel[i].fillAmount >= 0.6f) {
          mainMenu2LevelSevenTimeAttackBigStars[2].SetActive(true);
        }
        if (mainMenu2StarsInLevel[i].fillAmount >= 0.8f) {
          mainMenu2LevelSevenTimeAttackBigStars[3].SetActive(true);
        }
        if (mainMenu2StarsInLevel[i].fillAmount >= 1f) {
          mainMenu2LevelSevenTimeAttackBigStars[4].SetActive(true);
        }
      }
      else if (i == 4) {
        if (mainMenu2StarsInLevel[i].fillAmount >= 0.2f) {
          mainMenu2LevelEightBigStars[0].SetActive(true);
        }
        if (mainMenu2StarsInLevel[i].fillAmount >= 0.4f) {
          mainMenu2LevelEightBigStars[1].SetActive(true);
        }
        if (mainMenu2StarsInLevel[i].fillAmount >= 0.6f) {
          mainMenu2LevelEightBigStars[2].SetActive(true);
        }
        if (mainMenu2StarsInLevel[i].fillAmount >= 0.8f) {
          mainMenu2LevelEightBigStars[3].SetActive(true);
        }
        if (mainMenu2StarsInLevel[i].fillAmount >= 1f) {
          mainMenu2LevelEightBigStars[4].SetActive(true);
        }
      }
      else if (i == 5) {
        if (mainMenu2StarsInLevel[i].fillAmount >= 0.2f) {
          mainMenu2LevelEightTimeAttackBigStars[0].SetActive(true);
        }
        if (mainMenu2StarsInLevel[i].fillAmount >= 0.4f) {
          mainMenu2LevelEightTimeAttackBigStars[1].SetActive(true);
        }
        if (mainMenu2StarsInLevel[i].fillAmount >= 0.6f) {
          mainMenu2LevelEightTimeAttackBigStars[2].SetActive(true);
        }
        if (mainMenu2StarsInLevel[i].fillAmount >= 0.8f) {
          mainMenu2LevelEightTimeAttackBigStars[3].SetActive(true);
        }
        if (mainMenu2StarsInLevel[i].fillAmount >= 1f) {
          mainMenu2LevelEightTimeAttackBigStars[4].SetActive(true);
        }
      }
      else if (i == 6) {
        if (mainMenu2StarsInLevel[i].fillAmount >= 0.2f) {
          mainMenu2LevelNineBigStars[0].SetActive(true);
        }
        if (mainMenu2StarsInLevel[i].fillAmount >= 0.4f) {
          mainMenu2LevelNineBigStars[1].SetActive(true);
        }
        if (mainMenu2StarsInLevel[i].fillAmount >= 0.6f) {
          mainMenu2LevelNineBigStars[2].SetActive(true);
        }
        if (mainMenu2StarsInLevel[i].fillAmount >= 0.8f) {
          mainMenu2LevelNineBigStars[3].SetActive(true);
        }
        if (mainMenu2StarsInLevel[i].fillAmount >= 1f) {
          mainMenu2LevelNineBigStars[4].SetActive(true);
        }
      }
      else if (i == 7) {
        if (mainMenu2StarsInLevel[i].fillAmount >= 0.2f) {
          mainMenu2LevelNineTimeAttackBigStars[0].SetActive(true);
        }
        if (mainMenu2StarsInLevel[i].fillAmount >= 0.4f) {
          mainMenu2LevelNineTimeAttackBigStars[1].SetActive(true);
        }
        if (mainMenu2StarsInLevel[i].fillAmount >= 0.6f) {
          mainMenu2LevelNineTimeAttackBigStars[2].SetActive(true);
        }
        if (mainMenu2StarsInLevel[i].fillAmount >= 0.8f) {
          mainMenu2LevelNineTimeAttackBigStars[3].SetActive(true);
        }
        if (mainMenu2StarsInLevel[i].fillAmount >= 1f) {
          mainMenu2LevelNineTimeAttackBigStars[4].SetActive(true);
        }
      }
      else if (i == 8) {
        if (mainMenu2StarsInLevel[i].fillAmount >= 0.2f) {
          mainMenu2LevelTenBigStars[0].SetActive(true);
        }
        if (mainMenu2StarsInLevel[i].fillAmount >= 0.4f) {
          mainMenu2LevelTenBigStars[1].SetActive(true);
        }
        if (mainMenu2StarsInLevel[i].fillAmount >= 0.6f) {
          mainMenu2LevelTenBigStars[2].SetActive(true);
        }
        if (mainMenu2StarsInLevel[i].fillAmount >= 0.8f) {
          mainMenu2LevelTenBigStars[3].SetActive(true);
        }
        if (mainMenu2StarsInLevel[i].fillAmount >= 1f) {
          mainMenu2LevelTenBigStars[4].SetActive(true);
        }
      }
      else if (i == 9) {
        if (mainMenu2StarsInLevel[i].fillAmount >= 0.2f) {
          mainMenu2LevelTenTimeAttackBigStars[0].SetActive(true);
        }
        if (mainMenu2StarsInLevel[i].fillAmount >= 0.4f) {
          mainMenu2LevelTenTimeAttackBigStars[1].SetActive(true);
        }
        if (mainMenu2StarsInLevel[i].fillAmount >= 0.6f) {
          mainMenu2LevelTenTimeAttackBigStars[2].SetActive(true);
        }
        if (mainMenu2StarsInLevel[i].fillAmount >= 0.8f) {
          mainMenu2LevelTenTimeAttackBigStars[3].SetActive(true);
        }
        if (mainMenu2StarsInLevel[i].fillAmount >= 1f) {
          mainMenu2LevelTenTimeAttackBigStars[4].SetActive(true);
        }
      }
    }
  }

  /// <summary>
  /// Walks slots 1 onward. The stars won in slot i - 1 decide whether slot i stays locked, unlocks
  /// now, or is already open. Every branch that unlocks or finds an open slot also moves the
  /// scroll, so the last such branch in the loop decides where the list ends up.
  /// </summary>
  void UnlockNextLevel() {
    for (int i = 1; i < levels.Length; i++) {
      // Zero to two stars and still locked: the text shows how many stars are missing. Each '3' in
      // the text becomes '2' after one star and '1' after two, so 0, 1 and 2 stars won show 3, 2
      // and 1.
      if (GeneralSettings.world2StarsWonInLevel[i - 1] == 0 && Variables.isWorld2LevelUnlocked[i] == 0) {
        unlockNextLevelText[i - 1].text = LanguageManager.unlockNextLevel;
      }
      else if (GeneralSettings.world2StarsWonInLevel[i - 1] == 1 && Variables.isWorld2LevelUnlocked[i] == 0) {
        unlockNextLevelText[i - 1].text = LanguageManager.unlockNextLevel.Replace('3', '2');
      }
      else if (GeneralSettings.world2StarsWonInLevel[i - 1] == 2 && Variables.isWorld2LevelUnlocked[i] == 0) {
        unlockNextLevelText[i - 1].text = LanguageManager.unlockNextLevel.Replace('3', '1');
      }
      else if (GeneralSettings.world2StarsWonInLevel[i - 1] >= 3 && Variables.isWorld2LevelUnlocked[i] == 0) {
        // Three or more stars while still locked is the only case that unlocks a slot. The flag
        // and the counter are set first because SetPlayerPrefs saves both. The scroll jumps to
        // this card; for example, a start x of 0 and a step of 900 put slot 2 at -1800. The unlock
        // animation starts 0.55 seconds later.
        Variables.isWorld2LevelUnlocked[i] = 1;
        GeneralSettings.numberOfUnlockedLevelInWorldTwo++;
        SetPlayerPrefs(i);
        unlockNextLevelText[i - 1].text = LanguageManager.unlockNextLevel;
        scrollTransform.anchoredPosition = new Vector2(scrollTransformAnchoredPositionX - (i * distanceBetweenElements), scrollTransform.anchoredPosition.y);
        StartCoroutine(UnlockAnim(i, 0.55f));

        // Both numbers are sent one higher than the indices used here. Example: world index 1 and
        // slot 2 send 2 and 3.
        BannerAndInterstital.Instance.SendFlurryStats(GeneralSettings.currentWorld + 1, i + 1);
      }
      else if (Variables.isWorld2LevelUnlocked[i] == 1 && GeneralSettings.world2CurrentLevel == i) {
        // Already open and the slot last played: the cards show at once, and the list scrolls to
        // this slot.
        starsInfoCards[i - 1].SetActive(true);
        nextStarInfoCards[i - 1].SetActive(true);
        playButtons[i - 1].SetActive(true);
        locks[i - 1].SetActive(false);
        scrollTransform.anchoredPosition = new Vector2(scrollTransformAnchoredPositionX - (i * distanceBetweenElements), scrollTransform.anchoredPosition.y);
        // The Animator state plays only once the menu panel is active, through UnlockedLevelsAnim.
        StartCoroutine(UnlockedLevelsAnim(i, levelMenu_2));
      }
      else if (Variables.isWorld2LevelUnlocked[i] == 1 && GeneralSettings.world2CurrentLevel != i) {
        // Already open but not the slot last played: the cards still show, but the list scrolls to
        // world2CurrentLevel. This can replace a scroll set for an earlier slot in this loop.
        starsInfoCards[i - 1].SetActive(true);
        nextStarInfoCards[i - 1].SetActive(true);
        playButtons[i - 1].SetActive(true);
        locks[i - 1].SetActive(false);
        scrollTransform.anchoredPosition = new Vector2(scrollTransformAnchoredPositionX - (GeneralSettings.world2CurrentLevel * distanceBetweenElements), scrollTransform.anchoredPosition.y);
        StartCoroutine(UnlockedLevelsAnim(i, levelMenu_2));
      }
    }

    // Overwrites every gate text past the next slot that can be unlocked with the locked text.
    // Example: ten levels with 3 unlocked run i from 9 down to 4, so texts 3 to 8 become locked,
    // and text 2 keeps showing what slot 3 still needs.
    for (int i = levels.Length - 1; i > GeneralSettings.numberOfUnlockedLevelInWorldTwo; i--) {
      unlockNextLevelText[i - 1].text = LanguageManager.locked;
    }

    HelperClass.AdjustThaiLanguageForAllTextComponents();
  }

  /// <summary>
  /// Recomputes only the gate texts, using the same rules as UnlockNextLevel, with no unlocking,
  /// saving, scrolling or animation, so it can run again at any time. A slot with enough stars that
  /// is still locked gets the plain unlock text here. Gates of already open slots keep whatever
  /// text they had.
  /// </summary>
  public void SetUnlockNextLevelText() {
    for (int i = 1; i < levels.Length; i++) {
      if (GeneralSettings.world2StarsWonInLevel[i - 1] == 0 && Variables.isWorld2LevelUnlocked[i] == 0) {
        unlockNextLevelText[i - 1].text = LanguageManager.unlockNextLevel;
      }
      else if (GeneralSettings.world2StarsWonInLevel[i - 1] == 1 && Variables.isWorld2LevelUnlocked[i] == 0) {
        unlockNextLevelText[i - 1].text = LanguageManager.unlockNextLevel.Replace('3', '2');
      }
      else if (GeneralSettings.world2StarsWonInLevel[i - 1] == 2 && Variables.isWorld2LevelUnlocked[i] == 0) {
        unlockNextLevelText[i - 1].text = LanguageManager.unlockNextLevel.Replace('3', '1');
      }
      else if (GeneralSettings.world2StarsWonInLevel[i - 1] >= 3 && Variables.isWorld2LevelUnlocked[i] == 0) {
        unlockNextLevelText[i - 1].text = LanguageManager.unlockNextLevel;
      }
    }

    for (int i = levels.Length - 1; i > GeneralSettings.numberOfUnlockedLevelInWorldTwo; i--) {
      unlockNextLevelText[i - 1].text = LanguageManager.locked;
    }
  }

  /// <summary>
  /// Waits delay seconds, then plays the unlock sound, the lock Animation and the Animator state
  /// for slot i, and schedules the card reveal 1.2 seconds later. Layer -1 lets the Animator use
  /// the first layer that has the state, and time 0 starts it from the beginning.
  /// </summary>
  IEnumerator UnlockAnim(int i, float delay) {
    yield return new WaitForSeconds(delay);
    SoundManager.Instance.SoundLevelUnlock();
    lockAnimation[i - 1].Play();
    imageAnimator[i - 1].Play(unlockLevelsStateHash, -1, 0f);
    StartCoroutine(ShowCardsAfterUnlock(i, 1.2f));
  }

  /// <summary>
  /// Makes the same four changes as the already open branches of UnlockNextLevel, but only after
  /// the lock animation has started.
  /// </summary>
  IEnumerator ShowCardsAfterUnlock(int i, float delay) {
    yield return new WaitForSeconds(delay);
    starsInfoCards[i - 1].SetActive(true);
    nextStarInfoCards[i - 1].SetActive(true);
    playButtons[i - 1].SetActive(true);
    locks[i - 1].SetActive(false);
  }

  /// <summary>
  /// Plays the unlocked state only once the menu panel is active, then sets isLevelImageLoaded.
  /// </summary>
  IEnumerator UnlockedLevelsAnim(int i, GameObject levelMenu_2) {
    while (!levelMenu_2.activeSelf) {
      yield return null;
    }
    imageAnimator[i - 1].Play(unlockedLevelStateHash, -1, 0f);
    Variables.isLevelImageLoaded = true;
  }

  /// <summary>
  /// Saves the given slot's unlocked flag under that slot's own key, together with the current
  /// unlock count. Slot 0 and slots above 9 match no case, so nothing is saved for them.
  /// </summary>
  void SetPlayerPrefs(int level) {
    switch (level) {
      case 1:
        PlayerPrefs.SetInt("levelSixTAUnlocked", Variables.isWorld2LevelUnlocked[level]);
        PlayerPrefs.SetInt("numberOfUnlockedLevelInWorldTwo", GeneralSettings.numberOfUnlockedLevelInWorldTwo);
        break;
      case 2:
        PlayerPrefs.SetInt("levelSevenUnlocked", Variables.isWorld2LevelUnlocked[level]);
        PlayerPrefs.SetInt("numberOfUnlockedLevelInWorldTwo", GeneralSettings.numberOfUnlockedLevelInWorldTwo);
        break;
      case 3:
        PlayerPrefs.SetInt("levelSevenTAUnlocked", Variables.isWorld2LevelUnlocked[level]);
        PlayerPrefs.SetInt("numberOfUnlockedLevelInWorldTwo", GeneralSettings.numberOfUnlockedLevelInWorldTwo);
        break;
      case 4:
        PlayerPrefs.SetInt("levelEightUnlocked", Variables.isWorld2LevelUnlocked[level]);
        PlayerPrefs.SetInt("numberOfUnlockedLevelInWorldTwo", GeneralSettings.numberOfUnlockedLevelInWorldTwo);
        break;
      case 5:
        PlayerPrefs.SetInt("levelEightTAUnlocked", Variables.isWorld2LevelUnlocked[level]);
        PlayerPrefs.SetInt("numberOfUnlockedLevelInWorldTwo", GeneralSettings.numberOfUnlockedLevelInWorldTwo);
        break;
      case 6:
        PlayerPrefs.SetInt("levelNineUnlocked", Variables.isWorld2LevelUnlocked[level]);
        PlayerPrefs.SetInt("numberOfUnlockedLevelInWorldTwo", GeneralSettings.numberOfUnlockedLevelInWorldTwo);
        break;
      case 7:
        PlayerPrefs.SetInt("levelNineTAUnlocked", Variables.isWorld2LevelUnlocked[level]);
        PlayerPrefs.SetInt("numberOfUnlockedLevelInWorldTwo", GeneralSettings.numberOfUnlockedLevelInWorldTwo);
        break;
      case 8:
        PlayerPrefs.SetInt("levelTenUnlocked", Variables.isWorld2LevelUnlocked[level]);
        PlayerPrefs.SetInt("numberOfUnlockedLevelInWorldTwo", GeneralSettings.numberOfUnlockedLevelInWorldTwo);
        break;
      case 9:
        PlayerPrefs.SetInt("levelTenTAUnlocked", Variables.isWorld2LevelUnlocked[level]);
        PlayerPrefs.SetInt("numberOfUnlockedLevelInWorldTwo", GeneralSettings.numberOfUnlockedLevelInWorldTwo);
        break;
    }
  }

  // Method disables the big stars of the most recently unlocked level
  void DisableBigStarsInNewUnlockedLevel() {
    // The unlock count minus one gives the slot whose big stars are hidden. Example: a count of 2
    // hides slot 1, the Level 6 time attack set. A count of 1, or one above 10, matches no case
    // and changes nothing.
    switch (GeneralSettings.numberOfUnlockedLevelInWorldTwo) {
      case 2:
        mainMenu2LevelSixTimeAttackBigStars[0].SetActive(false);
        mainMenu2LevelSixTimeAttackBigStars[1].SetActive(false);
        mainMenu2LevelSixTimeAttackBigStars[2].SetActive(false);
        mainMenu2LevelSixTimeAttackBigStars[3].SetActive(false);
        mainMenu2LevelSixTimeAttackBigStars[4].SetActive(false);
        break;
      case 3:
        mainMenu2LevelSevenBigStars[0].SetActive(false);
        mainMenu2LevelSevenBigStars[1].SetActive(false);
        mainMenu2LevelSevenBigStars[2].SetActive(false);
        mainMenu2LevelSevenBigStars[3].SetActive(false);
        mainMenu2LevelSevenBigStars[4].SetActive(false);
        break;
      case 4:
        mainMenu2LevelSevenTimeAttackBigStars[0].SetActive(false);
        mainMenu2LevelSevenTimeAttackBigStars[1].SetActive(false);
        mainMenu2LevelSevenTimeAttackBigStars[2].SetActive(false);
        mainMenu2LevelSevenTimeAttackBigStars[3].SetActive(false);
        mainMenu2LevelSevenTimeAttackBigStars[4].SetActive(false);
        break;
      case 5:
        mainMenu2LevelEightBigStars[0].SetActive(false);
        mainMenu2LevelEightBigStars[1].SetActive(false);
        mainMenu2LevelEightBigStars[2].SetActive(false);
        mainMenu2LevelEightBigStars[3].SetActive(false);
        mainMenu2LevelEightBigStars[4].SetActive(false);
        break;
      case 6:
        mainMenu2LevelEightTimeAttackBigStars[0].SetActive(false);
        mainMenu2LevelEightTimeAttackBigStars[1].SetActive(false);
        mainMenu2LevelEightTimeAttackBigStars[2].SetActive(false);
        mainMenu2LevelEightTimeAttackBigStars[3].SetActive(false);
        mainMenu2LevelEightTimeAttackBigStars[4].SetActive(false);
        break;
      case 7:
        mainMenu2LevelNineBigStars[0].SetActive(false);
        mainMenu2LevelNineBigStars[1].SetActive(false);
        mainMenu2LevelNineBigStars[2].SetActive(false);
        mainMenu2LevelNineBigStars[3].SetActive(false);
        mainMenu2LevelNineBigStars[4].SetActive(false);
        break;
      case 8:
        mainMenu2LevelNineTimeAttackBigStars[0].SetActive(false);
        mainMenu2LevelNineTimeAttackBigStars[1].SetActive(false);
        mainMenu2LevelNineTimeAttackBigStars[2].SetActive(false);
        mainMenu2LevelNineTimeAttackBigStars[3].SetActive(false);
        mainMenu2LevelNineTimeAttackBigStars[4].SetActive(false);
        break;
      case 9:
        mainMenu2LevelTenBigStars[0].SetActive(false);
        mainMenu2LevelTenBigStars[1].SetActive(false);
        mainMenu2LevelTenBigStars[2].SetActive(false);
        mainMenu2LevelTenBigStars[3].SetActive(false);
        mainMenu2LevelTenBigStars[4].SetActive(false);
        break;
      case 10:
        mainMenu2LevelTenTimeAttackBigStars[0].SetActive(false);
        mainMenu2LevelTenTimeAttackBigStars[1].SetActive(false);
        mainMenu2LevelTenTimeAttackBigStars[2].SetActive(false);
        mainMenu2LevelTenTimeAttackBigStars[3].SetActive(false);
        mainMenu2LevelTenTimeAttackBigStars[4].SetActive(false);
        break;
    }
  }

  /// <summary>
  /// Stores the slot in world2CurrentLevel before loading. UnlockNextLevel later reads it to choose
  /// the scroll target and which open slot counts as last played.
  /// </summary>
  public void LoadLevelWorldTwo(int currentLevel) {
    BannerAndInterstital.Instance.HideBanner();
    GeneralSettings.world2CurrentLevel = currentLevel;
    SoundManager.Instance.SoundClickPlay();

    // Slots 2k and 2k + 1 load the same scene; for example, slot 5 loads Level 8. Any value
    // outside 0 to 9 loads Level 6.
    switch (currentLevel) {
      case 0:
        menuManagerScript.LoadScene("Level 6");
        break;
      case 1:
        menuManagerScript.LoadScene("Level 6");
        break;
      case 2:
        menuManagerScript.LoadScene("Level 7");
        break;
      case 3:
        menuManagerScript.LoadScene("Level 7");
        break;
      case 4:
        menuManagerScript.LoadScene("Level 8");
        break;
      case 5:
        menuManagerScript.LoadScene("Level 8");
        break;
      case 6:
        menuManagerScript.LoadScene("Level 9");
        break;
      case 7:
        menuManagerScript.LoadScene("Level 9");
        break;
      case 8:
        menuManagerScript.LoadScene("Level 10");
        break;
      case 9:
        menuManagerScript.LoadScene("Level 10");
        break;
      default:
        menuManagerScript.LoadScene("Level 6");
        break;
    }
  }
}
