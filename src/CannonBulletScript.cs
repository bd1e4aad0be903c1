/*
 * Drives one cannon bullet through three phases. It rises to the player's height, clamped to a
 * band, then plays a spike animation, then slides right until it reaches a fixed x or touches a
 * brick, and after that it falls as a spinning dynamic body. StartMovingUpwards must be called
 * first, because it sets the player reference and the band that ResetTarget and Update depend on.
 * The phases chain through Invoke timers and the moveUpwards and moveSideWays flags, and Fall
 * cancels all pending timers.
 */
using UnityEngine;

public class CannonBulletScript : MonoBehaviour
{
	public float bulletUpMoveSpeed;
	public float bulletMoveRightSpeed;
	public float deathRotateSpeed;
	private float rightMostPosi;
	private bool moveUpwards;
	private bool moveSideWays;
	private Vector3 target;
	private float targetY;
	public float offestY;
	private float upMax;
	private float downMin;
	public Transform player;
	bool falling;
	bool rotate;
	
	public void StartMovingUpwards(float _playerY, float rightMostPos, float _upMax, float _downMin, Transform _player)
	{
		player = _player;
		targetY = _playerY;
		rightMostPosi = rightMostPos;

		moveUpwards = true;

		upMax = _upMax;
		downMin = _downMin;

		// Clamps the target height into the band, so a player at y 5 with upMax 3 gives a target
		// of 3.
		if (targetY > upMax)
		{
			targetY = upMax;
		}

		if (targetY < downMin)
		{
			targetY = downMin;
		}

		// After 0.3 s the target is read again from the player's current height, so the bullet
		// follows a player who moved early in the rise.
		Invoke("ResetTarget", 0.3f);
	}

	public void ResetTarget()
	{
		targetY = player.position.y;

		if (targetY > upMax)
		{
			targetY = upMax;
		}

		if (targetY < downMin)
		{
			targetY = downMin;
		}
	}

	public void Update()
	{
		if (rotate)
		{
			transform.Rotate( 0,0, deathRotateSpeed * Time.deltaTime );
		}

		if (moveUpwards)
		{
			// offestY is added after clamping, so the final height can sit outside the band by
			// that offset.
			target = new Vector3(transform.position.x, targetY+offestY, 0f);

			transform.position = Vector3.MoveTowards(transform.position, target, bulletUpMoveSpeed * Time.deltaTime);

			// An exact comparison is enough here, because MoveTowards returns the target itself
			// once it is within one step.
			if (transform.position == target)
			{
				Invoke("TakeOutSpikes", 0.1f);
				// Clearing the flag makes sure the spike animation is scheduled only once.
				moveUpwards = false;
			}
		}

		if (moveSideWays)
		{
			target = new Vector3(rightMostPosi, transform.position.y, 0f);

			transform.position = Vector3.MoveTowards(transform.position, target, bulletMoveRightSpeed * Time.deltaTime);

			if (transform.position == target)
			{
				Fall();
			}
		}
	}

	void TakeOutSpikes ()
	{
		// Expects the first child to carry an Animation component.
		transform.GetChild(0).GetComponent<Animation> ().Play ();
		Invoke ("StartMovingRight", 0.5f);
	}

	void OnCollisionEnter2D(Collision2D collision)
	{
	}

	void OnTriggerEnter2D (Collider2D collision)
	{
		if (collision.gameObject.name.Contains ("Brick"))
		{
			Fall ();
			moveSideWays = false;
		}
	}

	public void Fall ()
	{
		// This guard keeps later trigger hits from applying the impulse a second time.
		if (falling)
			return;

		moveSideWays = false;
		moveUpwards = false;
		// Cancels any pending ResetTarget, TakeOutSpikes or StartMovingRight call, so a falling
		// bullet does not start moving again.
		CancelInvoke ();
		GetComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Dynamic;
		falling = true;
		GetComponent<Rigidbody2D>().AddForce(new Vector2(-2f, 0.5f), ForceMode2D.Impulse);
		rotate = true;
	}

	void StartMovingRight ()
	{
		moveSideWays = true;
	}
}
