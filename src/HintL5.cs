/*
 * Serializable hint settings: object and button references, two timing values and two animators,
 * plus state fields kept out of the Inspector.
 */
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class HintL5 {
  public GameObject hint;
  public Button btnHint;

  [HideInInspector] public bool hintOn;

  public GameObject buttonHintAnimHolder;

  public float hintInactivityTime;
  public float hintDisableTime;

  [HideInInspector] public int lostCoinsState;
  [HideInInspector] public int buyCoinsState;
  public Animator lostCoinsAnimator;
  public Animator buyCoinsAnimator;
}
