/*
 * When a collider whose name contains "Brick" enters this trigger, tells the parent's
 * CannonBulletScript to fall.
 */
using UnityEngine;

public class TellDadToFall : MonoBehaviour
{
    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.name.Contains("Brick"))
        {
            transform.parent.GetComponent<CannonBulletScript>().Fall();
        }
    }
}
