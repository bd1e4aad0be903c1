/*
 * xUnit tests that drive the game through the GameTest helpers and then check the resulting state.
 * Each test feeds scripted steps to Do as strings, such as method calls, triggers, key presses and
 * waits. It then reads object state through Show, which returns text like "True", or reads manager
 * fields and the engine's output log directly. Some tests call DemoScene.Start and Play again to
 * check a second case within the same test.
 */
using System.Linq;
using Heyzap;
using UnityEngine;
using Xunit;

/// <summary>The rules the jobs rest on: lives and continues, level switches, oxygen, jumping, the
/// store, the rewarded ad and the back key.</summary>
public class RuleTests : GameTest
{
	[Fact]
	public void Continue_IsOfferedOncePerScene()
	{
		Play();
		LoseAllLives(10);
		// Spends the one continue, and the wait gives it time to take effect before the lives are
		// lost a second time.
		Do("call UIManager.ContinueByWatchingAd", "wait 1.1");
		LoseAllLives(10);
		Assert.Equal("True", Show("GameOverScreen.activeSelf"));
		Assert.Equal("False", Show("ContinueButton.activeSelf"));
	}

	[Fact]
	public void RemoveAds_GivesTwentyLivesAndNoContinue()
	{
		// The flag is set before the reload so that the reloaded game starts with 20 lives.
		PlayerPrefs.SetString("RemoveAds", "Yes");
		Do("call UIManager.ReloadGame");
		Assert.Equal(20, LivesManager.instance.currentLives);
		Assert.Equal("False", Show("LivesBar10.activeSelf"));
		Play();
		// 19 losses leave one life, so the game only ends on the 20th death from Die.
		LoseAllLives(19);
		Assert.False(GameManager.instance.isGameOver);
		Die();
		Assert.Equal("True", Show("GameOverScreen.activeSelf"));
		Assert.Equal("False", Show("ContinueButton.activeSelf"));
		// Continuing is tried anyway: lives stay at 0 and no loading screen appears.
		Do("call UIManager.ContinueByWatchingAd", "wait 1.1");
		Assert.Equal(0, LivesManager.instance.currentLives);
		Assert.Equal("False", Show("LoadingScreen.activeSelf"));
	}

	[Fact]
	public void LoadNextLevel_SwitchesClassicControlsAndOxygenAndStopsAtTheLastLevel()
	{
		// Level 5 in the new mode keeps normal controls; only the classic run below switches to
		// underwater controls.
		Play("new", 5);
		Assert.Equal(PlayerManager.CurrentControls.normal, Player.currentControls);
		DemoScene.Start();
		Play("classic", 4);
		Assert.Equal(PlayerManager.CurrentControls.normal, Player.currentControls);
		Do("trigger Character Finish FinishTag");
		Assert.Equal(PlayerManager.CurrentControls.underWater, Player.currentControls);
		Assert.Equal("True", Show("OxygenBar.activeSelf"));
		// Two more finishes reach a level where oxygen holds still across a one second wait.
		Do("trigger Character Finish FinishTag", "trigger Character Finish FinishTag");
		PlayerOxygenBar oxygen = Player.GetComponent<PlayerOxygenBar>();
		float left = oxygen.oxygenLeft;
		Do("wait 1");
		Assert.Equal(left, oxygen.oxygenLeft);
		Die();
		// After a death the bar is back at exactly 1 within a second.
		Do("wait 1");
		Assert.Equal(1f, oxygen.oxygenLeft);
		// Six finishes from level 4 would pass 8, but the level stops at 8, shown to the player as
		// 9, and the last-level line is logged only once.
		Do("trigger Character Finish FinishTag", "trigger Character Finish FinishTag", "trigger Character Finish FinishTag");
		Assert.Equal(8, GameManager.instance.currentLevel);
		Assert.Equal("9", Show("LevelNumberText.Text.text"));
		Assert.Equal(1, EngineHost.Output.Count(l => l.Contains("Last Level {Desc : Reached}")));
	}

	[Fact]
	public void OxygenReachingZero_KillsOnce()
	{
		Play("classic", 5);
		// 11.2 seconds lets the bar run out; the death costs one of the 10 lives.
		Do("wait 11.2");
		Assert.Equal(0f, Player.GetComponent<PlayerOxygenBar>().oxygenLeft);
		Assert.Equal(9, LivesManager.instance.currentLives);
		Assert.Equal(1, EngineHost.Output.Count(l => l.Contains("Game Over {Desc : No oxygen}")));
		Assert.False(GameManager.instance.player.GetComponent<BoxCollider2D>().enabled);
		// A second later the bar has refilled close to 1 while lives stay at 9, so running out of
		// oxygen killed the player only once.
		Do("wait 1");
		Assert.InRange(Player.GetComponent<PlayerOxygenBar>().oxygenLeft, 0.9f, 1f);
		Assert.Equal(9, LivesManager.instance.currentLives);
	}

	/// <summary>Walks off the ground's left edge at x -4; the player floats where it left.</summary>
	static void WalkOffTheEdge() => Do("call PlayerManager.LeftButtonDown", "wait 0.5", "call PlayerManager.LeftButtonUp");

	[Fact]
	public void LateJump_WorksJustAfterLeavingTheGroundOnly()
	{
		Play();
		WalkOffTheEdge();
		Assert.False(Player.grounded);
		// A jump right after leaving the ground gives the full 4.2 speed; a second press in the
		// air stays below it.
		Do("call PlayerManager.JumpButtonDown");
		Assert.Equal(4.2f, Body.velocity.y);
		Do("call PlayerManager.JumpButtonUp", "call PlayerManager.JumpButtonDown");
		Assert.True(Body.velocity.y < 4.2f);
		DemoScene.Start();
		Play();
		WalkOffTheEdge();
		// After 0.2 seconds in the air, a press no longer jumps and the vertical speed stays 0.
		Do("wait 0.2", "call PlayerManager.JumpButtonDown");
		Assert.Equal(0f, Body.velocity.y);
	}

	[Fact]
	public void BufferedJump_FiresOnLandingWhileHeldAndIsDroppedOnRelease()
	{
		Play();
		WalkOffTheEdge();
		// Jump is pressed in the air and held while moving right onto the ground, so it fires on
		// landing.
		Do("wait 0.2", "call PlayerManager.JumpButtonDown", "call PlayerManager.RightButtonDown", "wait 0.2");
		Assert.True(Player.grounded);
		Assert.Equal(4.2f, Body.velocity.y);
		DemoScene.Start();
		Play();
		WalkOffTheEdge();
		// The press is released before landing, so nothing fires.
		Do("wait 0.2", "call PlayerManager.JumpButtonDown", "call PlayerManager.JumpButtonUp", "call PlayerManager.RightButtonDown", "wait 0.2");
		Assert.True(Player.grounded);
		Assert.Equal(0f, Body.velocity.y);
	}

	[Fact]
	public void Store_UnknownProductShowsAMessageAndTheMessageHidesAfterFiveSeconds()
	{
		Do("call UIManager.StartPurchasing coins");
		Assert.Equal("This item is not available in the store right now.", UIManager._instance.genericMessageText.text);
		// The second request at 3 seconds restarts the five-second timer: the message is still
		// shown at 6 seconds and gone by 8.1.
		Do("wait 3", "call UIManager.StartPurchasing coins", "wait 3");
		Assert.NotEqual("", UIManager._instance.genericMessageText.text);
		Do("wait 2.1");
		Assert.Equal("", UIManager._instance.genericMessageText.text);
		Assert.Equal("", PlayerPrefs.GetString("RemoveAds"));
	}

	[Fact]
	public void RewardedAd_NotAvailableOrCancelledReturnsToGameOver()
	{
		Play();
		LoseAllLives(10);
		HZIncentivizedAd.CancelNextAdForTest();
		Do("call UIManager.ContinueByWatchingAd");
		Assert.StartsWith("Something went wrong. You might have cancelled", UIManager._instance.genericMessageText.text);
		Assert.Equal("True", Show("GameOverScreen.activeSelf"));
		Assert.Equal("False", Show("LoadingScreen.activeSelf"));
		// Requests a further ad directly from MainAdManager, which reports that no video is
		// available.
		Do("call MainAdManager.StartShowingAd");
		Assert.StartsWith("Sorry, Video is not available currently.", UIManager._instance.genericMessageText.text);
		Assert.Equal("True", Show("GameOverScreen.activeSelf"));
		Assert.Equal(0, LivesManager.instance.currentLives);
	}

	[Fact]
	public void EscapeKey_DoesNothingOutsideTheMenuAndQuitPrompt()
	{
		// Escape on the settings screen opens no quit prompt, and the same holds later during
		// classic play.
		Do("call UIManager.ClickToTurnOnSettingsScreen", "key Escape");
		Assert.Equal("False", Show("QuitMenuScreen.activeSelf"));
		Assert.Equal("True", Show("SettingsScreen.activeSelf"));
		Do("call UIManager.ClickToTurnOffSettingsScreen", "call GameManager.OnClick10LivesMode", "call GameManager.SetupGame classic", "key Escape");
		Assert.Equal("False", Show("QuitMenuScreen.activeSelf"));
		Assert.Equal("True", Show("MainGameplayScreen.activeSelf"));
	}
}
