/*
 * Drives the world selection menu. Once the world menu is active, it totals the current world's
 * stars, shows each world's count and decides for every world after the first whether it stays
 * locked, unlocks now with an animation, or shows as open. Unlock state lives in
 * Variables.isWorldUnlocked and is saved for world 1; totals live in GeneralSettings.starsInWorld.
 * Scroll moves are measured from a baseline read once, stepping by whole element widths.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic;

[System.Serializable]
public class MenusInWorlds
{
    public GameObject worldMenu;
    public GameObject settings;
    public GameObject language;
    public GameObject levelMenu_1;
    public GameObject levelMenu_2;
    public GameObject settingsSubMenu;
}

[System.Serializable]
public class StarsInWorlds
{
    public Text worldOneStars;
    public Text worldTwoStars;
}


public class GameControllerWorlds : MonoBehaviour
{
    public MenusInWorlds menus;
    public StarsInWorlds starsInWorlds;

    public GameObject[] worlds; //Worlds images

    public GameObject[] starsCard;
    public GameObject[] playButtons;
    public GameObject[] lockInfo;
    public MenuManager menuManagerScript;
    public RectTransform scrollTransform;
    /// <summary>
    /// Indexed by world minus one, like starsCard, playButtons and lockInfo: element 0 belongs to
    /// world 1, because the loop in UnlockNextWorld starts at world 1.
    /// </summary>
    public Animator[] imageAnimator;
    public Animation[] lockAnimation;

    private int unlockLevelsStateHash;
    private int unlockedLevelStateHash;
    /// <summary>
    /// The horizontal spacing of world images, taken from the first two and used as the step for
    /// every world. Example: images at x 0 and 900 give 900.
    /// </summary>
    private int distanceBetweenElements;

    float scrollTransformAnchoredPositionX;

    void Awake()
    {
        unlockLevelsStateHash = Animator.StringToHash("Base Layer.UnlockLevels");
        unlockedLevelStateHash = Animator.StringToHash("Base Layer.UnlockedLevelAnimation");
        // This needs at least two worlds. The absolute difference is cast to int, so 899.6 becomes
        // 899.
        distanceBetweenElements = (int)Mathf.Abs(worlds[1].GetComponent<RectTransform>().anchoredPosition.x - worlds[0].GetComponent<RectTransform>().anchoredPosition.x);
    }

    void Start()
    {
        StartCoroutine(StartGameControllerWorlds(menus.worldMenu));       
    }

    IEnumerator StartGameControllerWorlds(GameObject worldMenu)
    {
        // Nothing below runs until the world menu object is active itself; the check is repeated
        // once per frame.
        while (worldMenu.activeSelf == false)
        { 
            yield return null; 
        }
        Variables.worldsOn = true;

        // Only the current world's total is recomputed. The other entry keeps whatever value it
        // already held.
        SumStarsInWorld(GeneralSettings.currentWorld);
        starsInWorlds.worldOneStars.text = GeneralSettings.starsInWorld[0] + "/45";
        starsInWorlds.worldTwoStars.text = GeneralSettings.starsInWorld[1] + "/50";

        // The baseline is captured before UnlockNextWorld, so every offset is computed from the
        // same start and repeated moves don't add up.
        scrollTransformAnchoredPositionX = scrollTransform.anchoredPosition.x;
        UnlockNextWorld();
    }

    public void TurnOnWorlds()
    {
        Variables.worldsOn = true;
    }

    void SumStarsInWorld(int currentWorld)
    {
        switch (currentWorld)
        {
            case 0:
                // The total is reset, then summed over the unlocked levels only. Example: three
                // unlocked levels with 3, 2 and 0 stars give 5. A world other than 0 or 1 sums
                // nothing and only saves.
                GeneralSettings.starsInWorld[currentWorld] = 0;
                for (int i = 0; i <  GeneralSettings.numberOfUnlockedLevelInWorldOne; i++)
                {
                    GeneralSettings.starsInWorld[0] += GeneralSettings.starsWonInLevel[i];
                }
                PlayerPrefs.SetInt("starsInWorldOne", GeneralSettings.starsInWorld[currentWorld]);

                break;

            case 1:
                GeneralSettings.starsInWorld[currentWorld] = 0;
                for (int i = 0; i < GeneralSettings.numberOfUnlockedLevelInWorldTwo; i++)
                {
                    GeneralSettings.starsInWorld[1] += GeneralSettings.world2StarsWonInLevel[i];
                }
                PlayerPrefs.SetInt("starsInWorldTwo", GeneralSettings.starsInWorld[currentWorld]);
                
                break;
        }
        PlayerPrefs.Save();
    }

    public void UnlockNextWorld()
    {
        for (int i = 1; i < worlds.Length; i++)
        {
            // World i opens once the previous world has at least 35 stars. Example: 34 keeps world
            // 1 locked, while 35 unlocks it once. The saved flag then sends later calls to the
            // last two branches.
            if ((GeneralSettings.starsInWorld[i - 1] < 35) && (Variables.isWorldUnlocked[i] == 0))
            {
                lockInfo[i - 1].SetActive(true);
                starsCard[i - 1].SetActive(false);
                playButtons[i - 1].SetActive(false);
            }
            else if ((GeneralSettings.starsInWorld[i - 1] >= 35) && (Variables.isWorldUnlocked[i] == 0))
            {
                Variables.isWorldUnlocked[i] = 1;
                SetPlayerPrefs(i);
                // Example: with baseline 0, distance 900 and i = 1, the content moves to -900,
                // bringing world 1 into view.
                scrollTransform.anchoredPosition = new Vector2(scrollTransformAnchoredPositionX - i*distanceBetweenElements, scrollTransform.anchoredPosition.y);
                StartCoroutine(UnlockAnim(i, menus.worldMenu, 1.0f));
            }
            else if(Variables.isWorldUnlocked[i] == 1 && GeneralSettings.currentWorld == i)
            {
                lockInfo[i - 1].SetActive(false);
                starsCard[i - 1].SetActive(true);
                playButtons[i - 1].SetActive(true);

                scrollTransform.anchoredPosition = new Vector2(scrollTransformAnchoredPositionX - i * distanceBetweenElements, scrollTransform.anchoredPosition.y);
                StartCoroutine(UnlockedLevelsAnim(i, menus.worldMenu));
            }
            else if (Variables.isWorldUnlocked[i] == 1 && GeneralSettings.currentWorld != i)
            {
                starsCard[i - 1].SetActive(true);
                playButtons[i - 1].SetActive(true);
                lockInfo[i - 1].SetActive(false);
                // Here the view centres on the current world rather than on world i.
                scrollTransform.anchoredPosition = new Vector2(scrollTransformAnchoredPositionX - GeneralSettings.currentWorld * distanceBetweenElements, scrollTransform.anchoredPosition.y);
                StartCoroutine(UnlockedLevelsAnim(i, menus.worldMenu));
            }
        }
    }

    IEnumerator UnlockAnim(int i, GameObject worldMenu, float delay)
    {
        while (worldMenu.activeSelf == false)
        { 
            yield return null; 
        }
        yield return new WaitForSeconds(delay);

        SoundManager.Instance.SoundLevelUnlock();

        lockAnimation[i - 1].Play();
        imageAnimator[i - 1].Play(unlockLevelsStateHash, -1, 0f);

        // Lock details give way to the star card and play button 1.3 s after the animations start.
        // That comes on top of the 1 s delay above.
        StartCoroutine(ShowCardsAfterUnlock(i, 1.3f));        
    }

    IEnumerator ShowCardsAfterUnlock(int i, float delay)
    {
        yield return new WaitForSeconds(delay);
        lockInfo[i - 1].SetActive(false);
        starsCard[i - 1].SetActive(true);
        playButtons[i - 1].SetActive(true);
    }

    IEnumerator UnlockedLevelsAnim(int i, GameObject worldMenu)
    {
        while (worldMenu.activeSelf == false)
        {
            yield return null;
        }
        imageAnimator[i - 1].Play(unlockedLevelStateHash, -1, 0f);
        Variables.isLevelImageLoaded = true;
    }

    /// <summary>
    /// Only world 1's unlock flag has a PlayerPrefs key. Unlocks of any other world are not saved
    /// here.
    /// </summary>
    void SetPlayerPrefs(int world)
    {
        switch (world)
        {
            case 1: PlayerPrefs.SetInt("worldTwoUnlocked", Variables.isWorldUnlocked[world]);
                break;
        }
    }
    
    public void ClickSoundPlay()
    {
        SoundManager.Instance.SoundClickPlay();
    }
}
