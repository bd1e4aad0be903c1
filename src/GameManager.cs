/*
 * Central game-state singleton. It selects a world (a parent object holding levels), moves the
 * player between levels, and handles deaths, restarts and the closing sequence. Each level is a
 * child of allLevels, and that level's first child marks where the player starts. Deaths go
 * through GameOverGameManager, which spends a life through LivesManager and then either schedules
 * RestartAtSameLevel or hands over to the UI's game-over screen. ResetLevel refills lives after a
 * continue. SelfDestruct runs the finale coroutines, which drop the last level's top bricks and
 * retype the end text.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class GameManager : MonoBehaviour
{
	public enum World{classic, newWorld};
	public static GameManager instance = null;			//Static instance of GameManager which allows it to be accessed by any other script.
 

	public int currentLevel;

	public Transform classicWorldParent;
	public Transform newWorldParent;
	public Transform allLevels;

	public Transform player;

	public Vector3 startPosition;

	public Transform lastLevelTopBricksParent;
	public Transform UsedBricksParent;

	public GameObject shakeText;

	public bool isGameOver;

	public GameObject allHealthImageParent;

	public bool gameRunning;

	int currentLives = 10;

	public bool canPlay10LivesMode;

	[HideInInspector]
	public string gameMode;

	[HideInInspector]
	public GameObject canvas;
	public GameObject referenceImages;
	public GameObject continueButton;
	public static int noOfTimesDieBeforeWatchingAd;
	public Text levelNumberText;

	[HideInInspector]
	public World currentWorld;

	public bool isWatchingAd;

	[HideInInspector]
	public bool usedContinueButton;

	//Awake is always called before any Start functions
	void Awake()
	{
		instance = this;

		// currentLevel starts as the index of the first active child of the allLevels set in the
		// inspector, and stays 0 if none is active.
		for(int i = 0; i < allLevels.childCount; i++)
		{
			if(allLevels.GetChild(i).gameObject.activeSelf)
			{
				currentLevel = i;
				break;
			}
		}

		isWatchingAd = false;

		canvas.SetActive(true);
		referenceImages.SetActive(false);
		levelNumberText.text = "1";
	}

	public void SetupGame(string type)
	{
		UIManager._instance.StartGame();
		player.gameObject.SetActive(true);

		// Only the exact string "classic" picks the classic world; any other value picks the new
		// world and hides the classic parent.
		if(type == "classic")
		{
			currentWorld = World.classic;
			allLevels = classicWorldParent;
			newWorldParent.gameObject.SetActive(false);
		}
		else
		{
			currentWorld = World.newWorld;
			allLevels = newWorldParent;
			classicWorldParent.gameObject.SetActive(false);
		}

		currentLevel = 0;
		allLevels.gameObject.SetActive(true);
		// The player is placed on the first child of level 0, which is that level's start marker.
		player.transform.position = allLevels.GetChild(currentLevel).transform.GetChild(0).transform.position;
	}

	public void OnClick10LivesMode()
	{
		// The 10-lives mode can be used once; after that, clicks only log a message.
		if(canPlay10LivesMode)
		{
			UIManager._instance.GoToMainGameplayScreenFromMainMenuScreen();
			canPlay10LivesMode = false;
		}
		else
		{
			Debug.Log("Show dialog watch an ad to unlock lives");
		}
	}

	public void OnClick1LifeMode()
	{
		UIManager._instance.GoToMainGameplayScreenFromMainMenuScreen();
		currentLives = 1;
		LivesManager.instance.currentLives = currentLives;
		// Hides every lives icon from index 1 upward, so a bar of 10 icons is left with only its
		// first one showing.
		for(int i = currentLives; i < LivesManager.instance.livesBarParent.transform.childCount; i++)
		{
			LivesManager.instance.livesBarParent.transform.GetChild(i).gameObject.SetActive(false);
		}
	}

	public void LoadNextLevel ()
	{
		// On the last level the method returns without changing anything; with 9 levels, index 8
		// is the last.
		if(currentLevel >= allLevels.childCount - 1)
		{
			return;

		}
		allLevels.GetChild(currentLevel).gameObject.SetActive(false);
		currentLevel++;
		// In the classic world, every level from index 5 onward switches the player to underwater
		// controls.
		if(currentWorld == World.classic && currentLevel > 4)
		{
			player.GetComponent<PlayerManager>().SwitchControls(PlayerManager.CurrentControls.underWater);
		}
		// The displayed number is one-based, so index 3 shows "4".
		levelNumberText.text = (currentLevel+1).ToString();
		allLevels.GetChild(currentLevel).gameObject.SetActive(true);

		player.position = allLevels.GetChild(currentLevel).GetChild(0).position;

		GameStatsScript._instance.IncrementLevelOfPlayer();
		// Clears any running shake so a death shake does not carry into the new level.
		Camera.main.GetComponent<CameraShake>().shakeDuration = 0f;




		if(currentLevel == 8)
		{
			UnityAnalyticsManager._instance.TrackAnEvent("Last Level", "Reached");
		}


		// Oxygen stops depleting when the classic world reaches index 7.
		if(currentWorld == World.classic && currentLevel == 7)
		{
			player.GetComponent<PlayerOxygenBar>().StopDepletingOxygen();
		}
	}

	/// <summary>
	/// Handles one death. It counts it, spends a life, shakes the camera for _shakeDuration
	/// seconds, switches music for the death sound, and then decides between respawning and the
	/// game-over screen.
	/// </summary>
	public void GameOverGameManager(float _shakeDuration)
	{
		noOfTimesDieBeforeWatchingAd++;

		LivesManager.instance.Decrement1Life();
		Camera.main.GetComponent<CameraShake>().shakeDuration = _shakeDuration;

		SoundManager._instance.StopPlayingMainMusic();
		SoundManager._instance.PlayCharacterActionClip(SoundManager._instance.dieDound);

		isGameOver = true;
		gameRunning = false;

		// Cancels a pending finale text, so dying during the 4-second wait stops it from
		// appearing.
		CancelInvoke("ShowFinalTextLater");

		continueButton.SetActive(true);



		// Without the RemoveAds purchase, running out of lives offers the continue button once.
		// usedContinueButton is then set, so the next time lives run out the button is hidden.
		// With RemoveAds, no continue is offered.
		if(PlayerPrefs.GetString("RemoveAds") != "Yes")
		{
			if(LivesManager.instance.CheckIfLivesLeft())
			{
				// While lives remain, the player respawns on the same level after 0.8 s.
				Invoke("RestartAtSameLevel", 0.8f);
			}
			else if(!usedContinueButton)
			{
				continueButton.SetActive(true);
				UIManager._instance.StartGameOver();
				usedContinueButton = true;
			}
			else
			{
				continueButton.SetActive(false);
				UIManager._instance.StartGameOver();
			}
		}
		else
		{
			if(LivesManager.instance.CheckIfLivesLeft())
			{
				Invoke("RestartAtSameLevel", 0.8f);
			}
			else
			{
				continueButton.SetActive(false);
				UIManager._instance.StartGameOver();
			}
			
		}


	}

	/// <summary>
	/// Goes straight to the game-over screen without offering a continue.
	/// </summary>
	public void GameOverW2EndLevel()
	{
		continueButton.SetActive(false);
		UIManager._instance.StartGameOver();
	}

	/// <summary>
	/// Respawns on the current level without changing lives. The position is set after ResetPlayer,
	/// so the level's start marker is the position that sticks.
	/// </summary>
	public void RestartAtSameLevel ()
	{
		Camera.main.GetComponent<CameraShake>().shakeDuration = 0f;

		AnimationTriggerManager.instance.ResetAll();
		SoundManager._instance.StartPlayingMainMusic();

		player.GetComponent<PlayerManager>().ResetPlayer();
		player.position = allLevels.GetChild(currentLevel).GetChild(0).position;

		NativeShare._instance.characterForSharing.SetActive (false);

		isGameOver = false;
		gameRunning = true;
		UIManager._instance.SetGameplayScreen(true);
	}

	public Vector3 GetCharacterStartPos()
	{
		return(allLevels.GetChild(currentLevel).GetChild(0).position);
	}


	//Very similar to RestartAtSameLevel() but without Lives going to 0. Reset Lives to max
	public void ResetLevel ()
	{
		// Refills lives first, then repeats the restart steps and hides the game-over screen.
		LivesManager.instance.SetLivesToMax();
		player.position = allLevels.GetChild(currentLevel).GetChild(0).position;
		Camera.main.GetComponent<CameraShake>().shakeDuration = 0f;

		AnimationTriggerManager.instance.ResetAll();
		SoundManager._instance.StartPlayingMainMusic();

		player.GetComponent<PlayerManager>().ResetPlayer();
		player.position = allLevels.GetChild(currentLevel).GetChild(0).position;

		UIManager._instance.ToggleGameOverScreen(false);
		UIManager._instance.SetGameplayScreen(true);


		isGameOver = false;
		gameRunning = true;

	}

	public void SelfDestruct ()
	{
		// numDestroyedBlocks becomes positive as soon as the first brick drops and is never reset,
		// so the sequence runs only once per scene load.
		if(numDestroyedBlocks > 0)
			return;
		StartCoroutine(StartFallingBricks());
		StartCoroutine(HideEndText());
		// A 1000-second shake acts as a continuous tremor. The lowered shakeAmount stays on the
		// component, so later shakes use 0.02 as well.
		Camera.main.GetComponent<CameraShake>().shakeDuration = 1000f;
		Camera.main.GetComponent<CameraShake>().shakeAmount = 0.02f;
	}

	/// <summary>
	/// Deletes one character every 0.01 s and then starts the error text. endText must not be empty
	/// at the start, because Remove(-1) would throw.
	/// </summary>
	public IEnumerator HideEndText ()
	{
		for(;;)
		{
			string str = endText.text;
			str = str.Remove(str.Length-1);
			endText.text = str;

			if(str.Length == 0)
			{
				StartCoroutine(ShowEndTextError());
				break;
			}
			
			yield return new WaitForSeconds(0.01f);
		}
	}

	/// <summary>
	/// Reveals errorStr one more character every 0.1 s; its 8 characters take 8 steps with 7 waits,
	/// about 0.7 s.
	/// </summary>
	public IEnumerator ShowEndTextError ()
	{
		int length = 1;

		for(;;)
		{
			string str = errorStr.Substring(0, length);
			endText.text = str;

			if(str.Length == errorStr.Length)
			{
				break;
			}

			length++;
			yield return new WaitForSeconds(0.1f);
		}
	}

	/// <summary>
	/// Types finalText the same way as ShowEndTextError, at 0.15 s per character.
	/// </summary>
	public IEnumerator ShowFinalText()
	{
		int length = 1;

		for(;;)
		{
			string str = finalText.Substring(0, length);
			endText.text = str;

			if(str.Length == finalText.Length)
			{
				break;
			}

			length++;
			yield return new WaitForSeconds(0.15f);
		}
	}

	/// <summary>
	/// Every 0.1 s it picks a random remaining brick, makes it dynamic and moves it under
	/// UsedBricksParent, so it leaves the pool and cannot be picked again. The parent must have at
	/// least one child at the start, because Random.Range(0, 0) returns 0 and GetChild(0) would
	/// throw.
	/// </summary>
	public IEnumerator StartFallingBricks ()
	{
		for(;;)
		{
			int r = Random.Range(0, lastLevelTopBricksParent.transform.childCount);
			lastLevelTopBricksParent.GetChild(r).GetComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Dynamic;
			lastLevelTopBricksParent.GetChild(r).SetParent(UsedBricksParent);
			numDestroyedBlocks++;

			if(lastLevelTopBricksParent.childCount == 0)
			{
				// The finale text is scheduled only if the player is still alive when the last
				// brick drops.
				if(!isGameOver)
					Invoke("ShowFinalTextLater", 4f);
				break;
			}

			yield return new WaitForSeconds(0.1f);
		}
	}
		
	/// <summary>
	/// Counts bricks dropped so far; SelfDestruct uses it as its run-once guard.
	/// </summary>
	int numDestroyedBlocks;
	public TextMesh endText;
	string errorStr = "Error!!!";
	string finalText = "You were not supposed to be still alive. \nThis is just the start\nNew Levels next week.....";
	public void ShowFinalTextLater()
	{
		StartCoroutine(ShowFinalText());
	}

	public void ResetGame()
	{
		// Time.timeScale persists across scene loads, so it is restored to normal before scene 0
		// is reloaded.
		Time.timeScale = 1f;
		SceneManager.LoadScene(0);
	}
}
