using UnityEngine;

/// <summary>
/// A ball fired from the paddle with the player's ballForceX and ballForceY. A brick it hits is
/// hidden, loses its collider and is recorded so that AnimationTriggerManager.ResetAll can restore
/// it. Its "PongBall" tag kills the player.
/// </summary>
public class PongBallScript : MonoBehaviour
{
	public void AddForceAndBegin ()
	{
		PlayerManager player = GameManager.instance.player.GetComponent<PlayerManager>();
		Rigidbody2D rb = GetComponent<Rigidbody2D>();
		rb.bodyType = RigidbodyType2D.Dynamic;
		rb.AddForce(new Vector2(player.ballForceX, player.ballForceY), ForceMode2D.Impulse);
	}

	void OnCollisionEnter2D (Collision2D collision)
	{
		if (collision.gameObject.name.Contains("Brick"))
		{
			collision.gameObject.GetComponent<SpriteRenderer>().enabled = false;
			collision.gameObject.GetComponent<BoxCollider2D>().enabled = false;
			AnimationTriggerManager.instance.AddBrickToList(collision.gameObject);
		}
	}
}
