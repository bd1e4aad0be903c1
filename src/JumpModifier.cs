/*
 * Adjusts how jumps feel on every physics step. A falling body gets extra gravity, and a rising
 * body gets extra gravity whenever the jump button is not held, which shortens hops.
 */
using UnityEngine;

public class JumpModifier : MonoBehaviour
{
	Rigidbody2D rb;
	public float fallMultiplier;
	public float jumpModifier;
	public PlayerManager playerManager;

	void Awake()
	{
		rb = GetComponent<Rigidbody2D>();
		playerManager = GetComponent<PlayerManager>();
	}

	void FixedUpdate()
	{
		if(rb.velocity.y < 0)
		{
			// Adds gravity times (multiplier minus 1), so a fallMultiplier of 2.5 gives 2.5 times
			// normal gravity in total.
			rb.velocity += Vector2.up * Physics2D.gravity.y * (fallMultiplier - 1 ) * Time.deltaTime;
		}
		else if(rb.velocity.y > 0 && !playerManager.jumpButtonPressed)
		{
			rb.velocity += Vector2.up * Physics2D.gravity.y * (jumpModifier - 1 ) * Time.deltaTime;
		}
	}
}
