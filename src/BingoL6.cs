/*
 * Groups the bingo object, its multiplier label and animator as one serializable block.
 */
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class BingoL6
{
	public GameObject bingo;
    public Text bingoMultiplierText;
    public Animator bingoAnimator;
    /// <summary>
    /// Hidden from the Inspector, so only code sets it.
    /// </summary>
    [HideInInspector]
    public int bingoStateHash;
}
