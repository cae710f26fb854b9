/*
 * Groups the hint panel, its button, two timing settings and the lost-coins and buy-coins
 * animators with hidden state fields.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Xml.Serialization;
using System;
using System.Timers;

[System.Serializable]
public class HintL2 {

	public GameObject hint;
	public Button btnHint;
	/// <summary>
	/// Hidden in the Inspector, still serialized.
	/// </summary>
	[HideInInspector]
	public bool hintOn;
	public GameObject buttonHintAnimHolder;
	public float hintInactivityTime;
	public float hintDisableTime;
	[HideInInspector]
	public int lostCoinsState;
	[HideInInspector]
	public int buyCoinsState;
	public Animator lostCoinsAnimator;
	public Animator buyCoinsAnimator;
}
