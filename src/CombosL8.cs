/*
 * Serializable inspector group: the combo fill image and one hidden flag for each combo step, 2x
 * to 6x.
 */
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class CombosL8
{
    public Image comboFull;
    [HideInInspector]
    public bool combo2x;
    [HideInInspector]
    public bool combo3x;
    [HideInInspector]
    public bool combo4x;
    [HideInInspector]
    public bool combo5x;
    [HideInInspector]
    public bool combo6x;
}
