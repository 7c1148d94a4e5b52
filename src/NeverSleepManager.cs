/*
 * At Start, stops the screen from sleeping and requests 25 frames per second.
 */
using UnityEngine;

public class NeverSleepManager : MonoBehaviour
{
    private void Start()
    {
        Screen.sleepTimeout = SleepTimeout.NeverSleep;

        Application.targetFrameRate = 25;
    }
}
