/*
 * Fires bullets on a timer. After StartShootingCannon, FireBullet runs once after 1 s and then
 * every 1.5 s. Each call spawns a bullet at bulletFirePos, parents it to the cannon, passes it the
 * player's height, the right-hand x limit and the vertical band, and destroys it after 30 s.
 */
using UnityEngine;

public class CannonScript : MonoBehaviour
{
	public Transform player;
	public GameObject bulletToFire;
	public Transform bulletFirePos;
	public Transform rightMostPos;
	public Transform upMax;
	public Transform downMin;

	void Start ()
	{
	}

	void FireBullet()
	{
		GameObject bullet = Instantiate(bulletToFire, bulletFirePos.position, Quaternion.identity);
		bullet.transform.SetParent(transform);
		bullet.GetComponent<CannonBulletScript>().StartMovingUpwards(player.position.y, rightMostPos.position.x, upMax.transform.position.y, downMin.transform.position.y, player);

		Destroy(bullet, 30f);
	}

	public void StartShootingCannon ()
	{
		InvokeRepeating("FireBullet", 1f, 1.5f);
	}

	/// <summary>
	/// Stops only the repeating FireBullet calls; bullets already spawned keep moving.
	/// </summary>
	public void StopShootingCannon ()
	{
		CancelInvoke("FireBullet");
	}

	public void ResetLater ()
	{
	}
}
