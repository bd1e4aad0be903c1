using UnityEngine;

/// <summary>
/// Level 9's extra long spike: the first trigger plays its animation; ResetState stops it and lets
/// the next trigger play it again. AnimationTriggerManager puts the spike back in place.
/// </summary>
public class AnimateExtraLongSpike : MonoBehaviour
{
	bool triggered;

	public void Triggered ()
	{
		if (triggered)
			return;
		triggered = true;
		GetComponent<Animation>().Play();
	}

	public void ResetState ()
	{
		triggered = false;
		GetComponent<Animation>().Stop();
	}
}
