/*
 * Serializable grouping of a bingo object, multiplier text, animator and hidden state hash.
 */
using UnityEngine;
using System;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

[System.Serializable]

public class BingoL7
	{
	public GameObject bingo;
	public Text bingoMultiplierText;
	public Animator bingoAnimator;
	[HideInInspector] public int bingoStateHash;
	}
