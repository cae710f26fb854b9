/*
 * Serializable holder for a combo image and five hidden multiplier flags.
 */
using UnityEngine;
using System;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

[System.Serializable]

public class CombosL7
	{
	public Image comboFull;
	[HideInInspector] public bool combo2x, combo3x, combo4x, combo5x, combo6x;
}
