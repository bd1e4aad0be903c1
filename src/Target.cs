using UnityEngine;

/// <summary>
/// Level 3's rotating brick: once started it spins and homes in on the player; ResetPosition puts
/// it back where it was when it started.
/// </summary>
public class Target : MonoBehaviour
{
	public float rotateSpeed;
	public float moveSpeed;

	Transform player;
	bool rotating;
	Vector3 startPosition;
	Quaternion startRotation;

	public void StartRotating (Transform _player)
	{
		player = _player;
		startPosition = transform.localPosition;
		startRotation = transform.localRotation;
		rotating = true;
	}

	void Update ()
	{
		if (!rotating)
			return;
		transform.Rotate(0, 0, rotateSpeed * Time.deltaTime);
		transform.position = Vector3.MoveTowards(transform.position, player.position, moveSpeed * Time.deltaTime);
	}

	public void ResetPosition ()
	{
		if (!rotating)
			return;
		rotating = false;
		transform.localPosition = startPosition;
		transform.localRotation = startRotation;
	}
}
