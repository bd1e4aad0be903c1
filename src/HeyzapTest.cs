/*
 * Wraps Heyzap rewarded video ads in a singleton that survives scene loads. Start initializes the
 * SDK, prefetches an ad and installs a display listener. A completed view grants the reward one
 * second later: it closes the loading and game-over screens, sets UIManager's continue counter,
 * and resets the level with full lives. A failed, cancelled or unavailable ad shows a message and
 * returns to the game-over screen.
 */
using UnityEngine;
using Heyzap;

public class HeyzapTest : MonoBehaviour
{
	public static HeyzapTest instance;

	void Awake ()
	{
		// The first instance survives scene loads, and any later copy, such as one created when
		// scene 0 reloads, destroys itself.
		if (instance == null)
		{
			instance = this;
			DontDestroyOnLoad (this);
		}
		else
		{
			Destroy (gameObject);
		}
	}

	void Start()
	{
		HeyzapAds.Start("YOUR_HEYZAP_PUBLISHER_ID", 0);
		InitHeyzap();
	}

	void InitHeyzap ()
	{
		HZIncentivizedAd.Fetch();

		// The listener compares state strings one by one; states that match none of them are
		// ignored.
		HZIncentivizedAd.AdDisplayListener listener = delegate(string adState, string adTag) {
			if (adState.Equals("failed")) {
				ShowAdNotAvailable();
			}
			if (adState.Equals("incentivized_result_complete")) {
				Invoke("DelayInReward", 1f);
			}
			if (adState.Equals("incentivized_result_incomplete")) {
				Debug.Log("Heyzap Rewarded ad not available1");
				UIManager._instance.ShowAGenericMessage("Something went wrong. You might have cancelled the video Ad or there was a network issue");
				UIManager._instance.ToggleLoadingScreen(false);
				UIManager._instance.ToggleGameOverScreen(true);
			}
		};
		HZIncentivizedAd.SetDisplayListener(listener);
	}

	public void ShowRewardedVideo ()
	{
		if(HZIncentivizedAd.IsAvailable())
		{
			HZIncentivizedAd.Show();
		}
		else
		{
			ShowAdNotAvailable();
		}
	}

	public void ShowAdNotAvailable ()
	{
		Debug.Log("Heyzap Rewarded ad not available2");
		UIManager._instance.ShowAGenericMessage("Sorry, Video is not available currently. Please check your network connection or try again later.");
		UIManager._instance.ToggleLoadingScreen(false);
		UIManager._instance.ToggleGameOverScreen(true);
	}

	void DelayInReward()
	{
		UIManager._instance.ToggleLoadingScreen(false);
		UIManager._instance.ToggleGameOverScreen(false);
		UIManager._instance.timeUsedContinue = 1;
		GameManager.instance.ResetLevel();
	}
}
