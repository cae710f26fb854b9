/*
 * Serializable holder exposing one GameObject reference to the Unity Inspector.
 */
using UnityEngine;
using System;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

[System.Serializable]

public class GamesL7
	{
		public GameObject game1;
	}
