/*
 * Serializable inspector group holding a single game object reference.
 */
using UnityEngine;

[System.Serializable]
public class GamesL8
{
    public GameObject game1;
}
