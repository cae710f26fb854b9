/*
 * Holds the full combo image and one hidden flag per combo level, from 2x up to 6x.
 */
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class CombosL6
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
