/*
 * Keeps the player's level, experience and best-stage counters in PlayerPrefs, mirrors them into
 * public fields, and refreshes the UI texts after every change. Start writes default values on the
 * first run, marked by a flag key, and then loads them.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class GameStatsScript : MonoBehaviour
{
	public static GameStatsScript _instance;

	public int levelOfPlayer;
	public int totalExperienceGained;
	public int bestStageUnlocked;

	void Awake ()
	{
		_instance = this;
	}

	public void DeleteAllPlayerPrefs ()
	{
		// Also wipes the first-run flag, so defaults are written again the next time Start runs.
		PlayerPrefs.DeleteAll();
	}

	void Start ()
	{
		// The flag key is absent on a first run, so GetString returns an empty string and the
		// defaults, including sound and music on, are written once.
		if (PlayerPrefs.GetString ("DidPlayedForFirstTimeAlready") != "Yes")
		{
			PlayerPrefs.SetString ("DidPlayedForFirstTimeAlready", "Yes");
			PlayerPrefs.SetInt ("LevelOfPlayer", 1);
			PlayerPrefs.SetInt ("TotalExperienceGained", 0);
			PlayerPrefs.SetInt ("BestStageUnlocked", 0);
			PlayerPrefs.SetString ("IsSoundOn", "Yes");
			PlayerPrefs.SetString ("IsMusicOn", "Yes");
		}

		UpdateStats();
	}

	public void UpdateStats ()
	{
		levelOfPlayer = PlayerPrefs.GetInt ("LevelOfPlayer");
		totalExperienceGained = PlayerPrefs.GetInt ("TotalExperienceGained");
		bestStageUnlocked = PlayerPrefs.GetInt ("BestStageUnlocked");

		UIManager._instance.UpdateStatsTextsOnUI();
	}

	/// <summary>
	/// Increments the cached field, saves it, and reloads through UpdateStats. This relies on Start
	/// having already loaded the field; an earlier call would count up from 0.
	/// </summary>
	public void IncrementLevelOfPlayer ()
	{
		levelOfPlayer++;
		PlayerPrefs.SetInt ("LevelOfPlayer", levelOfPlayer);
		UpdateStats();
	}

	public void IncrementTotalExperienceGained ()
	{
		totalExperienceGained++;
		PlayerPrefs.SetInt ("TotalExperienceGained", totalExperienceGained);
		UpdateStats();
	}

	public void IncrementBestStageUnlocked ()
	{
		bestStageUnlocked++;
		PlayerPrefs.SetInt ("BestStageUnlocked", bestStageUnlocked);
		UpdateStats();
	}
}
