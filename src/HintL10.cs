/*
 * Serializable group of hint UI references and timing values edited in the Inspector, with hidden
 * public fields for state set from code.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class HintL10
{
    public GameObject hint;
    public Button btnHint;
    [HideInInspector] public bool hintOn = false;
    public GameObject buttonHintAnimHolder;
    public float hintInactivityTime;
    public float hintDisableTime;
    [HideInInspector] public int lostCoinsState;
    [HideInInspector] public int buyCoinsState;
    public Animator lostCoinsAnimator;
    public Animator buyCoinsAnimator;

}
