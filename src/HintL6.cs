/*
 * Groups the hint object, its button and anim holder, two time settings, and two coin animators
 * with their hidden integer states.
 */
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class HintL6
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
