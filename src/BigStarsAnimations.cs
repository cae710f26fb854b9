/*
 * Serializable group of five Animation references, one per big star, which Unity can show and
 * assign together in the Inspector.
 */
using UnityEngine;

[System.Serializable]
public class BigStarsAnimations
{
	public Animation bigStar1AnimationHolder;
	public Animation bigStar2AnimationHolder;
	public Animation bigStar3AnimationHolder;
	public Animation bigStar4AnimationHolder;
	public Animation bigStar5AnimationHolder;
}
