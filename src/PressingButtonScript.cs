using UnityEngine;

/// <summary>
/// The button on world 2 level 8's brick. The player landing on it presses it in by pressedOffset
/// and releases the ball with the spike; ResetButton lets it out again.
/// </summary>
public class PressingButtonScript : MonoBehaviour
{
	public Vector3 pressedOffset;

	bool pressed;
	Vector3 startPosition;

	void OnCollisionEnter2D (Collision2D collision)
	{
		if (pressed || collision.gameObject.name != "Character")
			return;
		pressed = true;
		startPosition = transform.localPosition;
		transform.localPosition = startPosition + pressedOffset;
		AnimationTriggerManager.instance.W2L8PlaySpikeLeftToRightAnim();
	}

	public void ResetButton ()
	{
		if (!pressed)
			return;
		pressed = false;
		transform.localPosition = startPosition;
	}
}
