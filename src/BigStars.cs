/*
 * Serializable group of five GameObject references, which Unity can show and assign together in
 * the Inspector.
 */
using UnityEngine;

[System.Serializable]
public class BigStars
{
	public GameObject finishBigStar1;
	public GameObject finishBigStar2;
	public GameObject finishBigStar3;
	public GameObject finishBigStar4;
	public GameObject finishBigStar5;
}
