/*
 * Button handlers that forward to GameManager, UIManager and analytics. Trigger callbacks turn
 * boxCollider2D off while something overlaps this object's trigger and turn it back on when that
 * thing leaves.
 */
using UnityEngine;

public class EndButtonsManager : MonoBehaviour
{
	public BoxCollider2D boxCollider2D;

	public void SelfDestruct ()
	{
		GameManager.instance.SelfDestruct();
	}

	public void MainMenu()
	{
		UIManager._instance.ReloadGame();
	}

	public void Rate ()
	{
		UnityAnalyticsManager._instance.TrackAnEvent("Rate Button Clicked", "From Game");
		Application.OpenURL ("https://play.google.com/store/apps/details?id=com.example.retrogame");
	}

	public void OnTriggerEnter2D (Collider2D collision)
	{
		boxCollider2D.enabled = false;
	}

	/// <summary>
	/// If two colliders overlap, the first one to leave turns the box back on.
	/// </summary>
	void OnTriggerExit2D (Collider2D collision)
	{
		boxCollider2D.enabled = true;
	}
}
