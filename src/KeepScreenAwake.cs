/*
 * Keeps the device screen from sleeping by resetting its sleep timeout every frame.
 */
using System;
using UnityEngine;

[Serializable]
public class KeepScreenAwake : MonoBehaviour
{
    public KeepScreenAwake()
    {
    }

    public void Start()
    {
    }

    public void Update()
    {
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
    }
}
