/*
 * Makes this object's sprite visible once an object named "Character" collides with it.
 */
using UnityEngine;

public class ShowSpriteOnPlayer : MonoBehaviour
{
    private void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.gameObject.name == "Character")
        {
            GetComponent<SpriteRenderer>().enabled = true;
        }
    }
}
