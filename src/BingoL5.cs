/*
 * Serializable group of bingo display references, shown nested in Unity's Inspector.
 */
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class BingoL5 {
  public GameObject bingo;
  public Text bingoMultiplierText;

  public Animator bingoAnimator;
  [HideInInspector] public int bingoStateHash;
}
