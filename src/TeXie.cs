/*
 * Freezes game time with timeScale 0 and restores it with 1.
 */
using UnityEngine;

public class TeXie : MonoBehaviour
{
    void TimeJingZhi()
    {
        Time.timeScale = 0;
    }

    void TimeHuiFu()
    {
        Time.timeScale = 1;
    }
}
