/*
 * Groups Inspector-assigned scene references and a few runtime flags and counters into plain
 * serializable classes. A component holding them as fields shows each group as a nested block in
 * the Unity Inspector. The classes contain only fields and no methods or constructors, so they
 * define no call order or shared logic.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

[Serializable]
public class Scripts {
	public  HighScoreMenu					highScoreScript;
	public  PenaltyPauseMenu				penaltyPauseMenuScript;	
}

[Serializable]
public class Items {
	/// <summary>
	/// Images, texts and animation holders are each numbered one to four, giving every numbered
	/// slot one field of each kind.
	/// </summary>
	public UnityEngine.UI.Image item1;
	public UnityEngine.UI.Image item2;
	public UnityEngine.UI.Image item3;
	public UnityEngine.UI.Image item4;
	
	public UnityEngine.UI.Text item1text;
	public UnityEngine.UI.Text item2text;
	public UnityEngine.UI.Text item3text;
	public UnityEngine.UI.Text item4text;
	
	public UnityEngine.GameObject item1AnimHolder;
	public UnityEngine.GameObject item2AnimHolder;
	public UnityEngine.GameObject item3AnimHolder;
	public UnityEngine.GameObject item4AnimHolder;
}

[Serializable]
public class Combos{
	public  Image							comboFull;
	/// <summary>
	/// HideInInspector keeps these public flags off the Inspector while leaving them writable from
	/// code; each starts as false.
	/// </summary>
	[HideInInspector]
	public	bool							combo2x						= false;
	[HideInInspector]
	public	bool							combo3x						= false;
	[HideInInspector]
	public	bool							combo4x						= false;
	[HideInInspector]
	public	bool							combo5x						= false;
	[HideInInspector]
	public	bool							combo6x						= false;
}

[Serializable]
public class Games{
	public	GameObject						game1;
}

[Serializable]
public class Menus {
	public GameObject						gamePlayMenu;
	public GameObject						highScoreMenu;
	public GameObject						pauseMenu;
	public GameObject						penaltyPauseMenu;	
	public GameObject						startMenu;
	public GameObject						videoForCoinsMenu;
}

[Serializable]
public class Hint {
	public	GameObject						hint;
	public  Button      					btnHint;
	[HideInInspector]
	public	bool							hintOn;
	public	GameObject						buttonHintAnimHolder;
	public	float							hintInactivityTime;
	public	float 							hintDisableTime;
	[HideInInspector]
	public	int								lostCoinsState				= 0;
	[HideInInspector]
	public	int								buyCoinsState				= 0;
	public	Animator						lostCoinsAnimator;
	public	Animator						buyCoinsAnimator;
}

[Serializable]
public class Bingo {
	public	GameObject						bingo;
	public	Text							bingoMultiplierText;
	public	Animator						bingoAnimator;
	[HideInInspector]
	public	int								bingoStateHash				= 0;
}
