/*
 * Serializable holder for a single game object reference, assigned in the Inspector.
 */
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class GamesL6
{
	public GameObject game1;
}
