using UnityEngine;

/// <summary>
/// The bar with the coins and the settings button; a level menu adds a back button to it.
/// </summary>
public class SettingsCoinsSubMenu : MonoBehaviour
{
    public GameObject backButton;

    public void AddBackButton()
    {
        backButton.SetActive(true);
    }

    public void RemoveBackButton()
    {
        backButton.SetActive(false);
    }
}
