/*
 * Serializable group of hint references and timing settings, plus the lost-coins and buy-coins
 * animators with their hidden state ints.
 */
using UnityEngine.UI;
using UnityEngine;
using System;

[System.Serializable]
    public class HintL4{
		public GameObject hint;
		public Button btnHint;

		[HideInInspector]
		public bool hintOn;
		public GameObject buttonHintAnimHolder;
		public float hintInactivityTime;
		public float hintDisableTime;
		//AnimLostCoins
        [HideInInspector]
        public int lostCoinsState;
        [HideInInspector]
        public int buyCoinsState;
        /// <summary>
        /// These animators pair with the two state ints above.
        /// </summary>
        public Animator lostCoinsAnimator;
        public Animator buyCoinsAnimator;
	}
