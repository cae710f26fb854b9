using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Serializable so Unity's Inspector shows these Text references when nested in another component.
/// </summary>
[System.Serializable]
public class Logo {
  public Text hiddenObjectText;
  public Text gameText;
  public Text startButton;
  public Text freeSimilarGames;
}

[System.Serializable]
public class WorldsTexts {
  public Text[] lockTexts;
  public Text[] playButtons;
}

[System.Serializable]
public class LevelsTexts {
  public Text[] lockTexts;
  public Text[] pointsToNextStars;
  public Text[] playButtons;
}
