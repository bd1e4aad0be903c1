/*
 * Checks the trap levels through their named trigger objects. Each test finishes the given count
 * of levels with Play, so the level argument is the zero-based index of the level under test, then
 * fires triggers, collisions and waits and reads results from AnimationTriggerManager.instance's
 * per-level groups, transforms and Show paths. Most tests end by dying or restarting and check
 * that traps and moved objects are back at their start.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The trap levels, the paddle level and the last level.</summary>
public class LevelTests : GameTest
{
	/// <summary>Each trigger code reaches its level's handler, and a restart undoes it.</summary>
	[Theory]
	[InlineData("classic", 1, "L2TakeOutTheSpikes", "L2spikeBrick3Anim.Animation.isPlaying")]
	[InlineData("classic", 2, "L3StartRotatingBrick", "AnimationTriggerManager.level3Objects.currentTriggersActivated")]
	[InlineData("classic", 3, "L4SpikeWallShowsUp", "L4fallingWallAnim.Animator.state")]
	[InlineData("classic", 4, "L5RateButton", "L5RateButton.activeSelf")]
	[InlineData("classic", 4, "L10GroundSpikes", "L10GroundSpikes.activeSelf")]
	[InlineData("classic", 5, "L6SpikeBottom3", "L6spikeAnimBottom3Spike.PolygonCollider2D.enabled")]
	[InlineData("classic", 5, "L_6ShowHiddenPath", "L_6hiddenPathParent.activeSelf")]
	[InlineData("classic", 6, "L_7SideWallFall", "L_7sideWallFallAnim.BoxCollider2D.enabled")]
	[InlineData("classic", 7, "L8BrickSpikeFall", "L8BrickSpikeFall.activeSelf")]
	[InlineData("classic", 7, "L8BrickSpikeFall", "AnimationTriggerManager.level8Objects.brickSpikeFall.isPlaying")]
	[InlineData("classic", 8, "W1LEndTeleportMainMenu", "W1LEndspikeMainMenuAnim.Animation.isPlaying")]
	[InlineData("new", 5, "L9SpikeFromGround", "L9SpikeFromGround.activeSelf")]
	[InlineData("new", 7, "W2L7SpikeFromLeft", "W2L7spikeFromLeft.Animation.isPlaying")]
	[InlineData("new", 8, "W2L8SpikeFromRightSide", "W2L8spikeFromRightSideSpike.PolygonCollider2D.enabled")]
	public void TriggerCode_ReachesItsHandler_AndRestartUndoesIt(string world, int level, string trigger, string state)
	{
		Play(world, level);
		string before = Show(state);
		// The state is read as text before and after; a trigger that leaves it unchanged fails
		// here before the restart is tried, and the restart must bring back the exact earlier
		// text. Rows sharing a trigger, such as L8BrickSpikeFall, check different effects of one
		// handler.
		Do("trigger Character " + trigger + " GameTrigger");
		Assert.NotEqual(before, Show(state));
		Do("call GameManager.RestartAtSameLevel");
		Assert.Equal(before, Show(state));
	}

	[Fact]
	public void FollowerSpikes_TrackThePlayerOnlyInsideTheirRange()
	{
		Play("classic", 1);
		// On the second level the follower spike must stay within 0.05 behind the player after 2.8
		// s of walking right; one more second must leave it between 3.3 and 3.49, the edge of its
		// range.
		Do("trigger Character L2MakeSpikeFollowPlayer", "call PlayerManager.RightButtonDown", "wait 2.8");
		float x = GameManager.instance.player.position.x;
		Assert.InRange(AnimationTriggerManager.instance.level2Objects.spikeThatFollowsPlayer.position.x, x - 0.05f, x);
		Do("wait 1");
		Assert.InRange(AnimationTriggerManager.instance.level2Objects.spikeThatFollowsPlayer.position.x, 3.3f, 3.49f);
		Do("call GameManager.RestartAtSameLevel");
		Assert.Equal(2.424f, AnimationTriggerManager.instance.level2Objects.spikeThatFollowsPlayer.localPosition.x);

		// One LoadNextLevel here plus five in the loop move the index from 1 to 7, the eighth
		// classic level, where the level-8 follower is checked.
		Do("call PlayerManager.RightButtonUp", "call GameManager.LoadNextLevel");
		for (int i = 0; i < 5; i++)
			Do("call GameManager.LoadNextLevel");
		Do("trigger Character L8MakeSpikeFollowPlayer");
		Assert.Equal("False", Show("L8MakeSpikeFollowPlayer.activeSelf"));
		Do("trigger Character L8SpikeFromGround", "trigger Character L8MakeSpikeFollowPlayer", "call PlayerManager.RightButtonDown", "wait 1.2");
		Assert.InRange(AnimationTriggerManager.instance.level8Objects.spikeThatFollowsPlayer.transform.position.x, -2f, -1.96f);
	}

	[Fact]
	public void Level3Brick_HomesInAfterTheTriggerAndReturnsOnRestart()
	{
		Play("classic", 2);
		Transform brick = AnimationTriggerManager.instance.level3Objects.rotatingBrick.transform;
		// On the third level the spike-wall trigger fired before the brick trigger must leave the
		// platforms at Default; only after the brick has homed left of -0.2 does a second firing
		// start FallingSpikeFloor.
		Do("trigger Character L3ShowBigSpikeWall GameTrigger");
		Assert.Equal("Default", AnimationTriggerManager.instance.level3Objects.floatingPlatformsAnim.state);
		Do("trigger Character L3StartRotatingBrick GameTrigger", "wait 0.5");
		Assert.True(brick.position.x < -0.2f);
		Do("trigger Character L3ShowBigSpikeWall GameTrigger", "wait 0.6");
		Assert.Equal("FallingSpikeFloor", AnimationTriggerManager.instance.level3Objects.floatingPlatformsAnim.state);
		Die();
		Assert.Equal(Vector3.zero, brick.localPosition);
		Assert.Equal("Default", AnimationTriggerManager.instance.level3Objects.floatingPlatformsAnim.state);
	}

	[Fact]
	public void Level4Chain_StepsOnlyInOrder()
	{
		Play("classic", 3);
		// On the fourth level each step counts only after the one before it: the ball trigger
		// fired first changes nothing and stays active to be fired again.
		Do("trigger Character L4BallShowsUp");
		Assert.Equal("Default", AnimationTriggerManager.instance.level4Objects.ballAnim.state);
		Assert.Equal("True", Show("L4BallShowsUp.activeSelf"));
		Do("trigger Character L4StartMovingGround", "trigger Character L4BallShowsUp");
		Assert.Equal("MovingBallLeft", AnimationTriggerManager.instance.level4Objects.ballAnim.state);
		Do("trigger Character L4BallMoveTowardsRight");
		Assert.Equal("MovingBallLeft", AnimationTriggerManager.instance.level4Objects.ballAnim.state);
		// Moving right was ignored before the left-end event, so the test calls that event itself
		// before firing the right trigger again; death then resets currentTriggersActivated to 0.
		Do("call ObstacleObjectTriggersScript.TriggerAnEventWhenBallReachedLeftEnd", "trigger Character L4BallMoveTowardsRight");
		Assert.Equal("MovingBalRight", AnimationTriggerManager.instance.level4Objects.ballAnim.state);
		Assert.Equal("FallingWall", AnimationTriggerManager.instance.level4Objects.fallingWallAnim.state);
		Assert.Equal("False", Show("L4SpikeWallShowsUp.activeSelf"));
		Die();
		Assert.Equal(0, AnimationTriggerManager.instance.level4Objects.currentTriggersActivated);
		Assert.Equal("False", Show("L4BallMoveTowardsRight.activeSelf"));
	}

	[Fact]
	public void WaterAndCannon_FollowThePlayerAndStopOnRestart()
	{
		Play("classic", 5);
		Transform water = AnimationTriggerManager.instance.level6NewObjects.waterVerticalFollow.transform;
		// The water is first moved down to local y -2 so its rise can be seen; after death it goes
		// to local y 0.048, not back to -2, so the restart sets a fixed start.
		water.localPosition = new Vector3(0, -2f, 0);
		Do("trigger Character L_6WaterVerticalFollow", "wait 1");
		Assert.True(water.position.y > -1.6f);
		Die();
		Assert.Equal(new Vector3(0, 0.048f, 0), water.localPosition);

		Do("trigger Character Finish FinishTag", "trigger Character L_7StartShootingCannon", "wait 1.1");
		Transform cannon = AnimationTriggerManager.instance.level7NewObjects.cannon.transform;
		Transform risingBullet = cannon.GetChild(cannon.childCount - 1);
		// On the seventh level the first bullet hits a brick and must then stay where it stopped,
		// while the next one, fired within 1.5 s, travels to x 3 as a Dynamic body.
		Do("trigger CannonBullet(Clone) Brick");
		Vector3 fallen = risingBullet.position;
		Do("wait 1.5");
		Transform bullet = cannon.GetChild(cannon.childCount - 1);
		Assert.Equal("CannonBullet(Clone)", bullet.name);
		Do("wait 2.5");
		Assert.Equal(fallen, risingBullet.position);
		Assert.Equal(3f, bullet.position.x, 2);
		Assert.Equal(RigidbodyType2D.Dynamic, bullet.GetComponent<Rigidbody2D>().bodyType);
		// A bullet hitting the player leads to a restart within a second; the child count must
		// then hold for three seconds, so the cannon has stopped firing.
		Do("trigger Character CannonBullet(Clone)", "wait 1");
		int bullets = cannon.childCount;
		Do("wait 3");
		Assert.Equal(bullets, cannon.childCount);
	}

	[Fact]
	public void Level9Spikes_ExtraLongSpikeAndTheDelayedSpikeCancelledByRestart()
	{
		Play("new", 5);
		// The left-to-right spike starts between 1 and 1.3 s after its trigger. A restart one
		// second in must cancel it; otherwise it would start during the next second of waiting and
		// be playing at the check.
		Do("trigger Character L9ShowExtraLongSpike GameTrigger");
		Assert.True(AnimationTriggerManager.instance.level9Objects.extraLongSpike.isPlaying);
		Do("trigger Character L9SpikeLeftToRight", "wait 1");
		Assert.False(AnimationTriggerManager.instance.level9Objects.spikeLeftToRight.isPlaying);
		Do("call GameManager.RestartAtSameLevel", "wait 1");
		Assert.False(AnimationTriggerManager.instance.level9Objects.spikeLeftToRight.isPlaying);
		Assert.False(AnimationTriggerManager.instance.level9Objects.extraLongSpike.isPlaying);
		Do("trigger Character L9SpikeLeftToRight", "wait 1.3");
		Assert.True(AnimationTriggerManager.instance.level9Objects.spikeLeftToRight.isPlaying);
	}

	[Fact]
	public void World2Level7_PlatformSequencePlaysTheBottomSpike()
	{
		Play("new", 7);
		// The bottom spike plays only after OnThePlatform, CheckForJump and CheckForGround in that
		// order; CheckForGround alone does nothing, and the last trigger hides itself.
		Do("trigger Character W2L7CheckForGround");
		Assert.False(AnimationTriggerManager.instance.w2Level7Objects.spikeFromBottom.isPlaying);
		Do("trigger Character W2L7OnThePlatform", "trigger Character W2L7CheckForJump", "trigger Character W2L7CheckForGround");
		Assert.True(AnimationTriggerManager.instance.w2Level7Objects.spikeFromBottom.isPlaying);
		Assert.Equal("False", Show("W2L7CheckForGround.activeSelf"));
		Do("call GameManager.RestartAtSameLevel");
		Assert.Equal("True", Show("W2L7OnThePlatform.activeSelf"));
	}

	[Fact]
	public void World2Level8_ArrowButtonAndObstacleEndsTheGame()
	{
		Play("new", 8);
		Do("trigger Character W2L8ShowArrow GameTrigger");
		Assert.Equal("True", Show("W2L8UIArrow.activeSelf"));
		Do("trigger Character W2L8HideArrow GameTrigger");
		Assert.Equal("False", Show("W2L8UIArrow.activeSelf"));
		Do("call AnimationTriggerManager.W2L8PlayBrickWithButton", "collide Character W2L8Button");
		Assert.True(AnimationTriggerManager.instance.w2Level8Objects.ballWithSpikeAnim.isPlaying);
		// On this level the obstacle ends the game at once: game over without a continue offer
		// while all ten lives remain.
		Do("trigger Character Spike Obstacle", "wait 1.1");
		Assert.Equal("True", Show("GameOverScreen.activeSelf"));
		Assert.Equal("False", Show("ContinueButton.activeSelf"));
		Assert.Equal(10, LivesManager.instance.currentLives);
		Do("call GameManager.RestartAtSameLevel");
		Assert.Equal(new Vector3(2.04f, 1.057f, 0), AnimationTriggerManager.instance.w2Level8Objects.brickWithButtonAnim.transform.localPosition);
		Do("collide Character W2L8Button");
		Assert.Equal(new Vector3(0, -0.05f, 0), GameObject.Find("W2L8Button").transform.localPosition);
	}

	[Fact]
	public void PaddleLevel_RideFireBreakBricksLeaveAndRestore()
	{
		Play("classic", 4);
		GameObject paddle = Player.pongPlatform;
		// On the fifth classic level the joystick trigger makes the player a child of the paddle,
		// so walking right for 0.5 s carries the paddle past -1.3.
		Do("trigger Character PongJoystick");
		Assert.Equal(paddle.transform, GameManager.instance.player.parent);
		Assert.True(AnimationTriggerManager.instance.w1Level5Objects.brickThatBlocksEntranceAnim.isPlaying);
		Do("call PlayerManager.RightButtonDown", "wait 0.5", "call PlayerManager.RightButtonUp");
		Assert.True(paddle.transform.position.x > -1.3f);
		// Crouch fires one ball under pongBallsParent at velocity (1.5, 3); the ball hides
		// Brick3's sprite, and hitting the red laser plays the spikes from the top.
		Do("call PlayerManager.CrouchButtonDown");
		GameObject ball = GameObject.Find("PongBall(Clone)");
		Assert.Equal(AnimationTriggerManager.instance.w1Level5Objects.pongBallsParent.transform, ball.transform.parent);
		Assert.Equal(new Vector2(1.5f, 3f), ball.GetComponent<Rigidbody2D>().velocity);
		Do("collide PongBall(Clone) Brick3", "collide RedLaser PongBall(Clone)");
		Assert.False(GameObject.Find("Brick3").GetComponent<SpriteRenderer>().enabled);
		Assert.True(AnimationTriggerManager.instance.w1Level5Objects.redLaser.spikesFromTop.isPlaying);
		Do("call PlayerManager.JumpButtonDown");
		Assert.Equal(Player.realParent, GameManager.instance.player.parent);
		Assert.Equal(LayerMask.NameToLayer("DoesntCollideWithPlayer"), paddle.layer);
		// The ball hitting the player costs one life, and within a second the level is restored:
		// ball gone, brick visible, paddle back at its local start on layer 0, destroyed-brick
		// list empty.
		Do("collide Character PongBall(Clone)", "wait 1");
		Assert.Equal(9, LivesManager.instance.currentLives);
		Assert.Null(GameObject.Find("PongBall(Clone)"));
		Assert.True(GameObject.Find("Brick3").GetComponent<SpriteRenderer>().enabled);
		Assert.Equal(new Vector3(-2.222f, 1.271f, 0), paddle.transform.localPosition);
		Assert.Equal(0, paddle.layer);
		Assert.Empty(AnimationTriggerManager.instance.w1Level5Objects.allBricksDestroyed);
	}

	[Fact]
	public void BallGame_CirclesAroundTheStillBrick()
	{
		Play("classic", 4);
		// The component orbits its box: after a second it has moved, and its distance from the box
		// equals Radius to three decimals; showing the obstacles stops it, and a restart brings
		// 0.8 back.
		testAddForce ball = AnimationTriggerManager.instance.level10Objects.rotatingBrick.GetComponent<testAddForce>();
		Do("call testAddForce.StartRotating 0,0,0");
		Vector3 start = ball.transform.position;
		Do("wait 1");
		Assert.NotEqual(start, ball.transform.position);
		Assert.Equal(ball.Radius, Vector2.Distance(ball.transform.position, ball.box.position), 3);
		Do("call AnimationTriggerManager.ShowLevel10Obstacles");
		Assert.Equal(0f, ball.RotateSpeed);
		Do("call GameManager.RestartAtSameLevel");
		Assert.Equal(0.8f, ball.RotateSpeed);
		Do("wait 7.5", "collide L10rotatingBrick LeftPivot BallGameLeftTrigger");
		Assert.True(ball.box.position.x < ball.transform.position.x);
	}

	[Fact]
	public void LastLevel_SelfDestructTeleportsAndEndButtons()
	{
		Play("classic", 8);
		Do("trigger Character W1LEndTeleportEndRate GameTrigger");
		Assert.Equal(AnimationTriggerManager.instance.w1LevelEndObjects.teleportPosRate.position, GameManager.instance.player.position);
		// One second after SelfDestruct the top bricks are gone, the first eight used bricks are
		// Dynamic so they fall, and the end text reads Error!!!; 25 s later it begins with the
		// longer message.
		Do("call EndButtonsManager.SelfDestruct", "wait 1");
		Assert.Equal(0, GameManager.instance.lastLevelTopBricksParent.childCount);
		Assert.All(Enumerable.Range(0, 8).Select(i => GameManager.instance.UsedBricksParent.GetChild(i)),
			b => Assert.Equal(RigidbodyType2D.Dynamic, b.GetComponent<Rigidbody2D>().bodyType));
		Assert.Equal("Error!!!", GameManager.instance.endText.text);
		Do("wait 25");
		Assert.StartsWith("You were not supposed to be still alive.", GameManager.instance.endText.text);
		Do("call EndButtonsManager.Rate", "call EndButtonsManager.MainMenu");
		Assert.True(Printed("Application.OpenURL: https://play.google.com/store/apps/details?id=com.example.retrogame"));
		Assert.Equal("True", Show("MainMenuScreen.activeSelf"));
	}
}
