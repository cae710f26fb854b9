/*
 * Serializable holder for a single game object reference, set in the Inspector.
 */
using System;
using UnityEngine;  

[System.Serializable]
public class GamesL10
{
    public GameObject game1;
}
