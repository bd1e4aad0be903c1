/*
 * Moves water upward toward a player once StartFollowingPlayer supplies the player's transform.
 * ResetWater stops the following and snaps the water back to a fixed local height.
 */
using UnityEngine;


//A poor man animation :)
public class WaterVerticalFollow : MonoBehaviour {

    Vector3 target;

    public Transform player; //gets the player refrence set
    public bool shouldFollow;
    public float offestY;
    public float speed;
    public void StartFollowingPlayer(Transform _player)
    {
        shouldFollow = true;
        player = _player;
    }
    private void Update()
    {
        if (!shouldFollow)
            return;

        // The water stops once it is more than 0.2 above the player, so a player at y=1 leaves
        // water at y=1.3 where it is.
        if (transform.position.y > player.transform.position.y + 0.2f)
            return;
        target = new Vector3(transform.position.x, player.position.y + offestY, 0);
        transform.position = Vector3.MoveTowards(transform.position, target, speed * Time.deltaTime);   
    }
    public void ResetWater()
    {
        shouldFollow = false;
        this.transform.localPosition = new Vector3(0, .048f, 0);
    }


}
