/*
 * Test pauses the Unity editor through Debug.Break when called.
 */
using UnityEngine;

public class testScript : MonoBehaviour {

    public void Test()
    {
        Debug.Break();
    }
}
