/*
 * Tracks remaining lives and shows them as active icons under one of two bars. It uses 10 lives
 * with the 10-icon bar, or 20 lives with the 20-icon bar when the RemoveAds pref is "Yes". Start
 * and UpdateLivesAfterIAP choose the bar and refill it, and Decrement1Life hides the icon for each
 * life lost.
 */
using UnityEngine;

public class LivesManager : MonoBehaviour
{
	public static LivesManager instance;
	public int currentLives;
	public GameObject liveBarParent10;
	public GameObject livesBarParent20;
	public GameObject livesBarParent;

	public int maxLives = 20;

	void Awake()
	{
		instance = this;
	}

	void Start()
	{
		if(PlayerPrefs.GetString("RemoveAds") != "Yes")
		{
			maxLives =10;
			livesBarParent = liveBarParent10;
			livesBarParent20.SetActive(false);
			liveBarParent10.SetActive(true);
		}
		else
		{
			maxLives = 20;
			livesBarParent = livesBarParent20;
			livesBarParent20.SetActive(true);
			liveBarParent10.SetActive(false);
		}

		SetLivesToMax();
	}

	/// <summary>
	/// Does the same bar selection as Start, so the cap and bar can switch to 20 right after a
	/// purchase.
	/// </summary>
	public void UpdateLivesAfterIAP()
	{
		if(PlayerPrefs.GetString("RemoveAds") != "Yes")
		{
			maxLives =10;
			livesBarParent = liveBarParent10;
			livesBarParent20.SetActive(false);
			liveBarParent10.SetActive(true);
		}
		else
		{
			maxLives = 20;
			livesBarParent = livesBarParent20;
			livesBarParent20.SetActive(true);
			liveBarParent10.SetActive(false);
		}
		SetLivesToMax();
	}

	public void SetLivesToMax()
	{
		currentLives = maxLives;
		// Reactivates every icon under the chosen bar, however many children it has.
		for(int i = 0; i < livesBarParent.transform.childCount; i++)
		{
			livesBarParent.transform.GetChild(i).gameObject.SetActive(true);
		}
	}

	public void Decrement1Life()
	{
		currentLives--;
		if(currentLives < 0)
			return;
		// The icon index equals the new count, so dropping from 10 to 9 hides child 9, the last
		// icon; below zero, no icon changes.
		livesBarParent.transform.GetChild(currentLives).gameObject.SetActive(false);
	}

	public bool CheckIfLivesLeft()
	{
		// Zero or a negative count both mean no lives are left.
		if(currentLives <= 0)
		{
			return false;
		}

		return true;
	}
}
