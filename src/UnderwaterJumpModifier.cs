/*
 * Caps the downward speed of this Rigidbody2D at 0.7 units per second on each physics step, except
 * while the public dash timer is still counting down.
 */
using UnityEngine;

public class UnderwaterJumpModifier : MonoBehaviour
{
    private Rigidbody2D rb;
    public PlayerManager playerManager;

    private bool jumping;
    public float downVelocity;

    public float jumpForce;
    public float jumpTime;
    private float jumpTimeLeft;
    public float dashTimeLeft = 0;
    private bool dashing = false;
    private void Awake()
    {
        rb = GetComponent<Rigidbody2D>();
        playerManager = GetComponent<PlayerManager>();
    }

    private void FixedUpdate()
    {

        // While dashTimeLeft is above zero it drops by the physics step and the cap is skipped, so
        // 0.3 allows about 0.3 s of uncapped falling.
        if (dashTimeLeft > 0)
        {
            dashTimeLeft -= Time.deltaTime;
        }
        else
        {   

            Debug.Log(rb.velocity.y);
            if (rb.velocity.y < -0.7f)
            {
                // Only y is clamped and x is kept, so a velocity of (2, -3) becomes (2, -0.7).
                rb.velocity = new Vector2(rb.velocity.x, -0.7f);
            }
        }
    }

    private void NotJumping()
    {
        jumping = false;
    }


}
