/*
 * Inspector group for the hint button and its animation holder, the hint timings, and two hidden
 * ints kept next to the two coin Animators.
 */
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class HintL8
{
    public GameObject hint;
    public Button btnHint;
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
