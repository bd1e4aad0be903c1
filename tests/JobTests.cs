/*
 * Checks the example's player-facing jobs against a freshly started demo scene: menus, mode
 * choice, controls, level flow, deaths, game over, store, links, sharing, notifications and saved
 * stats. Each test drives the game only with command strings sent through the GameTest helpers
 * (call, trigger, collide, key, wait and others). It then reads state back through Show paths, the
 * game's singletons, PlayerPrefs and the printed output. Play finishes the given count of levels,
 * so GameManager.currentLevel is zero-based, while the level shown on screen and saved as
 * LevelOfPlayer is one higher.
 */
using System.IO;
using System.Linq;
using Heyzap;
using UnityEngine;
using UnityEngine.Purchasing;
using Xunit;

/// <summary>One short test for each job, started the way the example starts it.</summary>
public class JobTests : GameTest
{
	/// <summary>
	/// Every screen object other than MainMenuScreen and WorldSelectionScreen; at launch each of
	/// them must report activeSelf as False.
	/// </summary>
	static readonly string[] OtherScreens = { "QuitMenuScreen", "IAPScreen", "SettingsScreen", "MainGameplayScreen", "GamePauseScreen", "LoadingScreen", "GameOverScreen", "GameCompleteScreen" };

	[Fact]
	public void Launch_ShowsOnlyTheMainMenuWithStatsAndStoreButton()
	{
		Assert.Equal("True", Show("MainMenuScreen.activeSelf"));
		Assert.All(OtherScreens, s => Assert.Equal("False", Show(s + ".activeSelf")));
		// The stats come from a fresh start, and the labels keep three spaces beside the number,
		// so these are exact text compares.
		Assert.Equal("LV   1", Show("LevelOfPlayerText.Text.text"));
		Assert.Equal("0   EXP", Show("ExperienceText.Text.text"));
		Assert.Equal("BEST STAGE   0", Show("BestStageText.Text.text"));
		Assert.Equal("True", Show("StoreButton.activeSelf"));
	}

	[Fact]
	public void BackKey_SwapsMenuAndQuitPrompt_YesQuits()
	{
		Do("key Escape");
		Assert.True(UIManager._instance.quitMenuScreen.isScreenOn);
		Assert.Equal("False", Show("MainMenuScreen.activeSelf"));
		Do("call UIManager.ClickOnDontQuitGame");
		Assert.Equal("True", Show("MainMenuScreen.activeSelf"));
		// Two presses in a row: the first opens the quit prompt and the second closes it, so
		// Escape toggles between prompt and menu instead of only opening.
		Do("key Escape", "key Escape");
		Assert.Equal("True", Show("MainMenuScreen.activeSelf"));
		Do("key Escape", "call UIManager.ClickOnYesQuitGame");
		Assert.True(Application.quitRequested);
	}

	[Fact]
	public void ModeChoice_TenLivesOnceOneLifeAndWorldSelectionBack()
	{
		Do("call GameManager.OnClick10LivesMode");
		Assert.Equal("True", Show("WorldSelectionScreen.activeSelf"));
		Assert.Equal("False", Show("MainMenuScreen.activeSelf"));
		Do("call UIManager.OnClickBackInWorldSelection");
		Assert.Equal("False", Show("WorldSelectionScreen.activeSelf"));
		// A second pick of ten-lives mode in the same session does not reach world selection: the
		// game prints the watch-an-ad dialog line and the main menu stays up.
		Do("call GameManager.OnClick10LivesMode");
		Assert.True(Printed("Show dialog watch an ad to unlock lives"));
		Assert.Equal("True", Show("MainMenuScreen.activeSelf"));
		Do("call GameManager.OnClick1LifeMode");
		Assert.Equal("True", Show("WorldSelectionScreen.activeSelf"));
		// One-life mode sets the count to 1 and hides the second icon of the lives bar (child 1),
		// so a single Die after Play reaches the game over screen.
		Assert.Equal(1, LivesManager.instance.currentLives);
		Assert.False(LivesManager.instance.livesBarParent.transform.GetChild(1).gameObject.activeSelf);
		Play();
		Die();
		Assert.Equal("True", Show("GameOverScreen.activeSelf"));
	}

	[Fact]
	public void StartWorld_ShowsGameplayPlaysMusicAndPlacesPlayer()
	{
		Play("new");
		Assert.Equal("True", Show("MainGameplayScreen.activeSelf"));
		Assert.Equal("False", Show("WorldSelectionScreen.activeSelf"));
		Assert.True(SoundManager._instance.musicSource.isPlaying);
		Assert.Equal(new Vector3(-3, 0, 0), GameManager.instance.player.position);
		Assert.Equal(GameManager.World.newWorld, GameManager.instance.currentWorld);
		Assert.Equal("False", Show("ClassicWorld.activeSelf"));
		Assert.True(Printed("Analytics.CustomEvent: Start"));
	}

	[Fact]
	public void LandControls_WalkJumpCrouchAndStopAtWall()
	{
		Play();
		// Walking left for 0.2 s must carry the player at least 0.3 units past the start x of -3,
		// face left through flipX, and start both the run animation and the walking sound.
		Do("call PlayerManager.LeftButtonDown", "wait 0.2");
		Assert.True(GameManager.instance.player.position.x < -3.3f);
		Assert.True(Player.playerSprite.flipX);
		Assert.True(Player.playerAnimator.GetBool("isRunning"));
		Assert.True(SoundManager._instance.walkSource.isPlaying);
		Do("call PlayerManager.LeftButtonUp", "call PlayerManager.RightButtonDown", "wait 4");
		Assert.False(Player.playerSprite.flipX);
		float x = GameManager.instance.player.position.x;
		Assert.InRange(x, 3.3f, 3.5f);
		// Jump sets the vertical speed to exactly 4.2 and records the jump sound on the effects
		// source; releasing the button at once must cut that speed, which gives the short hop.
		Do("call PlayerManager.RightButtonUp", "call PlayerManager.JumpButtonDown");
		Assert.Equal(4.2f, Body.velocity.y);
		Assert.Contains(SoundManager._instance.jumpSound, SoundManager._instance.effectsSource.played);
		Do("call PlayerManager.JumpButtonUp");
		Assert.True(Body.velocity.y < 4.2f);
		Do("call PlayerManager.CrouchButtonDown");
		Assert.True(Player.playerAnimator.GetBool("isCrouching"));
		Assert.False(SoundManager._instance.walkSource.isPlaying);
	}

	[Fact]
	public void Underwater_SwimDashSinkSlowlyAndBreathe()
	{
		// Five finished classic levels put the player on the sixth, where the controls switch to
		// underwater and gravityScale is 0, so vertical motion comes only from velocity and
		// ConstantForce2D.
		Play("classic", 5);
		Assert.Equal(PlayerManager.CurrentControls.underWater, Player.currentControls);
		Assert.Equal(0f, Body.gravityScale);
		Do("call PlayerManager.JumpButtonDown");
		Assert.Equal(new Vector2(0, 1.2f), Body.velocity);
		Assert.Equal(new Vector2(0, 0.6f), GameManager.instance.player.GetComponent<ConstantForce2D>().force);
		// Half a second after a swim stroke the upward force of 0.6 must have turned into a
		// downward 0.4, so the player sinks slowly between strokes.
		Do("wait 0.5");
		Assert.Equal(new Vector2(0, -0.4f), GameManager.instance.player.GetComponent<ConstantForce2D>().force);
		Do("call PlayerManager.CrouchButtonDown");
		Assert.True(Body.velocity.y < -0.7f);
		Do("wait 0.4");
		Assert.Equal(-0.7f, Body.velocity.y, 4);
		PlayerOxygenBar oxygen = Player.GetComponent<PlayerOxygenBar>();
		Assert.True(oxygen.oxygenLeft < 0.95f);
		Do("trigger Character L_6PlaceToBreathe1");
		Assert.True(oxygen.oxygenLeft > 0.99f);
		Do("exit Character L_6PlaceToBreathe1", "wait 1");
		Assert.True(oxygen.oxygenLeft < 0.95f);
	}

	[Fact]
	public void FinishLevel_LoadsTheNextLevelAndCountsIt()
	{
		Play();
		Do("trigger Character Finish FinishTag");
		// One finish gives currentLevel 1 but level text "2" and W1Level2, so the index is
		// zero-based; the saved LevelOfPlayer and the menu's LV text change even though the menu
		// is hidden.
		Assert.Equal(1, GameManager.instance.currentLevel);
		Assert.Equal("2", Show("LevelNumberText.Text.text"));
		Assert.Equal("False", Show("W1Level1.activeSelf"));
		Assert.Equal("True", Show("W1Level2.activeSelf"));
		Assert.Equal(new Vector3(-3, 0, 0), GameManager.instance.player.position);
		Assert.Equal(2, PlayerPrefs.GetInt("LevelOfPlayer"));
		Assert.Equal("LV   2", Show("LevelOfPlayerText.Text.text"));
	}

	[Fact]
	public void Death_HidesALifeShakesAndRestartsTheSameLevelWithTrapsReset()
	{
		Play("classic", 1);
		// On the second level the spike trap is triggered and right is held before dying, so the
		// restart must undo both the trap and the held input.
		Do("trigger Character L2TakeOutTheSpikes", "call PlayerManager.RightButtonDown", "trigger Character Spike Obstacle", "wait 0.2");
		Assert.Equal(9, LivesManager.instance.currentLives);
		Assert.False(LivesManager.instance.livesBarParent.transform.GetChild(9).gameObject.activeSelf);
		Assert.True(CameraShake._instance.shakeDuration > 0);
		Assert.Equal("False", Show("MainGameplayScreen.activeSelf"));
		// One more second makes 1.2 s in all, the same wait Die uses, by which time the restart
		// must be done: same level, start position, upright rotation, traps reset, shake stopped.
		Do("wait 1");
		Assert.Equal(1, GameManager.instance.currentLevel);
		Assert.Equal(new Vector3(-3, 0, 0), GameManager.instance.player.position);
		Assert.Equal(Quaternion.identity.ToString(), GameManager.instance.player.rotation.ToString());
		Assert.Equal("True", Show("L2TakeOutTheSpikes.activeSelf"));
		Assert.Equal("False", Show("L2StartFallingDown.activeSelf"));
		Assert.Equal(0f, CameraShake._instance.shakeDuration);
		Assert.Equal("True", Show("MainGameplayScreen.activeSelf"));
		Assert.False(Player.rightButtonPressed);
	}

	[Fact]
	public void OutOfLives_ShowsGameOverWithOneContinueOffer()
	{
		Play();
		// Ten deaths from the full ten lives leave 0; a second GameOverGameManager call with a
		// 0.25 delay must then neither clear isGameOver nor bring the gameplay screen back.
		LoseAllLives(10);
		Assert.Equal(0, LivesManager.instance.currentLives);
		Assert.Equal("True", Show("GameOverScreen.activeSelf"));
		Assert.Equal("True", Show("ContinueButton.activeSelf"));
		Assert.Equal("True", Show("WatchAdIcon.activeSelf"));
		Assert.True(GameManager.instance.isGameOver);
		Do("call GameManager.GameOverGameManager 0.25", "wait 1");
		Assert.True(GameManager.instance.isGameOver);
		Assert.Equal("False", Show("MainGameplayScreen.activeSelf"));
	}

	[Fact]
	public void ContinueByAd_RefillsLivesAndResetsTheLevel()
	{
		Play("classic", 2);
		LoseAllLives(10);
		Do("call UIManager.ContinueByWatchingAd");
		// The loading screen shows at once; after 1.1 s the lives are back to 10 and play resumes
		// on the same level, index 2, not the first.
		Assert.Equal("True", Show("LoadingScreen.activeSelf"));
		Do("wait 1.1");
		Assert.Equal(10, LivesManager.instance.currentLives);
		Assert.Equal("False", Show("LoadingScreen.activeSelf"));
		Assert.Equal("False", Show("GameOverScreen.activeSelf"));
		Assert.Equal("True", Show("MainGameplayScreen.activeSelf"));
		Assert.Equal(2, GameManager.instance.currentLevel);
		Assert.False(GameManager.instance.isGameOver);
	}

	[Fact]
	public void BackToMenu_ReloadsTheSceneWithTimeRunningAndStatsKept()
	{
		// Three finishes make the saved level 4; leaving game over for the menu reloads scene 0,
		// and must put timeScale back to 1, keep the saved stats and give 10 lives again.
		Play("classic", 3);
		LoseAllLives(10);
		Do("call UIManager.ClickOnPauseButton", "call UIManager.ReloadGame");
		Assert.True(Printed("SceneManager.LoadScene(0)"));
		Assert.Equal(1f, Time.timeScale);
		Assert.Equal("True", Show("MainMenuScreen.activeSelf"));
		Assert.Equal("False", Show("Character.activeSelf"));
		Assert.Equal("LV   4", Show("LevelOfPlayerText.Text.text"));
		Assert.Equal(10, LivesManager.instance.currentLives);
	}

	[Fact]
	public void PauseAndResume_StopsAndRestartsTime()
	{
		Play();
		// While paused, holding right for a full second must leave the player at the start; after
		// unpausing, the button that is still held moves it within 0.2 s.
		Do("call UIManager.ClickOnPauseButton", "call PlayerManager.RightButtonDown", "wait 1");
		Assert.Equal("True", Show("GamePauseScreen.activeSelf"));
		Assert.Equal(new Vector3(-3, 0, 0), GameManager.instance.player.position);
		Do("call UIManager.ClickToUnPauseGame", "wait 0.2");
		Assert.Equal("False", Show("GamePauseScreen.activeSelf"));
		Assert.True(GameManager.instance.player.position.x > -3);
	}

	[Fact]
	public void Settings_TogglesAreHonouredBySoundManager()
	{
		Do("call UIManager.ClickToTurnOnSettingsScreen");
		Assert.Equal("True", Show("SettingsScreen.activeSelf"));
		Do("call UIManager.ToggleMusic", "call UIManager.ToggleSoundEffects");
		Assert.Equal("No", PlayerPrefs.GetString("IsMusicOn"));
		Assert.Equal("No", PlayerPrefs.GetString("IsSoundOn"));
		// The effect count is taken after both toggles, so closing the settings screen must add no
		// click sound now that sounds are off.
		int clicks = SoundManager._instance.effectsSource.played.Count;
		Do("call UIManager.ClickToTurnOffSettingsScreen");
		Assert.Equal("False", Show("SettingsScreen.activeSelf"));
		Assert.Equal(clicks, SoundManager._instance.effectsSource.played.Count);
		Play();
		Do("call PlayerManager.JumpButtonDown");
		Assert.False(SoundManager._instance.musicSource.isPlaying);
		Assert.DoesNotContain(SoundManager._instance.jumpSound, SoundManager._instance.effectsSource.played);
		Do("call UIManager.ToggleMusic", "call GameManager.RestartAtSameLevel");
		Assert.True(SoundManager._instance.musicSource.isPlaying);
	}

	[Fact]
	public void Store_UnpaidPurchaseFails_ApprovedOneRemovesAdsAndGives20Lives()
	{
		Do("call UIManager.ClickToTurnOnIAPScreen");
		Assert.Equal("True", Show("IAPScreen.activeSelf"));
		// The store stub declines unless approved, so this first try must show PaymentDeclined and
		// leave RemoveAds unset; approval then covers only the second purchase.
		Do("call UIManager.StartPurchasing " + PurchasingScript.removeAdsProductId);
		Assert.Equal("Purchase failed: PaymentDeclined", UIManager._instance.genericMessageText.text);
		Assert.Equal("", PlayerPrefs.GetString("RemoveAds"));
		UnityPurchasing.ApproveNextPurchaseForTest();
		Do("call UIManager.StartPurchasing " + PurchasingScript.removeAdsProductId);
		// The approved remove-ads purchase also raises lives to 20 and shows the 20-life bar, but
		// the store button stays until ReloadGame rebuilds the menu from the saved RemoveAds.
		Assert.Equal("Yes", PlayerPrefs.GetString("RemoveAds"));
		Assert.Equal(20, LivesManager.instance.currentLives);
		Assert.Equal("True", Show("LivesBar20.activeSelf"));
		Do("call UIManager.ClickToTurnOffIAPScreen");
		Assert.Equal("True", Show("StoreButton.activeSelf"));
		Do("call UIManager.ReloadGame");
		Assert.Equal("False", Show("StoreButton.activeSelf"));
	}

	[Fact]
	public void Links_OpenRateTwitterFacebookAndTheInGameRate()
	{
		Do("call UIManager.OnClickRateButton", "call UIManager.ClickToGoToTwitterPage", "call UIManager.ClickToGoToFacebookPage");
		Assert.True(Printed("Application.OpenURL: https://play.google.com/store/apps/details?id=com.examplestudio.retrottrapadventureandroid"));
		Assert.True(Printed("Application.OpenURL: https://twitter.com/ExampleStudioGames"));
		Assert.True(Printed("Application.OpenURL: https://www.facebook.com/ExampleStudioGames"));
		Assert.True(Printed("Rate Button Clicked {Desc : From Main Menu}"));
		Play("classic", 8);
		Do("trigger Character W1LEndRate GameTrigger", "wait 1.1");
		Assert.True(Printed("Application.OpenURL: https://play.google.com/store/apps/details?id=com.example.trapgame"));
		Assert.True(Printed("Rate Button Clicked {Desc : From Game}"));
	}

	[Fact]
	public void Share_WritesTheScreenshotAndOpensTheShareSheet()
	{
		string png = Path.Combine(Application.persistentDataPath, "123.png");
		File.Delete(png);
		Play("classic", 3);
		Do("call NativeShare.StartTakingScreenshot", "wait 0.1");
		byte[] bytes = File.ReadAllBytes(png);
		// The first four bytes must be the PNG signature that Texture2D.EncodeToPNG writes; Single
		// demands exactly one startActivity line, and the text names level 4, three finishes plus
		// one.
		Assert.Equal(new byte[] { 137, 80, 78, 71 }, bytes.Take(4));
		string sheet = EngineHost.Output.Single(l => l.StartsWith("startActivity:"));
		Assert.Contains("android.intent.action.CHOOSER", sheet);
		Assert.Contains("type=image/png", sheet);
		Assert.Contains("STREAM=file://" + png, sheet);
		Assert.Contains("TEXT=I Reached Level 4 ", sheet);
		Assert.Equal("False", Show("CharacterForSharing.activeSelf"));
	}

	[Fact]
	public void PushNotifications_StoreTheTokenAndLogTheMessage()
	{
		Do("token abc123", "message news title=Hello");
		Assert.Equal("abc123", PlayerPrefs.GetString("FCMID"));
		Assert.True(Printed("Received a new message"));
		Assert.True(Printed("from: news"));
		Assert.True(Printed("  title: Hello"));
	}

	[Fact]
	public void Stats_FirstLaunchDefaultsCountersAndDeleteAll()
	{
		Assert.Equal("Yes", PlayerPrefs.GetString("IsSoundOn"));
		Assert.Equal("Yes", PlayerPrefs.GetString("IsMusicOn"));
		// The best stage text changes at once, but the experience text only after ReloadGame
		// rebuilds the menu; deleting all prefs clears the first-launch marker, so the next reload
		// starts again from 0 EXP.
		Do("call GameStatsScript.IncrementTotalExperienceGained", "call GameStatsScript.IncrementBestStageUnlocked");
		Assert.Equal(1, PlayerPrefs.GetInt("TotalExperienceGained"));
		Assert.Equal("BEST STAGE   1", Show("BestStageText.Text.text"));
		Do("call UIManager.ReloadGame");
		Assert.Equal("1   EXP", Show("ExperienceText.Text.text"));
		Do("call GameStatsScript.DeleteAllPlayerPrefs");
		Assert.Equal("", PlayerPrefs.GetString("DidPlayedForFirstTimeAlready"));
		Do("call UIManager.ReloadGame");
		Assert.Equal("0   EXP", Show("ExperienceText.Text.text"));
	}

	[Fact]
	public void LevelManager_ShowsTheLevelOfAOneBasedNumber()
	{
		// LoadALevel takes a one-based number, so 3 shows W1Level3 and stores 3, unlike
		// GameManager.currentLevel, where 1 already means W1Level2.
		Do("call LevelManager.LoadALevel 3");
		Assert.Equal("True", Show("W1Level3.activeSelf"));
		Assert.Equal("False", Show("W1Level1.activeSelf"));
		Assert.Equal(3, LevelManager._instance.currentLevel);
	}
}
