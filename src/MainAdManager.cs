/*
 * Singleton entry point for rewarded ads. StartShowingAd hides any generic message and then asks
 * HeyzapTest to show a video.
 */
using UnityEngine;

//relies on the HeyzapTest
public class MainAdManager : MonoBehaviour
{
	public static MainAdManager Instance;

	void Awake()
	{
		Instance = this;
	}

	public void StartShowingAd()
	{
		UIManager._instance.HideGenericMessage();
		HeyzapTest.instance.ShowRewardedVideo();
	}

	/// <summary>
	/// Repeats the reward steps from HeyzapTest's method of the same name.
	/// </summary>
	void DelayInReward()
	{
		UIManager._instance.ToggleLoadingScreen(false);
		UIManager._instance.ToggleGameOverScreen(false);
		UIManager._instance.timeUsedContinue = 1;
		GameManager.instance.ResetLevel();
	}

}
