/*
 * Serializable holder for the bingo object, its multiplier label and animator.
 */
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class BingoL4 {
    public GameObject bingo;
    public Text bingoMultiplierText;

    public Animator bingoAnimator;
    /// <summary>
    /// Public but hidden from the Inspector.
    /// </summary>
    [HideInInspector]
    public int bingoStateHash;
}
