/*
 * Moves the character each frame from the input axes, the static side and front factors and the
 * run and jump flags, then applies gravity and sets the walk animation. Horizontal motion is
 * recomputed only while grounded, so airborne frames keep the last direction and only gain
 * downward speed.
 */
using UnityEngine;

[RequireComponent(typeof(CharacterController))]
public class MovePlayer : MonoBehaviour {

    private CharacterController controller;
    public Animator animMovimentation;

    public float speed = 6f;
    public float runSpeed = 2f;
    public float jumpSpeed = 8f;
    public float gravity = 20f;

    /// <summary>
    /// Static, so every instance shares these values, and other code can drive movement without a
    /// reference.
    /// </summary>
    public static Vector3 moveDirection = Vector3.zero;
    public static float moveFrontFactor = 0f;
    public static float moveSideFactor = 0f;

    public static bool run = false;
    public static bool jump = false;

    // Use this for initialization
    void Start () {
        controller = GetComponent<CharacterController>();
    }
	
	// Update is called once per frame
	void Update () {
		if(controller.isGrounded)
        {
            moveDirection = new Vector3(Input.GetAxis("Horizontal") + moveSideFactor, 0, Input.GetAxis("Vertical") + moveFrontFactor);
            moveDirection = transform.TransformDirection(moveDirection);
            moveDirection *= speed;

            if (Input.GetButton("Run") || run)
            {
                // The run value multiplies speed, e.g. 6 × 2 = 12 units per second.
                moveDirection *= runSpeed;
            }
            if (Input.GetButton("Jump") || jump)
            {
                moveDirection.y = jumpSpeed;
            }

        }

        // Vertical speed counts too, so any frame with leftover vertical speed keeps the walk
        // animation on.
        if(moveDirection != Vector3.zero)
        {
            animMovimentation.SetBool("IsWalk", true);
        }
        else
        {
            animMovimentation.SetBool("IsWalk", false);
        }

        // This runs after the grounded branch, so even a grounded frame moves slightly downward.
        moveDirection.y -= gravity * Time.deltaTime;
        controller.Move(moveDirection * Time.deltaTime);
    }
}
