/*
 * Serializable hint settings: hint object, button, animation holder, two float timings, two coin
 * animators, and hidden flag and state fields.
 */
using UnityEngine;
using System;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

[System.Serializable]

public class HintL7
	{
	public GameObject hint;
	public Button btnHint;
	[HideInInspector] public bool hintOn;
	public GameObject buttonHintAnimHolder;
	public float hintInactivityTime;
	public float hintDisableTime;
	[HideInInspector] public int lostCoinsState, buyCoinsState;
	public Animator lostCoinsAnimator, buyCoinsAnimator;
}
