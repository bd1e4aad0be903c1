/*
 * Runs the scripted traps of many levels from one scene-wide component. TriggerAnimation takes a
 * numeric level code and a type string and sends them to a per-level handler. Each handler starts
 * legacy Animation clips or Animator states, switches colliders, and turns trigger objects on or
 * off to set up the next step. Scene references for each level are grouped in Inspector-serialized
 * structs, and two levels keep a step counter that forces their triggers to fire in a fixed order.
 * ResetAll returns every referenced object, trigger, flag and counter to its starting state.
 * Update moves two spikes along the player's x while their follow flags are set.
 */
using UnityEngine;
using System.Collections.Generic;

public class AnimationTriggerManager : MonoBehaviour {
	/// <summary>
	/// Assigned in Awake; if several of these components exist, the one whose Awake runs last is
	/// the one kept.
	/// </summary>
	public static AnimationTriggerManager instance;

	[System.Serializable]
	public struct Level10Objects{
		public GameObject rotatingBrick;
		public GameObject stillBrick;

		public Animation groundSpike1, groundSpike2, groundSpike3,groundSpike4, groundSpike5 ,groundSpike6,groundSpike7;
		public GameObject groundSpikesTrigger;

		public Animation topSpike;
		public GameObject topSpikeTrigger;
	}
	[System.Serializable]
	public struct Level2Objects{
		public Animator floatingBricksAnim;
		public int currentTriggersActivated;
		public BoxCollider2D ceilingBoxCollider;
		public Transform spikeThatFollowsPlayer;

		public Animation spikeBrick3Anim ,bricksStartFallingAnim, ceilingFallAnim, spikeFromGroundAnim;
		public GameObject spikeBrick3Trigger, bricksStartFallingTrigger,ceilingFallTrigger, spikeFromGroundTrigger ,makeSpikeFollowPlayerTrigger;
		public GameObject brick1, brick2, brick3;
	}
	[System.Serializable]
	public struct Level3Objects{
		//Floating Platforms Wall Fall
		public Animator floatingPlatformsAnim;
		public GameObject rotatingBrick;
		public int currentTriggersActivated;
	}
	[System.Serializable]
	public struct Level4Objects{
		public Animator movingGroundAnim, ballAnim,fallingWallAnim;
		public int currentTriggersActivated;
		public GameObject startMovingGroundTrigger, startShowingUpBallTrigger,StartMovingBallTowardsRightTrigger,spikeWallShowsUpTrigger;
	}
	[System.Serializable]
	public struct Level5Objects{
		public Animator mainMenuButtonAnim, rateButtonAnim, cautionButtonAnim;
		public GameObject mainMenuTrigger, rateTrigger,cautionTrigger;
	}

	[System.Serializable]
	public struct Level6NewObjects{
		public Animation firstSpikeVerticalFollowSpike ,secondSpikeVerticalFollow, thirdSpikeVerticalFollow, fourthSpikeVerticalFollow,fifthSpikeVerticalFollow,SixthSpikeVerticalFollow;
		public GameObject firstSpikeVerticalFollowTrigger ,secondSpikeVerticalFollowTrigger, thirdSpikeVerticalFollowTrigger, fourthSpikeVerticalFollowTrigger,fifthSpikeVerticalFollowTrigger,SixthSpikeVerticalFollowTrigger;

		public Animation blockBelowPathAnim;
		public GameObject blockBelowPathTrigger;

		public GameObject waterVerticalFollow, waterVerticalFollowTrigger;

		public GameObject hiddenPathParent, showHiddenPathTrigger;
	}

	[System.Serializable]
	public struct Level6Objects{
		public Animation spikeAnimTopLeft1, spikeAnimTopLeft2, spikeAnimBottomLeft1, spikeAnimBottomLeft2, spikeAnimBottom1, spikeAnimBottom2,spikeAnimBottom3,spikeAnimBottom4,spikeAnimTopRight1,spikeAnimBottomRight1, spikeAnimAfterTop;
		public GameObject spikeTriggerTopLeft1, spikeTriggerTopLeft2, spikeTriggerBottomLeft1, spikeTriggerBottomLeft2, spikeTriggerBottom1, spikeTriggerBottom2, spikeTriggerBottom3, spikeTriggerBottom4,spikeTriggerTopRight1, spikeTriggerBottomRight1, spikeTriggerAfterTop;
	}
	[System.Serializable]
	public struct Level7NewObjects{
		public Animation sideWallFallAnim ,spikeTopLast;
		public GameObject sideWallFallTrigger, spikeTopLastTrigger;

		public GameObject cannon;
		public GameObject startShootingCannonTrigger;
	}
	[System.Serializable]
	public struct Level8Objects{
		public Animation brickSpikeFall ,spikeFromGround;
		public GameObject brickSpikeFallTrigger ,spikeFromGroundTrigger,makeSpikeFollowPlayerTrigger;
		public GameObject spikeThatFollowsPlayer;

		/// <summary>
		/// Overwritten in Awake with the brick's world position, so any Inspector value is
		/// discarded; ResetAll moves the brick back here.
		/// </summary>
		public Vector3 brickSpikeFallStartPos; 
	}
	[System.Serializable]
	public struct Level9Objects{
		public Animation extraLongSpike ,spikeFromGround, spikeLeftToRight;
		public GameObject spikeFromGroundTrigger, spikeLeftToRightTrigger;
	}
	[System.Serializable]
	public struct W1Level5Objects{
		/// <summary>
		/// Filled by AddBrickToList and emptied by ResetAll after each listed brick's collider and
		/// renderer are switched back on.
		/// </summary>
		public List<GameObject> allBricksDestroyed;
		public GameObject pongPlatform, pongBallsParent, pongJoyStick;
		public Animation brickThatBlocksEntranceAnim;
		public LaserCollissionHandler redLaser;
	}

	[System.Serializable]
	public struct W1LevelEndObjects{
		public Animation spikeRateAnim ,spikeMainMenuAnim;
		public Transform teleportPosRate, teleportPosMainMeu;
	}

	[System.Serializable]
	public struct W2Level7Objects{
		public Animation centerPipePlatformLeftAnim ,centerPipePlatformRightAnim;
		public GameObject centerPipePlatformMoveTrigger;
		public Animation spikeFromLeft ;
		public GameObject spikeFromLeftTrigger, onThePlatformTrigger ,checkForJumpTrigger,checkForGroundTrigger;
		public Animation spikeFromBottom;
	}


	[System.Serializable]
	public struct W2Level8Objects{
		public Animation wallFallAnim, ballWithSpikeAnim,brickWithButtonAnim;
		public BoxCollider2D brickWithButtonTriggerBoxCollider;
		public Animation spikeFromRightSide;
		public GameObject spikeFromRightSideTrigger;
		public Animation bricksToLeftAnim;
		public GameObject UIArrow;
	}

	/// <summary>
	/// The structs are value types, so handlers write through these fields in place. Copying one
	/// into a local variable and changing the copy would leave the component's state unchanged.
	/// </summary>
	public Level2Objects level2Objects;
	public Level3Objects level3Objects;
	public Level4Objects level4Objects;
	public Level5Objects level5Objects;
	public Level6Objects level6Objects;
	public Level8Objects level8Objects;
	public Level9Objects level9Objects;
	public Level10Objects level10Objects;

	public Level6NewObjects level6NewObjects;
	public Level7NewObjects level7NewObjects;

	public W2Level8Objects w2Level8Objects;
	public W2Level7Objects w2Level7Objects;
	public W1Level5Objects w1Level5Objects;
	public W1LevelEndObjects w1LevelEndObjects;
	/// <summary>
	/// Read by the teleports, both follow spikes, the water follower and the level 3 rotating
	/// brick.
	/// </summary>
	public Transform player;

	/// <summary>
	/// Set by the level 2 MakeSpikeFollowPlayer step and cleared by ResetAll; while set, Update
	/// moves the level 2 spike.
	/// </summary>
	private bool makeSpikeFollowPlayer;
	/// <summary>
	/// The level 8 counterpart of makeSpikeFollowPlayer; Update checks it without the gameRunning
	/// condition.
	/// </summary>
	private bool level8MakeSpikeFollowPlayer;

	void Awake(){
		instance = this;
		// Reads the world position before any clip has played, so it records the brick's rest
		// pose. brickSpikeFall must be assigned, or Awake throws.
		level8Objects.brickSpikeFallStartPos = level8Objects.brickSpikeFall.transform.position;
	}

	/// <summary>
	/// Rebuilds the starting state of every level at once. Animations are stopped and then
	/// positions, rotations or scales are written directly, because stopping a clip does not move
	/// the object back. Every referenced object, and every child reached through GetChild(0), must
	/// exist or the call throws partway through.
	/// </summary>
	public void ResetAll()
	{
		//Order wise or triggers
		level5Objects.mainMenuTrigger.SetActive (true);
		level5Objects.rateTrigger.SetActive (true);
		level5Objects.cautionTrigger.SetActive (true);

		//== Level 4 ==
		level4Objects.currentTriggersActivated = 0;
		// The writes run in order and the last one wins, so the ball-right trigger ends inactive.
		// TurnOnTriggerWhenBallReachedLeftEnd activates it later.
		level4Objects.startMovingGroundTrigger.SetActive (true);
		level4Objects.startShowingUpBallTrigger.SetActive (true);
		level4Objects.spikeWallShowsUpTrigger.SetActive (true);
		level4Objects.StartMovingBallTowardsRightTrigger.SetActive (true);
		level4Objects.spikeWallShowsUpTrigger.SetActive (true);
		level4Objects.StartMovingBallTowardsRightTrigger.SetActive (false);

		//== Level 3 ==
		level3Objects.currentTriggersActivated = 0;

		//== Level 2 ==
		level2Objects.currentTriggersActivated = 0;
		// The ceiling collider stays off until W1L2PlayCeilingFallAnim enables it again.
		level2Objects.ceilingBoxCollider.enabled = false;
		makeSpikeFollowPlayer = false;
		level2Objects.ceilingFallAnim.Stop ();
		// Zero local position is the ceiling's rest place relative to its parent.
		level2Objects.ceilingFallAnim.transform.localPosition = Vector3.zero;

		level2Objects.spikeBrick3Anim.Stop ();
		// The spike clip moves the first child, so that child is what gets returned to its rest
		// position.
		level2Objects.spikeBrick3Anim.transform.GetChild (0).transform.localPosition = Vector3.zero;
		level2Objects.spikeBrick3Trigger.SetActive (true);

		level2Objects.bricksStartFallingAnim.Stop ();
		// Starts inactive because the TakeOutTheSpikes step is what activates it.
		level2Objects.bricksStartFallingTrigger.SetActive (false);

		// Fixed local coordinates for the starting layout of the three falling bricks; brick3 also
		// gets its rotation cleared.
		level2Objects.brick1.transform.localPosition = new Vector3 (-0.356f, -0.454f, 0);
		level2Objects.brick2.transform.localPosition = new Vector3 (0.535f, 0.147f, 0);
		level2Objects.brick3.transform.localPosition = new Vector3 (1.426f, 0.747f, 0);
		level2Objects.brick3.transform.localRotation = Quaternion.identity;

		// Puts the follow spike back at its start x, then zeroes the grandchild that the
		// ground-spike clip moves.
		level2Objects.spikeThatFollowsPlayer.transform.localPosition = new Vector3 (2.424f, 0.436f, 0);
		level2Objects.spikeThatFollowsPlayer.transform.GetChild(0).transform.GetChild(0).transform.localPosition = Vector3.zero;
		level2Objects.spikeFromGroundTrigger.SetActive (true);
		level2Objects.makeSpikeFollowPlayerTrigger.SetActive (true);




		//== Level 3 ==
		//Floating Platforms
		level3Objects.rotatingBrick.GetComponent<Target>().ResetPosition();
		// Cancels a pending WallFallAnim from ShowBigSpikeWall; otherwise the falling state could
		// still start up to 0.5 s after the reset.
		CancelInvoke ("WallFallAnim");
		// Animator state names are case-sensitive, so "Default" and "default" below must each
		// match the state name in that controller.
		level3Objects.floatingPlatformsAnim.Play("Default");



		//== Level 4 ==
		level4Objects.movingGroundAnim.Play ("default");
		level4Objects.ballAnim.Play ("default");
		level4Objects.fallingWallAnim.Play ("Default");


		//==Level 6 ==
		level6Objects.spikeAnimTopLeft1.transform.GetChild(0).transform.localPosition = Vector3.zero;
		// Each level 6 spike is moved back to rest and its trigger reactivated, so it can fire
		// again.
		level6Objects.spikeTriggerTopLeft1.SetActive (true);

		level6Objects.spikeAnimTopLeft2.transform.GetChild(0).transform.localPosition = Vector3.zero;
		level6Objects.spikeTriggerTopLeft2.SetActive (true);

		level6Objects.spikeAnimBottomLeft1.transform.GetChild(0).transform.localPosition = Vector3.zero;
		level6Objects.spikeTriggerBottomLeft1.SetActive (true);

		level6Objects.spikeAnimBottomLeft2.transform.GetChild(0).transform.localPosition = Vector3.zero;
		level6Objects.spikeTriggerBottomLeft2.SetActive (true);

		level6Objects.spikeAnimBottom1.transform.GetChild (0).transform.localPosition = Vector3.zero;
		level6Objects.spikeTriggerBottom1.SetActive (true);

		level6Objects.spikeAnimBottom2.transform.GetChild (0).transform.localPosition = Vector3.zero;
		level6Objects.spikeTriggerBottom2.SetActive (true);

		level6Objects.spikeAnimBottomRight1.transform.GetChild (0).transform.localPosition = Vector3.zero;
		level6Objects.spikeTriggerBottomRight1.SetActive (true);

		level6Objects.spikeAnimTopRight1.transform.GetChild (0).transform.localPosition = Vector3.zero;
		level6Objects.spikeTriggerTopRight1.SetActive (true);

		level6Objects.spikeAnimAfterTop.transform.GetChild (0).transform.localPosition = Vector3.zero;
		level6Objects.spikeTriggerAfterTop.SetActive (true);

		level6Objects.spikeAnimBottom3.transform.GetChild (0).transform.localPosition = Vector3.zero;
		level6Objects.spikeTriggerBottom3.SetActive (true);

		level6Objects.spikeAnimBottom4.transform.GetChild (0).transform.localPosition = Vector3.zero;
		level6Objects.spikeTriggerBottom4.SetActive (true);

		// Switches the spikes' colliders off again; each one is enabled only when its trigger step
		// plays the clip.
		level6Objects.spikeAnimTopLeft1.transform.GetChild (0).GetComponent<PolygonCollider2D> ().enabled = false;
		level6Objects.spikeAnimTopLeft2.transform.GetChild (0).GetComponent<PolygonCollider2D> ().enabled = false;

		level6Objects.spikeAnimBottomLeft1.transform.GetChild (0).GetComponent<PolygonCollider2D> ().enabled = false;
		level6Objects.spikeAnimBottomLeft2.transform.GetChild (0).GetComponent<PolygonCollider2D> ().enabled = false;

		level6Objects.spikeAnimBottom1.transform.GetChild (0).GetComponent<PolygonCollider2D> ().enabled = false;
		level6Objects.spikeAnimBottom2.transform.GetChild (0).GetComponent<PolygonCollider2D> ().enabled = false;

		level6Objects.spikeAnimBottomRight1.transform.GetChild (0).GetComponent<PolygonCollider2D> ().enabled = false;
		level6Objects.spikeAnimTopRight1.transform.GetChild (0).GetComponent<PolygonCollider2D> ().enabled = false;
		level6Objects.spikeAnimAfterTop.transform.GetChild (0).GetComponent<PolygonCollider2D> ().enabled = false;

		level6Objects.spikeAnimBottom3.transform.GetChild (0).GetComponent<PolygonCollider2D> ().enabled = false;
		level6Objects.spikeAnimBottom4.transform.GetChild (0).GetComponent<PolygonCollider2D> ().enabled = false;


		//==Level 8 ==
		level8MakeSpikeFollowPlayer = false;
		// The level 8 follow trigger starts inactive because the SpikeFromGround step activates
		// it.
		level8Objects.spikeFromGroundTrigger.SetActive (true);
		level8Objects.makeSpikeFollowPlayerTrigger.SetActive (false);
		level8Objects.brickSpikeFallTrigger.SetActive (true);
		level8Objects.spikeThatFollowsPlayer.transform.localPosition = Vector3.zero;
		level8Objects.brickSpikeFall.Stop ();
		// Restores the world position captured in Awake, not a local one.
		level8Objects.brickSpikeFall.transform.position = level8Objects.brickSpikeFallStartPos;

		//==Level 10 ==
		level10Objects.topSpikeTrigger.SetActive(true);
		// Reactivates both level 10 triggers and then hides the two bricks, which also sets the
		// rotating brick's speed to 0.8.
		level10Objects.groundSpikesTrigger.SetActive(true);
		level10Objects.topSpike.transform.GetChild(0).transform.localPosition = Vector3.zero;
		HideLevel10Obstacles ();


		//::::::::::: W2 :::::::::::::::
		//==Level 9 ==
		level9Objects.extraLongSpike.gameObject.transform.position = new Vector3 ( -0.723f ,  0.8836533f  ,  0f );
		// The extra long spike is placed at a fixed world position before its component state is
		// reset.
		level9Objects.extraLongSpike.GetComponent<AnimateExtraLongSpike> ().ResetState ();
		level9Objects.spikeFromGround.transform.GetChild (0).transform.localPosition = Vector3.zero;
		level9Objects.spikeFromGroundTrigger.SetActive (true);

		level9Objects.spikeLeftToRightTrigger.SetActive (true);
		// Cancels a pending L9SpikeLeftToRight call from the 1.2 s delay, so the clip cannot start
		// after the reset.
		CancelInvoke ("L9SpikeLeftToRight");
		level9Objects.spikeLeftToRight.Stop ();
		// Unlike most spikes, this one's rest position for the moved child is not zero.
		level9Objects.spikeLeftToRight.transform.GetChild(0).transform.localPosition = new Vector3 ( -0.03f ,  2.22f  ,  0f );


		//== Level 06 New ==

		level6NewObjects.firstSpikeVerticalFollowSpike.Stop ();
		// Each vertical spike is restored by scale rather than position, with local scale set back
		// to one.
		level6NewObjects.firstSpikeVerticalFollowSpike.transform.localScale = Vector3.one;
		level6NewObjects.firstSpikeVerticalFollowTrigger.SetActive (true);

		level6NewObjects.secondSpikeVerticalFollow.Stop ();
		level6NewObjects.secondSpikeVerticalFollow.transform.localScale = Vector3.one;
		level6NewObjects.secondSpikeVerticalFollowTrigger.SetActive (true);

		level6NewObjects.thirdSpikeVerticalFollow.Stop ();
		level6NewObjects.thirdSpikeVerticalFollow.transform.localScale = Vector3.one;
		level6NewObjects.thirdSpikeVerticalFollowTrigger.SetActive (true);

		level6NewObjects.fourthSpikeVerticalFollow.Stop ();
		level6NewObjects.fourthSpikeVerticalFollow.transform.localScale = Vector3.one;
		level6NewObjects.fourthSpikeVerticalFollowTrigger.SetActive (true);

		level6NewObjects.fifthSpikeVerticalFollow.Stop ();
		level6NewObjects.fifthSpikeVerticalFollow.transform.localScale = Vector3.one;
		level6NewObjects.fifthSpikeVerticalFollowTrigger.SetActive (true);

		level6NewObjects.SixthSpikeVerticalFollow.Stop ();
		level6NewObjects.SixthSpikeVerticalFollow.transform.localScale = Vector3.one;
		level6NewObjects.SixthSpikeVerticalFollowTrigger.SetActive (true);


		level6NewObjects.blockBelowPathAnim.Stop ();
		// The block is returned to its parent origin.
		level6NewObjects.blockBelowPathAnim.transform.localPosition = Vector3.zero;
		level6NewObjects.blockBelowPathTrigger.SetActive (true);


		// Stops the water following the player; WaterVerticalFollow handles the details.
		level6NewObjects.waterVerticalFollow.GetComponent<WaterVerticalFollow> ().ResetWater ();
		level6NewObjects.waterVerticalFollowTrigger.SetActive (true);

		// Reactivates the hidden-path parent, which ShowHiddenPath deactivates.
		level6NewObjects.hiddenPathParent.SetActive (true);
		level6NewObjects.showHiddenPathTrigger.SetActive (true);


		//== Level 07 New ==
		level7NewObjects.sideWallFallAnim.Stop ();
		// Sets the world rotation, not the local one, back to identity after the wall-fall clip.
		level7NewObjects.sideWallFallAnim.transform.rotation = Quaternion.identity;
		level7NewObjects.sideWallFallTrigger.SetActive (true);

		level7NewObjects.spikeTopLast.Stop ();
		level7NewObjects.spikeTopLast.transform.GetChild (0).transform.localPosition = Vector3.zero;
		level7NewObjects.spikeTopLastTrigger.SetActive (true);

		// Stops the cannon that StartShootingCannon turned on, and reactivates its trigger.
		level7NewObjects.cannon.GetComponent<CannonScript> ().StopShootingCannon ();
		level7NewObjects.startShootingCannonTrigger.SetActive (true);


		//::::::::::: W2 :::::::::::::::
		//==Level 8 W2 ==
		w2Level8Objects.wallFallAnim.Stop();
		// The W2 level 8 objects are restored with either zero or fixed local positions for their
		// rest poses.
		w2Level8Objects.wallFallAnim.transform.localPosition = Vector3.zero;

		w2Level8Objects.ballWithSpikeAnim.Stop();
		w2Level8Objects.ballWithSpikeAnim.transform.localPosition = new Vector3(5.620999f, 1.543f, 0);

		w2Level8Objects.bricksToLeftAnim.Stop ();
		w2Level8Objects.bricksToLeftAnim.transform.localPosition = Vector3.zero;

		w2Level8Objects.brickWithButtonAnim.Stop();
		// The button script sits on the clip object's first child and is reset before the brick
		// moves back.
		w2Level8Objects.brickWithButtonAnim.transform.GetChild(0).GetComponent<PressingButtonScript>().ResetButton();
		w2Level8Objects.brickWithButtonAnim.transform.localPosition = new Vector3(2.04f, 1.057f, 0);
		// This collider is switched on only by W2L8PlayBrickWithButton.
		w2Level8Objects.brickWithButtonTriggerBoxCollider.enabled = false;

		w2Level8Objects.spikeFromRightSide.Stop();
		w2Level8Objects.spikeFromRightSide.transform.GetChild (0).transform.localPosition = Vector3.zero;
		w2Level8Objects.spikeFromRightSide.transform.GetChild (0).GetComponent<PolygonCollider2D> ().enabled = false;
		w2Level8Objects.spikeFromRightSideTrigger.SetActive (true);




		//==Level 7 W2 ==
		w2Level7Objects.centerPipePlatformLeftAnim.Stop();
		w2Level7Objects.centerPipePlatformRightAnim.Stop();
		// The two platform halves have different fixed start x values and share the same y.
		w2Level7Objects.centerPipePlatformLeftAnim.transform.localPosition = new Vector3 ( 0.99f ,  -0.4f ,  0f );
		w2Level7Objects.centerPipePlatformRightAnim.transform.localPosition = new Vector3 ( 1.3f  ,  -0.4f ,  0f );
		w2Level7Objects.centerPipePlatformMoveTrigger.SetActive (true);

		w2Level7Objects.spikeFromLeft.Stop();
		// Switches off the level 7 side wall collider that the SideWallFall step enables.
		level7NewObjects.sideWallFallAnim.gameObject.GetComponent<BoxCollider2D> ().enabled = false;
		w2Level7Objects.spikeFromLeft.transform.GetChild(0).transform.localPosition = Vector3.zero;
		w2Level7Objects.spikeFromLeftTrigger.SetActive (true);
		w2Level7Objects.onThePlatformTrigger.SetActive (true);
		// Only the first link of the platform/jump/ground chain is left active; the later two are
		// activated step by step.
		w2Level7Objects.checkForJumpTrigger.SetActive (false);
		w2Level7Objects.checkForGroundTrigger.SetActive (false);

		w2Level7Objects.spikeFromBottom.Stop ();
		w2Level7Objects.spikeFromBottom.transform.GetChild(0).transform.localPosition = Vector3.zero;


		//::::::::::: W1 :::::::::::::::
		//==Level 5 ==
		w1Level5Objects.brickThatBlocksEntranceAnim.Stop ();
		// Fixed rest position for the entrance-blocking brick before MoveBlockFromTopToBlock plays
		// it again.
		w1Level5Objects.brickThatBlocksEntranceAnim.transform.localPosition = new Vector3 ( -0.4999995f ,  2.075f  ,  0f );

		// LaserCollissionHandler restores its own spikes.
		w1Level5Objects.redLaser.ResetSpikes ();

		// Restores each brick recorded through AddBrickToList. A brick added twice is simply
		// re-enabled twice.
		for (int i = 0; i < w1Level5Objects.allBricksDestroyed.Count; i++) {
			w1Level5Objects.allBricksDestroyed [i].GetComponent<BoxCollider2D> ().enabled = true;
			w1Level5Objects.allBricksDestroyed [i].GetComponent<SpriteRenderer> ().enabled = true;
		}
		// The list is emptied so the next run records only bricks removed in that run.
		w1Level5Objects.allBricksDestroyed.Clear ();

		w1Level5Objects.pongPlatform.transform.localPosition = new Vector3 ( -2.222f  ,  1.271f  ,  0 );

		// Destroy takes effect after the current frame, so childCount and the child indices stay
		// the same for the whole loop, and every ball present at the start is removed.
		for (int i = 0; i < w1Level5Objects.pongBallsParent.transform.childCount; i++) {
			Destroy (w1Level5Objects.pongBallsParent.transform.GetChild (i).gameObject);
		}

		// Switches the joystick's polygon collider back on.
		w1Level5Objects.pongJoyStick.transform.GetComponent<PolygonCollider2D> ().enabled = true;


		// Stops and rewinds the end-level spikes that the Rate and MainMenu paths play.
		w1LevelEndObjects.spikeRateAnim.Stop();
		w1LevelEndObjects.spikeRateAnim.transform.GetChild(0).transform.localPosition = Vector3.zero;

		w1LevelEndObjects.spikeMainMenuAnim.Stop();
		w1LevelEndObjects.spikeMainMenuAnim.transform.GetChild(0).transform.localPosition = Vector3.zero;

	}

	/// <summary>
	/// Records a brick so ResetAll can switch its collider and renderer back on; the list must
	/// exist, since it is not created here.
	/// </summary>
	public void AddBrickToList(GameObject brick){
		w1Level5Objects.allBricksDestroyed.Add (brick);
	}

	/// <summary>
	/// Plays the entrance-blocking brick's default clip; ResetAll returns it to its fixed start
	/// position.
	/// </summary>
	public void MoveBlockFromTopToBlock(){
		w1Level5Objects.brickThatBlocksEntranceAnim.Play ();
	}

	/// <summary>
	/// Plays the W2 level 8 wall-fall clip, which ResetAll stops and returns to zero local
	/// position.
	/// </summary>
	public void W2L8TimeForWallToFall(){
		w2Level8Objects.wallFallAnim.Play ();
	}

	/// <summary>
	/// Starts the spiked ball and the bricks moving left together.
	/// </summary>
	public void W2L8PlaySpikeLeftToRightAnim(){
		w2Level8Objects.ballWithSpikeAnim.Play ();
		w2Level8Objects.bricksToLeftAnim.Play ();
	}

	/// <summary>
	/// Starts the brick clip and enables its trigger collider at the same time; ResetAll reverses
	/// both.
	/// </summary>
	public void W2L8PlayBrickWithButton(){
		w2Level8Objects.brickWithButtonAnim.Play ();
		w2Level8Objects.brickWithButtonTriggerBoxCollider.enabled = true;
	}


	/// <summary>
	/// Makes both level 10 bricks visible and sets the rotating brick's speed to 0.
	/// </summary>
	public void ShowLevel10Obstacles(){
		level10Objects.rotatingBrick.GetComponent<SpriteRenderer> ().enabled = true;
		level10Objects.rotatingBrick.GetComponent<testAddForce> ().RotateSpeed = 0f;
		level10Objects.stillBrick.GetComponent<SpriteRenderer> ().enabled = true;
	}
	/// <summary>
	/// Hides both level 10 bricks and sets the rotating brick's speed to 0.8. ResetAll calls this,
	/// so 0.8 is the starting value.
	/// </summary>
	public void HideLevel10Obstacles(){
		level10Objects.rotatingBrick.GetComponent<SpriteRenderer> ().enabled = false;
		level10Objects.stillBrick.GetComponent<SpriteRenderer> ().enabled = false;
		level10Objects.rotatingBrick.GetComponent<testAddForce> ().RotateSpeed = 0.8f;
	}

	/// <summary>
	/// Sends a level code to its handler. Codes 2–10 map to the W1 levels; 50, 60, 70, 270, 280 and
	/// 100 map to the other groups. An unknown code does nothing. Each handler matches the type
	/// string by substring, so one call can fire several branches.
	/// </summary>
	public void TriggerAnimation(int level, string type ){
		//NOTE SWITCH NOT BEING USED SETUP THE ORDER OF IF 

		//---- W1 -------
		if (level == 2) {
			HandleLevel2Animations (type);
		}
		if (level == 3) {
			HandleLevel3Animations (type);
		}
		if (level == 4) {
			HandleLevel4Animations (type);
		}
		if (level == 5) {
			HandleLevel5Animations (type);
		}
		if (level == 6) {
			HandleLevel6Animations (type);
		}
		if (level == 7) {
			HandleLevel7Animations (type);
		}
		if (level == 8) {
			HandleLevel8Animations (type);
		}
		if (level == 9) {
			HandleLevel9Animations (type);
		}
		if (level == 10) {
			HandleLevel10Animations (type);
		}

		//W1 05
		if (level == 50) {
			HandleW1L5Animations (type);
		}

		//---- New W1 -------
		if (level == 60) {
			HandleLevel6NewAnimations (type);
		}
		if (level == 70) {
			HandleLevel7NewAnimations (type);
		}

		//---- New W2 -------
		if (level == 270) {
			HandleW2L7Animations (type);
		}
		if (level == 280) {
			HandleW2L8Animations (type);
		}

		//End Level
		if (level == 100) {
			HandleW1LEndAnimations (type);
		}
	}

	//=================================================
	// W1 End Level

	public void HandleW1LEndAnimations(string type){
		// Matching is by substring. "TeleportEndRate" also contains "EndRate", so it moves the
		// player and starts the rate spike. "TeleportMainMenu" likewise runs the MainMenu branch.
		if (type.Contains ("TeleportEndRate")) {
			player.position = w1LevelEndObjects.teleportPosRate.position;
		}
		if (type.Contains ("TeleportMainMenu")) {
			player.position = w1LevelEndObjects.teleportPosMainMeu.position;
		}
		if (type.Contains ("EndRate")) {
			w1LevelEndObjects.spikeRateAnim.Play ();
			// Rate runs one second later, after the spike clip has started.
			Invoke ("Rate", 1f);
		}
		if (type.Contains ("MainMenu")) {
			w1LevelEndObjects.spikeMainMenuAnim.Play ();
			Invoke ("MainMenu", 1f);
		}

	}

	/// <summary>
	/// Records an analytics event and then opens the store listing through Application.OpenURL.
	/// </summary>
	void Rate(){
		UnityAnalyticsManager._instance.TrackAnEvent ("Rate Button Clicked","From Game");
		Application.OpenURL ("https://play.google.com/store/apps/details?id=com.example.trapgame");
	}

	/// <summary>
	/// Runs one second after the main-menu spike starts and hands control to UIManager to reload
	/// the game.
	/// </summary>
	void MainMenu(){
		UIManager._instance.ReloadGame ();
	}

	//=================================================
	// W1 05

	//Level 05 Animations
	public void HandleW1L5Animations(string type){
	}


	//=================================================
	// W2 07

	public void HandleW2L7Animations(string type){
		// Both platform halves start together and the trigger is deactivated, so the move fires
		// once per reset.
		if (type.Contains ("CenterPipePlatformMove")) {
			w2Level7Objects.centerPipePlatformLeftAnim.Play ();
			w2Level7Objects.centerPipePlatformRightAnim.Play ();
			w2Level7Objects.centerPipePlatformMoveTrigger.SetActive (false);
		}
		if (type.Contains ("SpikeFromLeft")) {
			w2Level7Objects.spikeFromLeft.Play ();
			w2Level7Objects.spikeFromLeftTrigger.SetActive(false);
		}
		// The first link of the chain only swaps triggers; no clip plays until CheckForGround.
		if (type.Contains ("OnThePlatform")) {
			w2Level7Objects.onThePlatformTrigger.SetActive (false);
			w2Level7Objects.checkForJumpTrigger.SetActive (true);
		}
		if (type.Contains ("CheckForJump")) {
			w2Level7Objects.checkForJumpTrigger.SetActive (false);
			w2Level7Objects.checkForGroundTrigger.SetActive (true);
		}
		// The last link deactivates itself and plays the spike from below.
		if (type.Contains ("CheckForGround")) {
			w2Level7Objects.checkForGroundTrigger.SetActive (false);
			w2Level7Objects.spikeFromBottom.Play ();
		}
	}


	//=================================================
	// W2 08

	public void HandleW2L8Animations(string type){
		// The spike's collider is enabled before the clip plays, and ResetAll disables it again.
		if (type.Contains ("SpikeFromRightSide")) {
			w2Level8Objects.spikeFromRightSide.transform.GetChild (0).GetComponent<PolygonCollider2D> ().enabled = true;
			w2Level8Objects.spikeFromRightSide.Play ();
			w2Level8Objects.spikeFromRightSideTrigger.SetActive(false);
		}
		// ShowArrow and HideArrow only toggle the UI arrow and leave every trigger active.
		if (type.Contains ("ShowArrow")) {
			w2Level8Objects.UIArrow.SetActive (true);
		}
		if (type.Contains ("HideArrow")) {
			w2Level8Objects.UIArrow.SetActive (false);
		}
	}

	//=================================================
	// W1 07

	public void HandleLevel7NewAnimations(string type){
		// The wall's BoxCollider2D is enabled as the clip starts; ResetAll turns it back off from
		// the W2 level 7 section.
		if (type.Contains ("SideWallFall")) {
			level7NewObjects.sideWallFallAnim.Play ();
			level7NewObjects.sideWallFallAnim.gameObject.GetComponent<BoxCollider2D> ().enabled = true;
			level7NewObjects.sideWallFallTrigger.SetActive (false);
		}
		if (type.Contains ("SpikeTopLast")) {
			level7NewObjects.spikeTopLast.Play ();
			level7NewObjects.spikeTopLastTrigger.SetActive (false);
		}
		// The cannon keeps shooting until ResetAll calls StopShootingCannon.
		if (type.Contains ("StartShootingCannon")) {
			level7NewObjects.cannon.GetComponent<CannonScript> ().StartShootingCannon ();
			level7NewObjects.startShootingCannonTrigger.SetActive (false);
		}
	}


	//=================================================
	// W1 06

	public void HandleLevel6NewAnimations(string type){
		// Each spike's trigger is deactivated after it fires, so every spike plays once per reset.
		if (type.Contains ("FirstSpikeVerticalFollow")) {
			level6NewObjects.firstSpikeVerticalFollowSpike.Play ();
			level6NewObjects.firstSpikeVerticalFollowTrigger.SetActive (false);
		}
		if (type.Contains ("SecondSpikeVerticalFollow")) {
			level6NewObjects.secondSpikeVerticalFollow.Play ();
			level6NewObjects.secondSpikeVerticalFollowTrigger.SetActive (false);
		}
		if (type.Contains ("ThirdSpikeVerticalFollow")) {
			level6NewObjects.thirdSpikeVerticalFollow.Play ();
			level6NewObjects.thirdSpikeVerticalFollowTrigger.SetActive (false);
		}
		if (type.Contains ("FourthSpikeVerticalFollow")) {
			level6NewObjects.fourthSpikeVerticalFollow.Play ();
			level6NewObjects.fourthSpikeVerticalFollowTrigger.SetActive (false);
		}
		if (type.Contains ("FifthSpikeVerticalFollow")) {
			level6NewObjects.fifthSpikeVerticalFollow.Play ();
			level6NewObjects.fifthSpikeVerticalFollowTrigger.SetActive (false);
		}
		if (type.Contains ("SixthSpikeVerticalFollow")) {
			level6NewObjects.SixthSpikeVerticalFollow.Play ();
			level6NewObjects.SixthSpikeVerticalFollowTrigger.SetActive (false);
		}

		if (type.Contains ("BlockBelowPath")) {
			level6NewObjects.blockBelowPathAnim.Play ();
			level6NewObjects.blockBelowPathTrigger.SetActive (false);
		}
		// The water follows the player Transform passed here until ResetAll calls ResetWater.
		if (type.Contains ("WaterVerticalFollow")) {
			level6NewObjects.waterVerticalFollow.GetComponent<WaterVerticalFollow> ().StartFollowingPlayer (player);
			level6NewObjects.waterVerticalFollowTrigger.SetActive (false);
		}
		// Deactivating the parent hides every object under it at once.
		if (type.Contains ("ShowHiddenPath")) {
			level6NewObjects.hiddenPathParent.SetActive (false);
			level6NewObjects.showHiddenPathTrigger.SetActive (false);
		}


	}

	//=================================================
	// W1 09

	public void HandleLevel9Animations(string type){
		// This branch leaves its own trigger active.
		if(type.Contains("ShowExtraLongSpike")){
			level9Objects.extraLongSpike.GetComponent<AnimateExtraLongSpike> ().Triggered ();
		}
		if(type.Contains("SpikeFromGround")){
			level9Objects.spikeFromGround.Play ();
			level9Objects.spikeFromGroundTrigger.SetActive (false);
		}
		if (type.Contains ("SpikeLeftToRight")) {
			// The spike starts 1.2 s after its trigger fires; ResetAll cancels the pending call.
			Invoke("L9SpikeLeftToRight" , 1.2f);
			level9Objects.spikeLeftToRightTrigger.SetActive(false);
		}
	}
	/// <summary>
	/// Called only through Invoke by name, so the method name must match the string exactly.
	/// </summary>
	void L9SpikeLeftToRight(){
        level9Objects.spikeLeftToRight.Play();
	}

	//=================================================
	// W1 10

	public void HandleLevel10Animations(string type){
		// GroundSpikes plays all seven ground spike clips in the same frame, then deactivates its
		// single trigger.
		if(type.Contains("TopSpike")){
            level10Objects.topSpike.Play ();
			level10Objects.topSpikeTrigger.SetActive (false);
		}
		if (type.Contains ("GroundSpikes")) {
            level10Objects.groundSpike1.Play ();
			level10Objects.groundSpike2.Play ();
			level10Objects.groundSpike3.Play ();
			level10Objects.groundSpike4.Play ();
			level10Objects.groundSpike5.Play ();
			level10Objects.groundSpike6.Play ();
			level10Objects.groundSpike7.Play ();
			level10Objects.groundSpikesTrigger.SetActive (false);
		}
	}


	//=================================================
	// W1 08

	public void HandleLevel8Animations(string type){
		// Firing the ground spike activates the follow trigger, so the follow step can happen only
		// after this one.
		if (type.Contains ("SpikeFromGround")) {
            level8Objects.spikeFromGround.Play ();
			level8Objects.spikeFromGroundTrigger.SetActive (false);
			level8Objects.makeSpikeFollowPlayerTrigger.SetActive (true);
		}
		if (type.Contains ("BrickSpikeFall")) {
			level8Objects.brickSpikeFall.Play ();
			level8Objects.brickSpikeFallTrigger.SetActive (false);
		}
		// Sets the flag that Update reads, and deactivates the trigger so it fires once.
		if (type.Contains ("MakeSpikeFollowPlayer")) {
            level8MakeSpikeFollowPlayer = true;
			level8Objects.makeSpikeFollowPlayerTrigger.SetActive (false);
		}
	}

	public void HandleLevel7Animations(string type){
	}

	//=================================================
	// W1 6
	public void HandleLevel6Animations(string type){
		// The type strings are distinct substrings; for example "SpikeBottomLeft1" does not
		// contain "SpikeBottom1", so only its own branch fires.
		if (type.Contains ("SpikeTopLeft1")) {
            level6Objects.spikeAnimTopLeft1.Play ();
			level6Objects.spikeTriggerTopLeft1.SetActive (false);
			level6Objects.spikeAnimTopLeft1.transform.GetChild (0).GetComponent<PolygonCollider2D> ().enabled = true;
		}
		if (type.Contains ("SpikeTopLeft2")) {
            level6Objects.spikeAnimTopLeft2.Play ();
			level6Objects.spikeTriggerTopLeft2.SetActive (false);
			level6Objects.spikeAnimTopLeft2.transform.GetChild (0).GetComponent<PolygonCollider2D> ().enabled = true;
		}

		if (type.Contains ("SpikeBottomLeft1")) {
            level6Objects.spikeAnimBottomLeft1.Play ();
			level6Objects.spikeTriggerBottomLeft1.SetActive (false);
			level6Objects.spikeAnimBottomLeft1.transform.GetChild (0).GetComponent<PolygonCollider2D> ().enabled = true;
		}

		if (type.Contains ("SpikeBottomLeft2")) {
            level6Objects.spikeAnimBottomLeft2.Play ();
			level6Objects.spikeTriggerBottomLeft2.SetActive (false);
			level6Objects.spikeAnimBottomLeft2.transform.GetChild (0).GetComponent<PolygonCollider2D> ().enabled = true;
		}

		if (type.Contains ("SpikeBottom1")) {
            level6Objects.spikeAnimBottom1.Play ();
			level6Objects.spikeTriggerBottom1.SetActive (false);
			level6Objects.spikeAnimBottom1.transform.GetChild (0).GetComponent<PolygonCollider2D> ().enabled = true;
		}

		if (type.Contains ("SpikeBottom2")) {
            level6Objects.spikeAnimBottom2.Play ();
			level6Objects.spikeTriggerBottom2.SetActive (false);
			level6Objects.spikeAnimBottom2.transform.GetChild (0).GetComponent<PolygonCollider2D> ().enabled = true;
		}

		if (type.Contains ("SpikeBottomRight1")) {
            level6Objects.spikeAnimBottomRight1.Play ();
			level6Objects.spikeTriggerBottomRight1.SetActive (false);
			level6Objects.spikeAnimBottomRight1.transform.GetChild (0).GetComponent<PolygonCollider2D> ().enabled = true;
		}

		if (type.Contains ("SpikeTopRight1")) {
            level6Objects.spikeAnimTopRight1.Play ();
			level6Objects.spikeTriggerTopRight1.SetActive (false);
			level6Objects.spikeAnimTopRight1.transform.GetChild (0).GetComponent<PolygonCollider2D> ().enabled = true;
		}

		if (type.Contains ("SpikeAfterTop")) {
            level6Objects.spikeAnimAfterTop.Play ();
			level6Objects.spikeTriggerAfterTop.SetActive (false);
			level6Objects.spikeAnimAfterTop.transform.GetChild (0).GetComponent<PolygonCollider2D> ().enabled = true;
		}

		if (type.Contains ("SpikeBottom3")) {
            level6Objects.spikeAnimBottom3.Play ();
			level6Objects.spikeTriggerBottom3.SetActive (false);
			level6Objects.spikeAnimBottom3.transform.GetChild (0).GetComponent<PolygonCollider2D> ().enabled = true;
		}

		if (type.Contains ("SpikeBottom4")) {
            level6Objects.spikeAnimBottom4.Play ();
			level6Objects.spikeTriggerBottom4.SetActive (false);
			level6Objects.spikeAnimBottom4.transform.GetChild (0).GetComponent<PolygonCollider2D> ().enabled = true;
		}

	}


	//================================================
	// W1 5
	public void HandleLevel5Animations(string type){

		// Each button plays its own named Animator state and deactivates its trigger; ResetAll
		// reactivates the triggers but does not change the Animator states.
		if(type.Contains("MainMenuButton")){
            level5Objects.mainMenuButtonAnim.Play ("ButtonCoolPress");
			level5Objects.mainMenuTrigger.SetActive (false);
		}
		if (type.Contains ("RateButton")) {
            level5Objects.rateButtonAnim.Play ("ButtonCoolPress 1");
			level5Objects.rateTrigger.SetActive (false);
		}
		if (type.Contains ("CautionButton")) {
            level5Objects.cautionButtonAnim.Play ("ButtonCoolPress 2");
			level5Objects.cautionTrigger.SetActive (false);
		}
	}

	//================================================
	// W1 4
	public void HandleLevel4Animations(string type){
		// The count check makes this the first step; a second call, or one made out of order, is
		// ignored.
		if(type.Contains("StartMovingGround") && level4Objects.currentTriggersActivated == 0){
			level4Objects.movingGroundAnim.Play ("Moving");
			level4Objects.currentTriggersActivated += 1;
			level4Objects.startMovingGroundTrigger.SetActive (false);
		}
		if (type.Contains ("BallShowsUp") && level4Objects.currentTriggersActivated == 1) {
			level4Objects.ballAnim.Play ("MovingBallLeft");
			level4Objects.currentTriggersActivated += 1;

            level4Objects.startShowingUpBallTrigger.SetActive (false);
		}
        // Not gated by the counter, so it can fire at any point until the ball-right step
        // deactivates its trigger.
        if (type.Contains("SpikeWallShowsUp"))
        {
            level4Objects.fallingWallAnim.Play("SpikeShowsUp");
            level4Objects.spikeWallShowsUpTrigger.SetActive(false);
        }
		// Needs count 2, so the ball must have appeared first. It also plays the falling wall and
		// deactivates the spike-wall trigger.
		if (type.Contains ("BallMoveTowardsRight") && level4Objects.currentTriggersActivated == 2) {
			level4Objects.ballAnim.Play ("MovingBalRight");
			level4Objects.fallingWallAnim.Play ("FallingWall");
			level4Objects.currentTriggersActivated += 1;
			level4Objects.StartMovingBallTowardsRightTrigger.SetActive (false);
			level4Objects.spikeWallShowsUpTrigger.SetActive (false);
		}
	}

	/// <summary>
	/// Activates the trigger for the ball-right step; ResetAll leaves that trigger inactive.
	/// </summary>
	public void TurnOnTriggerWhenBallReachedLeftEnd(){
		level4Objects.StartMovingBallTowardsRightTrigger.SetActive (true);
	}

	//================================================
	// W1 3
	/*
	 * Triggers
	 * 0 - ( StartRotatingBrick ) - Start rotating the brick
	 * 1 - ( showBigSpikeWall ) - show the wall and falling spikes
	 * */
	public void HandleLevel3Animations(string type){

		// Step 0: the brick starts rotating toward the player Transform, and the counter moves to
		// 1.
		if(type.Contains("StartRotatingBrick") && level3Objects.currentTriggersActivated == 0){
			level3Objects.rotatingBrick.GetComponent<Target> ().StartRotating (player);
            level3Objects.currentTriggersActivated += 1;
		}

		// Step 1 only: the platforms enter the scene, and the falling state follows 0.5 s later
		// through WallFallAnim.
		if (type.Contains ("ShowBigSpikeWall") && level3Objects.currentTriggersActivated == 1) {
			level3Objects.floatingPlatformsAnim.Play ("ComingIntoScene");
			//Show the spike wall first and then fall
			Invoke ("WallFallAnim", 0.5f);
            level3Objects.currentTriggersActivated += 1;
		}
	}

	/// <summary>
	/// Invoked by name from step 1 and cancelled by name in ResetAll.
	/// </summary>
	void WallFallAnim(){
		level3Objects.floatingPlatformsAnim.Play ("FallingSpikeFloor");
	}

	/// <summary>
	/// Plays the ceiling clip and enables the ceiling's collider; ResetAll stops the clip, moves
	/// the ceiling back and disables the collider.
	/// </summary>
	public void W1L2PlayCeilingFallAnim(){
        level2Objects.ceilingFallAnim.Play ();
        level2Objects.ceilingBoxCollider.enabled = true;
	}

	//================================================
	// W1 2
	/*
	 * Triggers
	 * 0 - ( TakeOutTheSpikes ) - spikes coming out
	 * 1 - ( StartFallingDown ) - Bricks fall 
	 * */
	public void HandleLevel2Animations(string type){
		// Plays the spike clip and activates the falling-bricks trigger, so StartFallingDown can
		// fire only after this step.
		if (type.Contains ("TakeOutTheSpikes"))
        {
            level2Objects.spikeBrick3Anim.Play ();
			level2Objects.spikeBrick3Trigger.SetActive (false);
			level2Objects.bricksStartFallingTrigger.SetActive (true);
		}

		if (type.Contains ("StartFallingDown"))
        {
            level2Objects.bricksStartFallingAnim.Play ();
			level2Objects.bricksStartFallingTrigger.SetActive (false);
		}

		if (type.Contains ("TakeOutSpikeFromGround"))
        {
            level2Objects.spikeFromGroundAnim.Play ();
			level2Objects.spikeFromGroundTrigger.SetActive (false);
		}

		// From here on Update moves the spike on x while the game is running.
		if (type.Contains ("MakeSpikeFollowPlayer"))
        {
            makeSpikeFollowPlayer = true;
			level2Objects.makeSpikeFollowPlayerTrigger.SetActive (false);
		}
	}

	//Make spike follow player
	void Update(){
		// Tracks the player's x only while it lies between 2.2 and 3.49. For example, at x = 3.0
		// the spike moves to 3.0, and at x = 4.0 it stays where it last was; y and z never change.
		if (makeSpikeFollowPlayer  && GameManager.instance.gameRunning) {
			if (player.transform.position.x > 2.2f) {
				if (player.transform.position.x < 3.49f) {
					level2Objects.spikeThatFollowsPlayer.position = new Vector3 (player.transform.position.x, level2Objects.spikeThatFollowsPlayer.position.y, level2Objects.spikeThatFollowsPlayer.position.z);
				}
			}
		}
		// Level 8 follows only for x in (-2.59, -1.96]. At -2.0 the spike takes that x, and at
		// -3.0 it stays put. This branch does not check gameRunning.
		if (level8MakeSpikeFollowPlayer) {
			if (player.transform.position.x <= -1.96) {
				if (player.transform.position.x > -2.59) {
					level8Objects.spikeThatFollowsPlayer.transform.position = new Vector3 (player.transform.position.x, level8Objects.spikeThatFollowsPlayer.transform.position.y, level8Objects.spikeThatFollowsPlayer.transform.position.z);
				}
			}
		}
	}
	//End Make spike follow player
}
