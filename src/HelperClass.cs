using UnityEngine;
using UnityEngine.UI;

public static class HelperClass
{
    /// <summary>
    /// In Thai, passes every Text, inactive ones too, through ThaiFontAdjuster so that its marks
    /// sit right in fonts without Thai shaping.
    /// </summary>
    public static void AdjustThaiLanguageForAllTextComponents()
    {
        if (LanguageManager.choosenLanguage == "_th")
        {
            foreach (Text text in Resources.FindObjectsOfTypeAll<Text>())
            {
                text.text = ThaiFontAdjuster.Adjust(text.text);
            }
        }
    }
}
