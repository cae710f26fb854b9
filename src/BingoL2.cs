/*
 * Bundles the bingo object, multiplier text and animator into one Inspector-editable serializable
 * group.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Xml.Serialization;
using System;
using System.Timers;

[System.Serializable]
public class BingoL2 {

	public GameObject bingo;
	public Text bingoMultiplierText;
	public Animator bingoAnimator;
	[HideInInspector]
	public int bingoStateHash;
}
