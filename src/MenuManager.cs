using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Shows one menu panel at a time, switches single objects on and off and loads scenes.
/// </summary>
public class MenuManager : MonoBehaviour
{
    public GameObject[] disabledObjects;
    public Menu CurrentMenu;

    /// <summary>
    /// Hides the current panel and shows this one, which becomes the current panel.
    /// </summary>
    public void ShowMenu(GameObject menu)
    {
        if (CurrentMenu != null && CurrentMenu.gameObject != menu)
        {
            CurrentMenu.gameObject.SetActive(false);
        }
        menu.SetActive(true);
        CurrentMenu = menu.GetComponent<Menu>();
    }

    public void EnableObject(GameObject target)
    {
        target.SetActive(true);
    }

    public void DisableObject(GameObject target)
    {
        target.SetActive(false);
    }

    public void LoadScene(string sceneName)
    {
        SceneManager.LoadScene(sceneName);
    }
}
