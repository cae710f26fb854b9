/*
 * Serializable holder for the bingo object, its multiplier label and animator.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class BingoL10
{
    public GameObject bingo;
    public Text bingoMultiplierText;
    public Animator bingoAnimator;
    [HideInInspector]public int bingoStateHash = 0;
}
