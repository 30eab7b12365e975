/*
 * Counts down to startTime on the Time.time clock and shows the rest as minutes and seconds on
 * this object's GUIText. The timeUp flag makes TimeIsUp run only once. Time.time counts from
 * application start, so the countdown ends five seconds after startup.
 */
using System;
using UnityEngine;

[Serializable]
public class Relogio : MonoBehaviour
{
    [NonSerialized]
    public static float startTime;

    public float timeRemaining;

    private bool timeUp;

    public Relogio()
    {
    }

    public void Countdown()
    {
        this.timeRemaining = startTime - Time.time;
        if (this.timeRemaining < 0f)
        {
            this.timeRemaining = 0f;
            if (!this.timeUp)
            {
                this.timeUp = true;
                this.TimeIsUp();
                Debug.Log("time remaning = " + this.timeRemaining);
            }
        }
        this.ShowTime();
    }

    public void ShowTime()
    {
        int minutes = (int)(this.timeRemaining / 60f);
        // For example, 125.7 seconds gives 2 minutes and 5 seconds, shown as 2:05.
        int seconds = (int)(this.timeRemaining % 60f);
        base.guiText.text = minutes + ":" + seconds.ToString("D2");
    }

    public void Start()
    {
        startTime = 5f;
        base.guiText.material.color = Color.black;
    }

    public void TimeIsUp()
    {
        Debug.Log("Time Is Up!!!");
    }

    public void Update()
    {
        this.Countdown();
    }
}
