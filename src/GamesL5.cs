/*
 * Serializable holder for a single game object reference, editable in the Inspector.
 */
using UnityEngine;

[System.Serializable]
public class GamesL5 {
  public GameObject game1;
}
