using UnityEngine;

/// <summary>
/// Plays the music and the sound effects. Effects play only while PlayerPrefs "IsSoundOn" is "Yes",
/// music only while "IsMusicOn" is "Yes": the switches that UIManager's settings toggle.
/// </summary>
public class SoundManager : MonoBehaviour
{
	public static SoundManager _instance;

	public AudioSource musicSource;
	public AudioSource effectsSource;
	public AudioSource walkSource;

	public AudioClip jumpSound;
	public AudioClip dieDound;
	public AudioClip startUIClickClip;
	public AudioClip normalUIClickClip;

	void Awake ()
	{
		_instance = this;
	}

	public void StartPlayingMainMusic ()
	{
		if (PlayerPrefs.GetString ("IsMusicOn") == "Yes")
		{
			musicSource.Play();
		}
	}

	public void StopPlayingMainMusic ()
	{
		musicSource.Stop();
	}

	public void PlayCharacterActionClip (AudioClip clip)
	{
		if (PlayerPrefs.GetString ("IsSoundOn") == "Yes")
		{
			effectsSource.PlayOneShot(clip);
		}
	}

	/// <summary>
	/// PlayerManager calls this every frame while walking, so a walk loop that plays is left alone.
	/// </summary>
	public void PlayCharacterWalkClip ()
	{
		if (PlayerPrefs.GetString ("IsSoundOn") == "Yes" && !walkSource.isPlaying)
		{
			walkSource.loop = true;
			walkSource.Play();
		}
	}

	public void StopCharacterWalkClip ()
	{
		walkSource.Stop();
	}

	public void PlayStartUIClickClip ()
	{
		PlayCharacterActionClip(startUIClickClip);
	}

	public void PlayNormalUIClickClip ()
	{
		PlayCharacterActionClip(normalUIClickClip);
	}
}
