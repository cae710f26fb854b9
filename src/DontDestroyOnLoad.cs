using UnityEngine;

/// <summary>
/// Loads the Menu scene at once when started.
/// </summary>
public class DontDestroyOnLoad : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {
        Application.LoadLevel("Menu");
    }
}
