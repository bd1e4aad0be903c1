/*
 * Serializable data holders for UI screens. Each one wraps a screen object, and the main menu and
 * game-over screens add the child objects and texts that belong to them.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One of UIManager's screens: isScreenOn is kept equal to the screen object's active state.
/// </summary>
[System.Serializable]
public class UIScreen
{
	public bool isScreenOn;
	public GameObject screen;
}

[System.Serializable]
public class MainMenuScreen : UIScreen
{
	public GameObject storeBtn;
	public Text levelOfPlayerText;
	public Text totalExperienceGainedText;
	public Text bestStageUnlockedText;
}

[System.Serializable]
public class QuitMenuScreen : UIScreen { }

[System.Serializable]
public class IAPScreen : UIScreen { }

[System.Serializable]
public class SettingsScreen : UIScreen { }

[System.Serializable]
public class MainGameplayScreen : UIScreen { }

[System.Serializable]
public class GamePauseScreen : UIScreen { }

[System.Serializable]
public class LoadingScreen : UIScreen { }

[System.Serializable]
public class GameOverScreen : UIScreen
{
	/// <summary>
	/// The scene builder gives GameManager this same button object.
	/// </summary>
	public GameObject continueButton;
}

[System.Serializable]
public class GameCompleteScreen : UIScreen { }
