/*
 * Plays a spike animation on the first collision only. ResetSpikes clears that flag, stops the
 * animation and returns the spikes to a fixed local position.
 */
using UnityEngine;

public class LaserCollissionHandler : MonoBehaviour
{
	bool hasPushedSpikes;

	public Animation spikesFromTop;

	void OnCollisionEnter2D (Collision2D collision)
	{
		if(!hasPushedSpikes)
		{
			hasPushedSpikes = true;
			spikesFromTop.Play();
		}
	}

	public void ResetSpikes ()
	{
		hasPushedSpikes = false;
		spikesFromTop.Stop();
		spikesFromTop.transform.localPosition = new Vector3(0.39f, 2.22f, 0);
	}
}
