using UnityEngine;

/// <summary>
/// On each hidden object: the key the level's lists use, and the name shown in the chosen language.
/// </summary>
public class HiddenObject : MonoBehaviour
{
    public string hiddenObjectName;
    public string translatedWord;
}
