/*
 * Serializable holder for the comboFull image and five flags, combo2x through combo6x.
 */
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class CombosL4 {
    public Image comboFull;

    /// <summary>
    /// Each flag is hidden from the Inspector but stays public.
    /// </summary>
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
