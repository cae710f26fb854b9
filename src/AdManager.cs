/*
 * Rearranges menu layout when a string message reports that a banner ad has loaded: menu objects
 * shrink to 0.8 scale, level panels and exit buttons move, and the cross-promo panel grows and
 * shifts. The outcome is stored in the static GeneralSettings.bannerShown flag. Any other message
 * only clears that flag and leaves the layout as it is.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class AdManager : MonoBehaviour
{
    public GameObject logo, worldMenu, levelMenu_1, levelMenu_2;
    public RectTransform rectLevel_1, rectLevel_2, exitBtnSubMenu, exitBtnLngMenu, exitBtnSettingsMenu, crossPromo;

    private Vector3 bannerMenuScale = new Vector3(0.8f, 0.8f, 0.8f);
    private Vector2 bannerLevelPosition = new Vector2(0, -65f);

    public void BannerLoadedMessageFromAndroid(string bannerLoaded)                             // called by android
    {
        print("banner loaded: zzz = " + bannerLoaded);
        // The match is exact and case-sensitive, so "True" takes the else branch. A null message
        // would throw here.
        if (bannerLoaded.Equals("true"))
        {
            print("CALLBACK DEBUG = TRUE");
            logo.transform.localScale = bannerMenuScale;
            worldMenu.transform.localScale = bannerMenuScale;
            levelMenu_1.transform.localScale = bannerMenuScale;
            levelMenu_2.transform.localScale = bannerMenuScale;
            // Both level panels get the same anchored offset, 65 units below their anchor.
            rectLevel_1.anchoredPosition = bannerLevelPosition;
            rectLevel_2.anchoredPosition = bannerLevelPosition;
            //world map buttons (Settings + Language)
            exitBtnSubMenu.anchoredPosition = exitBtnLngMenu.anchoredPosition = exitBtnSettingsMenu.anchoredPosition = new Vector2(50f, -200f);
            //cross promo panel should werite and display
            crossPromo.transform.localScale = new Vector3(1.4f, 1.4f, 1.4f);
            crossPromo.anchoredPosition = new Vector2(640f, -120f);
            GeneralSettings.bannerShown = true;
        }
        else
        {
            GeneralSettings.bannerShown = false;
        }
    }
}
