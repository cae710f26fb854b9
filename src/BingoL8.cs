/*
 * Inspector-editable group of the bingo object, its multiplier text and its Animator.
 */
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class BingoL8
{
    public GameObject bingo;
    public Text bingoMultiplierText;
    public Animator bingoAnimator;
    [HideInInspector]
    public int bingoStateHash;
}
