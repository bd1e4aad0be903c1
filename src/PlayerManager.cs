/*
 * Drives the player character in two control modes, normal platforming and underwater swimming,
 * from UI button events. Button methods mostly set flags or apply impulses; Update then raycasts
 * for walls and ground, turns the flags into a horizontal speed and dispatches to the mode's
 * handler, which moves the transform directly and drives the animator and walk sound.
 * SwitchControls toggles sibling components and physics settings per mode. Trigger and collision
 * callbacks handle level finish, breathing zones, obstacle and pong-ball deaths, a pong platform
 * the player can ride and fire balls from, and level animation triggers. ResetPlayer restores
 * state for a new attempt.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class PlayerManager : MonoBehaviour
{
    public float jumpForce;
    public float jumpTime;
    /// <summary>
    /// Refilled to jumpTime while grounded and zeroed on JumpButtonUp.
    /// </summary>
    public float jumpTimeCounter;
    public float moveForce;
    public bool grounded;
    public LayerMask whatIsGround;
    public bool stoppedJumping;
    public Transform groundCheck;
    public Transform groundCheckLeft;
    public Transform groundCheckRight;
    public float groundCheckRadius;

    private Rigidbody2D rb;

    public bool jumpButtonPressed;
    public bool leftButtonPressed;
    public bool rightButtonPressed;
    public bool crouchButtonPressed;

    public bool canCrouch;

    public Animator playerAnimator;
    public SpriteRenderer playerSprite;

    #region switch contols works both ways on land or underwater, since both overlap each other
    /// <summary>
    /// The inspector value picks the starting mode, which Start applies through SwitchControls.
    /// </summary>
    public CurrentControls currentControls;
    public enum CurrentControls
    {
        normal,
        underWater
    }
    #endregion

    /// <summary>
    /// Length of the side rays; a hit in the direction of travel zeroes moveSpeed so the player
    /// does not push into walls.
    /// </summary>
    public float distLeftRightRay;
    public float deathRotateSpeed;
    public GameObject ballPrefab;
    public float ballForceX;
    public float ballForceY;
    /// <summary>
    /// True while the player is parented to the pong platform: horizontal input then drives the
    /// platform, jump detaches and crouch fires a ball.
    /// </summary>
    private bool stuckAtPongPlatform;
    public GameObject pongPlatform;
    public PongManager pongPlatformManager;
    public Transform realParent;
    public float distToDetectGround;
    private RaycastHit2D rightRayHit;
    private RaycastHit2D leftRayHit;
    /// <summary>
    /// Grace-period countdown: reset to maxTimeToJumpAfterGrounded on every grounded frame and
    /// decreased while airborne, so NormalJump still works briefly after walking off a ledge; e.g.
    /// 0.1 allows a jump for about 6 frames at 60 fps.
    /// </summary>
    public float lastGroundedTime;
    public float maxTimeToJumpAfterGrounded;
    public float maxDashTime;

    private RaycastHit2D playerGroundRayLeft;
    private RaycastHit2D playerGroundRayRight;
    private RaycastHit2D playerGroundRayCenter;

    /// <summary>
    /// Persists across frames; set from the button flags in Update and zeroed by the handlers when
    /// no direction applies.
    /// </summary>
    private float moveSpeed;
    public float maxMoveSpeed;
    /// <summary>
    /// Buffered jump: set when jump is pressed in the air outside the grace period, fired by
    /// HandleNormalControls on landing unless the button is released first.
    /// </summary>
    private bool jumpPressedButNotJumped;

    #region for underwater control style
    public Sprite groundSprite;
    public Sprite underWaterSprite;
    public float underWaterForceY;
    public float underWaterCrouchForceY;
    public float gravityModifier;
    public float timeModified;
    public float constantForceJump;
    public float constantForceModifyTime;
    public float minGravitySwimming;
    public float crouchGravityModifer;
    public float timeForCrouchGravity;
    private bool dead;
    public Transform pongBallParent;
    /// <summary>
    /// True inside a breathing zone; blocks UnderWaterJump there.
    /// </summary>
    private bool atWaterSurface;

    /// <summary>
    /// Death spin flag, checked in Update before the dead check so the body keeps spinning after
    /// death.
    /// </summary>
    private bool rotate;
    #endregion

    void Start()
    {
        jumpTimeCounter = jumpTime;
        rb = GetComponent<Rigidbody2D>();

        // Both branches pass the current mode, so the physics components are configured to match
        // it at startup.
        if (currentControls == CurrentControls.normal)
        {
            SwitchControls(CurrentControls.normal);
        }
        else
        {
            SwitchControls(CurrentControls.underWater);
        }
    }

    private void Update()
    {
        // Rotation in degrees per second from deathRotateSpeed, set by GameOver.
        if (rotate)
        {
            transform.Rotate(0, 0, deathRotateSpeed * Time.deltaTime);
        }
        if (dead)
            return;

        // While the game is not running only the walk sound is stopped each frame; no input is
        // processed.
        if (!GameManager.instance.gameRunning)
        {
            SoundManager._instance.StopCharacterWalkClip();
            return;
        }

        // Side rays follow transform.right, so they turn with the body.
        rightRayHit = Physics2D.Raycast(transform.position, transform.right, distLeftRightRay, whatIsGround);
        leftRayHit = Physics2D.Raycast(transform.position, -transform.right, distLeftRightRay, whatIsGround);
        playerGroundRayCenter = Physics2D.Raycast(groundCheck.position, Vector3.down, distToDetectGround, whatIsGround);
        playerGroundRayLeft = Physics2D.Raycast(groundCheckLeft.position, Vector3.down, distToDetectGround, whatIsGround);
        playerGroundRayRight = Physics2D.Raycast(groundCheckRight.position, Vector3.down, distToDetectGround, whatIsGround);
        // Any one of the three downward rays counts as ground, so standing on an edge with only
        // one foot still grounds the player.
        if (playerGroundRayCenter || playerGroundRayLeft || playerGroundRayRight)
        {
            Debug.DrawLine(groundCheck.position, playerGroundRayCenter.point);
            grounded = true;
            lastGroundedTime = maxTimeToJumpAfterGrounded;



        }
        else
        {
            grounded = false;
        }

        if (!grounded && lastGroundedTime > 0)
        {
            lastGroundedTime -= Time.deltaTime;
        }

        // Right is checked after left, so with both held moveSpeed ends at +maxMoveSpeed here; the
        // handlers then zero it because both are held.
        if (leftButtonPressed)
        {
            moveSpeed = -maxMoveSpeed;
            playerSprite.flipX = true;
        }
        if (rightButtonPressed)
        {
            moveSpeed = maxMoveSpeed;
            playerSprite.flipX = false;
        }

        // Each wall ray only cancels movement toward its side, so the player can still move away
        // from a wall.
        if (rightRayHit && moveSpeed > 0)
        {
            moveSpeed = 0;
        }
        if (leftRayHit && moveSpeed < 0)
        {
            moveSpeed = 0;
        }

        if (currentControls == CurrentControls.normal)
        {
            HandleNormalControls();
        }
        else
        {
            HandleUnderWaterControls();
        }
    }

    public void HandleNormalControls()
    {
        // Consumes a buffered jump on the first grounded frame and clears the grace period so it
        // cannot fire twice.
        if (jumpPressedButNotJumped && grounded)
        {
            jumpPressedButNotJumped = false;
            rb.velocity = new Vector2(rb.velocity.x, jumpForce);
            lastGroundedTime = 0;
            stoppedJumping = false;
            SoundManager._instance.PlayCharacterActionClip(SoundManager._instance.jumpSound);
        }
        if (grounded)
        {
            jumpTimeCounter = jumpTime;
            canCrouch = true;
        }
        else
        {
            canCrouch = false;
        }

        #region CrouchControls
        // Crouching cancels horizontal movement and the running animation.
        if (crouchButtonPressed)
        {
            moveSpeed = 0;

            playerAnimator.SetBool("isCrouching", true);
            playerAnimator.SetBool("isRunning", false);
            SoundManager._instance.StopCharacterWalkClip();
        }
        else
        {

            playerAnimator.SetBool("isCrouching", false);
        }

        if (!crouchButtonPressed)
        {

            // Holding both directions or neither stands the player still.
            if ((leftButtonPressed && rightButtonPressed) || (!leftButtonPressed && !rightButtonPressed))
            {
                moveSpeed = 0;
                playerAnimator.SetBool("isRunning", false);
                SoundManager._instance.StopCharacterWalkClip();
            }
            else if (!stuckAtPongPlatform)
            {
                playerAnimator.SetBool("isRunning", true);
                if (grounded)
                {
                    SoundManager._instance.PlayCharacterWalkClip();
                }
            }
        }

        // Keeps the walk sound off while airborne.
        if (!grounded)
        {
            SoundManager._instance.StopCharacterWalkClip();
        }

        #endregion
        // Off the platform the transform moves directly; on it, the same speed is handed to the
        // platform, which carries the player as its child.
        if (!stuckAtPongPlatform)
        {
            transform.position = transform.position + new Vector3(moveSpeed * Time.deltaTime, 0, 0);//handling left right in Update intread of FixedUpdate(alt)
        }
        else
        {
            pongPlatformManager.SetSpeed(moveSpeed);
        }
    }

    public void HandleUnderWaterControls()
    {
        // Crouch does not stop movement in this mode because crouch here is an impulse applied in
        // CrouchButtonDown.
        if (grounded)
        {
            canCrouch = true;
        }
        else
        {
            canCrouch = false;
        }

        #region CrouchControls
        if (!crouchButtonPressed)
        {

            if ((leftButtonPressed && rightButtonPressed) || (!leftButtonPressed && !rightButtonPressed))
            {
                moveSpeed = 0;
                playerAnimator.SetBool("isRunning", false);
                SoundManager._instance.StopCharacterWalkClip();
            }
            else
            {
                playerAnimator.SetBool("isRunning", true);
                if (grounded)
                {
                    SoundManager._instance.PlayCharacterWalkClip();
                }
            }
        }
        if(!grounded)
        {
            SoundManager._instance.StopCharacterWalkClip();
        }
        #endregion
        // Underwater movement ignores the pong platform state and always moves the transform.
        transform.position = transform.position + new Vector3(moveSpeed * Time.deltaTime, 0, 0);//handling left right in Update intread of FixedUpdate(alt)
    }

    /// <summary>
    /// Each mode enables its own helpers and disables the other's, and velocity is zeroed so no
    /// momentum carries across. Normal uses max speed 2.2 and gravity scale 1.4; underwater uses
    /// 1.2 and gravity scale 0, with ConstantForce2D supplying the vertical force. Entering water
    /// refills the oxygen and shows its bar.
    /// </summary>
    public void SwitchControls(CurrentControls _controls)
    {
        currentControls = _controls;
        if (currentControls == CurrentControls.normal)
        {
            GetComponent<Rigidbody2D>().velocity = Vector2.zero;
            GetComponent<JumpModifier>().enabled = true;
            maxMoveSpeed = 2.2f;
            GetComponent<Rigidbody2D>().gravityScale = 1.4f;

            GetComponent<PlayerOxygenBar>().enabled = false;
            GetComponent<UnderwaterJumpModifier>().enabled = false;
            GetComponent<ConstantForce2D>().enabled = false;

            GetComponent<PlayerOxygenBar>().ShowHideOxygenLeftUI(false);
            transform.GetComponent<SpriteRenderer>().sprite = groundSprite;
            // The Animator is re-enabled here; the underwater branch leaves its enabled state
            // unchanged.
            GetComponent<Animator>().enabled = true;

            playerAnimator.SetBool("isSwimming", false);
        }
        else
        {
            GetComponent<Rigidbody2D>().velocity = Vector2.zero;
            GetComponent<JumpModifier>().enabled = false;
            maxMoveSpeed = 1.2f;
            GetComponent<Rigidbody2D>().gravityScale = 0;
            GetComponent<ConstantForce2D>().enabled = true;

            GetComponent<PlayerOxygenBar>().enabled = true;
            GetComponent<PlayerOxygenBar>().FillOxygen();
            GetComponent<PlayerOxygenBar>().ShowHideOxygenLeftUI(true);
            GetComponent<UnderwaterJumpModifier>().enabled = true;
            transform.GetComponent<SpriteRenderer>().sprite = underWaterSprite;
            playerAnimator.SetBool("isSwimming", true);
        }
    }
    #region controls
    /// <summary>
    /// Off the platform this jumps when grounded or within the grace period, otherwise buffers the
    /// press. On the platform, jump instead detaches the player: reparent to realParent, move the
    /// platform to a layer named "DoesntCollideWithPlayer" and stop it.
    /// </summary>
    public void NormalJump()
    {
        if (!stuckAtPongPlatform)
        {
            jumpButtonPressed = true;
            if (grounded || lastGroundedTime > 0)
            {
                rb.velocity = new Vector2(rb.velocity.x, jumpForce);
                // Zeroing the grace period prevents a second jump from the same ledge.
                lastGroundedTime = 0;
                stoppedJumping = false;
                SoundManager._instance.PlayCharacterActionClip(SoundManager._instance.jumpSound);

            }
            else
            {
                jumpPressedButNotJumped = true;
            }
        }
        else
        {
            transform.SetParent(realParent);
            SoundManager._instance.PlayCharacterActionClip(SoundManager._instance.jumpSound);

            pongPlatform.layer = LayerMask.NameToLayer("DoesntCollideWithPlayer");
            stuckAtPongPlatform = false;
            pongPlatformManager.SetSpeed(0);
        }
    }

    /// <summary>
    /// Each stroke sets vertical velocity and raises the constant force to constantForceJump, then
    /// schedules ResetGravity. CancelInvoke first means repeated strokes extend the raised force:
    /// with constantForceModifyTime 0.5, strokes at 0 s and 0.3 s reset it at 0.8 s.
    /// </summary>
    public void UnderWaterJump()
    {
        if (atWaterSurface)
            return;
        rb.velocity = new Vector2(rb.velocity.x, underWaterForceY);
        GetComponent<ConstantForce2D>().force = new Vector2(0, constantForceJump);
        CancelInvoke("ResetGravity");
        Invoke("ResetGravity", constantForceModifyTime);
    }

    public void ResetGravity()
    {
        // Baseline vertical force restored after a stroke's raised force expires.
        GetComponent<ConstantForce2D>().force = new Vector2(0, -0.4f);
    }


    public void JumpButtonDown()
    {
        if (currentControls == CurrentControls.normal)
        {
            NormalJump();
        }
        else
        {
            UnderWaterJump();
        }
    }

    /// <summary>
    /// Releasing jump drops any buffered jump and empties jumpTimeCounter.
    /// </summary>
    public void JumpButtonUp()
    {
        jumpButtonPressed = false;
        jumpTimeCounter = 0;
        stoppedJumping = true;
        jumpPressedButNotJumped = false;
    }

    public void LeftButtonUp()
    {
        leftButtonPressed = false;
    }
    public void LeftButtonDown()
    {
        leftButtonPressed = true;
    }
    public void RightButtonUp()
    {
        rightButtonPressed = false;
    }
    public void RightButtonDown()
    {
        rightButtonPressed = true;
    }

    public void CrouchButtonUp()
    {
        crouchButtonPressed = false;
    }
    /// <summary>
    /// Normal mode sets the crouch flag, or fires a pong ball while on the platform; underwater
    /// applies an impulse of underWaterCrouchForceY and starts a dash of maxDashTime on
    /// UnderwaterJumpModifier.
    /// </summary>
    public void CrouchButtonDown()
    {
        if (currentControls == CurrentControls.normal)
        {
            if (!stuckAtPongPlatform)
            {
                crouchButtonPressed = true;
            }
            else
            {
                InstantiatePongBall();
            }
        }
        else
        {
            rb.AddForce(new Vector2(0, underWaterCrouchForceY), ForceMode2D.Impulse);
            GetComponent<UnderwaterJumpModifier>().dashTimeLeft = maxDashTime;
        }
    }
    #endregion

    private void InstantiatePongBall()
    {
        // Spawned at the platform's first child and parented under pongBallParent, so the ball
        // does not move with the platform.
        GameObject go = Instantiate(ballPrefab, pongPlatform.transform.GetChild(0).transform.position, Quaternion.identity);
        go.transform.SetParent(pongBallParent);
        go.GetComponent<PongBallScript>().AddForceAndBegin();
    }
    #region Collision And Trigger
    /// <summary>
    /// PlayerOxygenBar calls this when oxygen reaches zero. Unlike obstacle deaths, the body is
    /// released with a small downward push and GameOverGameManager runs at once with no delay or
    /// spin.
    /// </summary>
    public void DieWithoutOxygen()
    {
        GetComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Kinematic;

        GetComponent<Rigidbody2D>().velocity = Vector2.zero;
        GetComponent<BoxCollider2D>().enabled = false;
        dead = true;
        UnityAnalyticsManager._instance.TrackAnEvent("Game Over", "No oxygen");
        UIManager._instance.SetGameplayScreen(false);
        GetComponent<BoxCollider2D>().enabled = false;
        GetComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Dynamic;

        GetComponent<Rigidbody2D>().velocity = Vector2.zero;
        // Random.Range with int bounds (0, 2) returns 0 or 1, so the sideways push direction is a
        // coin flip.
        if (UnityEngine.Random.Range(0, 2) == 0)
        {
            GetComponent<Rigidbody2D>().AddForce(new Vector2(-0.3f, -1.2f), ForceMode2D.Impulse);
        }
        else
        {
            GetComponent<Rigidbody2D>().AddForce(new Vector2(0.3f, -1.2f), ForceMode2D.Impulse);
        }

        GameManager.instance.GameOverGameManager(0.0f);
    }
    /// <summary>
    /// The checks are independent ifs, so one collider can match several branches.
    /// </summary>
    public void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.tag == "FinishTag")
        {
            GameManager.instance.LoadNextLevel();
        }
        // Breathing zones are matched by exact object name; entering one refills oxygen and blocks
        // underwater jumps.
        if (collision.name == "L_6PlaceToBreathe1")
        {
            Debug.Log("Breathheee");
            atWaterSurface = true;
            GetComponent<PlayerOxygenBar>().FillOxygen();
        }
        if (collision.name == "L_7PlaceToBreathe1")
        {
            Debug.Log("Breathheee");
            atWaterSurface = true;
            GetComponent<PlayerOxygenBar>().FillOxygen();
        }

        if (collision.tag == "Obstacle")
        {
            // Hitting an obstacle in newWorld level 8 ends the level through GameOverW2EndLevel
            // instead of the normal death.
            if (GameManager.instance.currentWorld == GameManager.World.newWorld
                    && GameManager.instance.currentLevel == 8)
            {
                GameManager.instance.GameOverW2EndLevel();
            }
            else
            {
                // The dead guard prevents a second death; oxygen depletion is stopped so
                // DieWithoutOxygen cannot also fire. The body is frozen now and flung by GameOver
                // 0.1 s later.
                if (!dead)
                {
                    GetComponent<PlayerOxygenBar>().StopDepletingOxygen();
                    pongPlatformManager.SetSpeed(0);
                    GetComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Kinematic;

                    GetComponent<Rigidbody2D>().velocity = Vector2.zero;
                    GetComponent<BoxCollider2D>().enabled = false;
                    dead = true;
                    UnityAnalyticsManager._instance.TrackAnEvent("Game Over", "Colliding Obstacle");
                    UIManager._instance.SetGameplayScreen(false);
                    Invoke("GameOver", 0.1f);
                }
            }

        }

        // The joystick's collider is disabled so it attaches the player to the platform only once.
        if (collision.tag == "PongJoystick")
        {
            transform.SetParent(pongPlatform.transform);
            stuckAtPongPlatform = true;
            SoundManager._instance.StopCharacterWalkClip();
            playerAnimator.SetBool("isRunning", false);
            collision.gameObject.GetComponent<PolygonCollider2D>().enabled = false;
            AnimationTriggerManager.instance.MoveBlockFromTopToBlock();
        }

        if (collision.tag == "GameTrigger")
        {
            // Matching is by substring, so a name containing "W2L8" also contains "L8" and
            // triggers both 8 and 280; "W2L7" and "W1L5" likewise trigger 7 and 5 as well.
            if (collision.gameObject.name.Contains("L2"))
            {
                AnimationTriggerManager.instance.TriggerAnimation(2, collision.gameObject.name);
            }
            if (collision.gameObject.name.Contains("L3"))
            {
                AnimationTriggerManager.instance.TriggerAnimation(3, collision.gameObject.name);
            }
            if (collision.gameObject.name.Contains("L4"))
            {
                AnimationTriggerManager.instance.TriggerAnimation(4, collision.gameObject.name);
            }
            if (collision.gameObject.name.Contains("L5"))
            {
                AnimationTriggerManager.instance.TriggerAnimation(5, collision.gameObject.name);
            }
            if (collision.gameObject.name.Contains("L6"))
            {
                AnimationTriggerManager.instance.TriggerAnimation(6, collision.gameObject.name);
            }
            if (collision.gameObject.name.Contains("L7"))
            {
                AnimationTriggerManager.instance.TriggerAnimation(7, collision.gameObject.name);
            }
            if (collision.gameObject.name.Contains("L8"))
            {
                AnimationTriggerManager.instance.TriggerAnimation(8, collision.gameObject.name);
            }
            if (collision.gameObject.name.Contains("L9"))
            {
                AnimationTriggerManager.instance.TriggerAnimation(9, collision.gameObject.name);
            }
            if (collision.gameObject.name.Contains("L10"))
            {
                AnimationTriggerManager.instance.TriggerAnimation(10, collision.gameObject.name);
            }
            if (collision.gameObject.name.Contains("L_6"))
            {
                AnimationTriggerManager.instance.TriggerAnimation(60, collision.gameObject.name);
            }
            if (collision.gameObject.name.Contains("L_7"))
            {
                AnimationTriggerManager.instance.TriggerAnimation(70, collision.gameObject.name);
            }
            if (collision.gameObject.name.Contains("W2L8"))
            {
                AnimationTriggerManager.instance.TriggerAnimation(280, collision.gameObject.name);
            }
            if (collision.gameObject.name.Contains("W2L7"))
            {
                AnimationTriggerManager.instance.TriggerAnimation(270, collision.gameObject.name);
            }
            if (collision.gameObject.name.Contains("W1L5"))
            {
                AnimationTriggerManager.instance.TriggerAnimation(50, collision.gameObject.name);
            }
            if (collision.gameObject.name.Contains("W1LEnd"))
            {
                AnimationTriggerManager.instance.TriggerAnimation(100, collision.gameObject.name);
            }
        }
    }

    /// <summary>
    /// Leaving a breathing zone, or the "L_7DecrementOxygen" trigger, resumes depletion and
    /// re-enables underwater jumps.
    /// </summary>
    private void OnTriggerExit2D(Collider2D collision)
    {
        if (collision.name == "L_6PlaceToBreathe1")
        {
            atWaterSurface = false;
            Debug.Log(" cant Breathheee");
            GetComponent<PlayerOxygenBar>().StartDepletingOxygen();
        }
        if (collision.name == "L_7PlaceToBreathe1")
        {
            atWaterSurface = false;
            Debug.Log(" cant Breathheee");
            GetComponent<PlayerOxygenBar>().StartDepletingOxygen();
        }
        if (collision.name == "L_7DecrementOxygen")
        {
            atWaterSurface = false;
            Debug.Log(" cant Breathheee");
            GetComponent<PlayerOxygenBar>().StartDepletingOxygen();
        }
    }

    private void OnCollisionEnter2D(Collision2D collision)
    {
        // A pong ball kills with the same freeze-then-GameOver sequence as an obstacle, and the
        // ball is destroyed.
        if (collision.gameObject.tag == "PongBall" && !dead)
        {
            pongPlatformManager.SetSpeed(0);
            GetComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Kinematic;

            GetComponent<Rigidbody2D>().velocity = Vector2.zero;
            GetComponent<BoxCollider2D>().enabled = false;
            dead = true;
            UnityAnalyticsManager._instance.TrackAnEvent("Game Over", "Colliding Obstacle");
            UIManager._instance.SetGameplayScreen(false);
            Invoke("GameOver", 0.1f);
            Destroy(collision.gameObject);
        }
    }

    /// <summary>
    /// Invoked 0.1 s after a collision death. The body is made dynamic and given a random sideways
    /// upward impulse, then spun by Update: ±2,3 with 2000°/s in normal mode, ±1,1 with 500°/s
    /// underwater. GameOverGameManager gets a 0.25 s argument.
    /// </summary>
    private void GameOver()
    {
        GetComponent<BoxCollider2D>().enabled = false;
        GetComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Dynamic;

        GetComponent<Rigidbody2D>().velocity = Vector2.zero;
        if (currentControls == CurrentControls.normal)
        {
            if (UnityEngine.Random.Range(0, 2) == 0)
            {
                GetComponent<Rigidbody2D>().AddForce(new Vector2(-2f, 3f), ForceMode2D.Impulse);
            }
            else
            {
                GetComponent<Rigidbody2D>().AddForce(new Vector2(2f, 3f), ForceMode2D.Impulse);
            }
            rotate = true;
            deathRotateSpeed = 2000;
        }
        if (currentControls == CurrentControls.underWater)
        {
            if (UnityEngine.Random.Range(0, 2) == 0)
            {
                GetComponent<Rigidbody2D>().AddForce(new Vector2(-1f, 1f), ForceMode2D.Impulse);
            }
            else
            {
                GetComponent<Rigidbody2D>().AddForce(new Vector2(1f, 1f), ForceMode2D.Impulse);
            }
            deathRotateSpeed = 500;
            rotate = true;
        }

        GameManager.instance.GameOverGameManager(0.25f);

    }
    #endregion


    /// <summary>
    /// Clears input flags, death and spin, buffered jump and pong attachment, and restores
    /// Time.timeScale to 1.
    /// </summary>
    public void ResetPlayer()
    {
        GetComponent<Rigidbody2D>().velocity = Vector2.zero;
        GetComponent<BoxCollider2D>().enabled = true;
        leftButtonPressed = false;
        rightButtonPressed = false;
        crouchButtonPressed = false;
        jumpButtonPressed = false;
        transform.rotation = Quaternion.identity;
        rotate = false;
        Time.timeScale = 1.0f;
        dead = false;
        jumpPressedButNotJumped = false;
        transform.SetParent(realParent);
        stuckAtPongPlatform = false;
        // Layer 0 is Default, undoing the layer change from the platform dismount so the platform
        // collides again.
        pongPlatform.layer = 0;

        GetComponent<PlayerOxygenBar>().FillOxygen();
        // Oxygen is refilled; depletion stays off only in classic world level 7 and is started
        // everywhere else.
        if (GameManager.instance.currentWorld
            == GameManager.World.classic && GameManager.instance.currentLevel == 7)
        {
            GetComponent<PlayerOxygenBar>().StopDepletingOxygen();
        }
        else
        {
            GetComponent<PlayerOxygenBar>().StartDepletingOxygen();
        }
    }
}
