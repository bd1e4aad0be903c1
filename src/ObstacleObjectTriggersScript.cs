/*
 * Relays an animation event for the ball reaching the left end to AnimationTriggerManager.
 */
using UnityEngine;

public class ObstacleObjectTriggersScript : MonoBehaviour
{
    public void TriggerAnEventWhenBallReachedLeftEnd()
    {
        AnimationTriggerManager.instance.TurnOnTriggerWhenBallReachedLeftEnd();
    }
}
