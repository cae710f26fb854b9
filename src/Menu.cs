using UnityEngine;

/// <summary>
/// Marks a menu panel; MenuManager shows and hides the panels that carry it.
/// </summary>
public class Menu : MonoBehaviour
{
}
