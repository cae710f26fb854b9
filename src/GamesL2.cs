/*
 * Wraps a single game object reference for assignment in the Inspector.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Xml.Serialization;
using System;
using System.Timers;

[System.Serializable]
public class GamesL2 {
	
	public GameObject game1;
}
