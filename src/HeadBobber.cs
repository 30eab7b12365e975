/*
 * Moves this object's local y up and down in a sine wave while either movement axis is nonzero,
 * and snaps it back to midpoint when both are zero. Each frame, Update reads the Horizontal and
 * Vertical axes, advances a phase timer by bobbingSpeed, and scales the wave by bobbingAmount and
 * by the summed axis magnitude clamped to 1.
 */
using System;
using UnityEngine;

[Serializable]
public class HeadBobber : MonoBehaviour
{
    public float bobbingAmount;

    public float bobbingSpeed;

    private float horizontal;

    public float midpoint;

    public MovePlayer movePlayer;

    public float runSpeed;

    private float timer;

    private float totalAxes;

    private float translateChange;

    private float vertical;

    private float waveslice;

    public HeadBobber()
    {
        this.bobbingSpeed = 0.18f;
        this.bobbingAmount = 0.2f;
        this.midpoint = 2f;
        this.runSpeed = 2f;
    }

    public void Awake()
    {
        this.movePlayer = (MovePlayer)this.GetComponent("MovePlayer");
    }

    public void Update()
    {
        // Reset every frame, so with no input it stays zero and the else branch holds y at
        // midpoint.
        this.waveslice = 0f;
        this.horizontal = Input.GetAxis("Horizontal");
        this.vertical = Input.GetAxis("Vertical");
        if ((Mathf.Abs(this.horizontal) == 0f) && (Mathf.Abs(this.vertical) == 0f))
        {
            this.timer = 0f;
        }
        else
        {
            // The sine is sampled before the timer advances, so the first moving frame gives
            // sin(0) = 0 and y stays at midpoint for that frame.
            this.waveslice = Mathf.Sin(this.timer);
            this.timer += this.bobbingSpeed;
            // Wrapping after one full period keeps the timer between 0 and 2π instead of growing
            // without bound.
            if (this.timer > 6.28318548f)
            {
                this.timer -= 6.28318548f;
            }
        }

        if (this.waveslice != 0f)
        {
            this.translateChange = this.waveslice * this.bobbingAmount;
            if (Input.GetButton("Run"))
                this.totalAxes = Mathf.Abs(this.horizontal) + Mathf.Abs(this.vertical * this.runSpeed);
            else
                this.totalAxes = Mathf.Abs(this.horizontal) + Mathf.Abs(this.vertical);
            this.totalAxes = Mathf.Clamp(this.totalAxes, 0f, 1f);
            this.translateChange *= this.totalAxes;
            Vector3 localPosition = base.transform.localPosition;
            localPosition.y = this.midpoint + this.translateChange;
            base.transform.localPosition = localPosition;
        }
        else
        {
            Vector3 localPosition = base.transform.localPosition;
            localPosition.y = this.midpoint;
            base.transform.localPosition = localPosition;
        }
    }
}
