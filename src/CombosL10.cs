/*
 * Serializable holder for a combo image plus five hidden flags, one for each combo level from two
 * to six.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class CombosL10
{
    public Image comboFull;
    [HideInInspector] public bool combo2x;
    [HideInInspector] public bool combo3x;
    [HideInInspector] public bool combo4x;
    [HideInInspector] public bool combo5x;
    [HideInInspector] public bool combo6x;
}
