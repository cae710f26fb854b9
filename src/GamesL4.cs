/*
 * Serializable wrapper that holds one object reference, game1.
 */
using UnityEngine;

[System.Serializable]
	public class GamesL4{
		public GameObject game1;
	}
