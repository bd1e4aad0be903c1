using UnityEngine;

/// <summary>
/// The paddle platform of world 1 level 5: it moves sideways at the speed the player's left and
/// right buttons give it while the player rides it.
/// </summary>
public class PongManager : MonoBehaviour
{
	float speed;

	public void SetSpeed (float _speed)
	{
		speed = _speed;
	}

	void Update ()
	{
		transform.position = transform.position + new Vector3(speed * Time.deltaTime, 0, 0);
	}
}
