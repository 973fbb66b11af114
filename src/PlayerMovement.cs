using UnityEngine;
using UnityEngine.InputSystem;

/// <summary>
/// Moves a CharacterController relative to the camera's yaw, with smoothed turning, jumping,
/// sprinting and manual gravity.
/// </summary>
public class PlayerMovement : MonoBehaviour
{
    // Configurable
    [SerializeField]
    private float speed = 2.0f;
    [SerializeField]
    private float jumpVelocity = 5.0f;
    [SerializeField]
    private float sprintFactor = 2.0f;
    [SerializeField]
    private float turnTime = 0.05f; // The smaller the value, the faster the player will rotate
    [SerializeField]
    private float gravity = -9.81f;

    [SerializeField]
    private Transform cam;

    // Cache
    private CharacterController characterController;
    private Animator animator;

    // State
    private Vector3 movement = Vector3.zero;
    private float verticalMovement = 0.0f;
    private bool jump = false;
    private bool sprint = false;
    private float turnVelocity; // Used for turn smoothing (SmoothDampAngle() takes a ref float as a param)

    // Event callback invoked via Unity input system
    private void OnMove(InputValue value)
    {
        // Set movement to the input received, mapping the input's Y axis onto Z, and normalize it
        var v = value.Get<Vector2>();
        movement = new Vector3(v.x, 0.0f, v.y).normalized;

        if (movement.magnitude != 0.0f)
        {
            animator.SetBool("Move", true);
        }
        else
        {
            animator.SetBool("Move", false);
        }
    }

    // Event callback invoked via Unity input system
    private void OnJump()
    {
        // Jump is a toggle flipped on each callback, so it stays true until the action fires again
        // and keeps relaunching while grounded.
        jump = !jump;
        animator.SetBool("Jump", jump);
    }

    // Event callback invoked via Unity input system
    private void OnSprint()
    {
        sprint = !sprint;
        animator.SetBool("Sprint", sprint);
    }

    void Start()
    {
        characterController = GetComponent<CharacterController>();
        animator = GetComponent<Animator>();

        Cursor.lockState = CursorLockMode.Locked;
        Cursor.visible = false;
    }

    void Update()
    {
        // Vertical speed is integrated here because CharacterController.Move applies no gravity
        // itself.
        if (characterController.isGrounded)
        {
            if (jump)
            {
                verticalMovement = jumpVelocity;
            }
            else if (verticalMovement < 0)
            {
                // Clearing only negative speed keeps a fresh jump velocity from being wiped on the
                // frame it is set.
                verticalMovement = 0;
            }
        }
        else
        {
            verticalMovement += gravity * Time.deltaTime;
        }

        var move = Vector3.zero;

        // The 0.1 dead zone keeps the last facing when input is released instead of snapping back
        // toward the camera.
        if (movement.magnitude >= 0.1f)
        {
            // Input angle plus camera yaw: stick straight right (x 1, z 0) with the camera at 90
            // degrees gives 180.
            var targetAngle = Mathf.Atan2(movement.x, movement.z) * Mathf.Rad2Deg + cam.eulerAngles.y;

            transform.rotation = Quaternion.Euler(0.0f, Mathf.SmoothDampAngle(transform.eulerAngles.y, targetAngle, ref turnVelocity, turnTime), 0.0f);

            move = (Quaternion.Euler(0.0f, targetAngle, 0.0f) * Vector3.forward).normalized;
        }

        // Sprint multiplies speed only while input is not backward (z >= 0), and time scaling
        // covers both horizontal and vertical speed.
        characterController.Move((move * speed * ((sprint && movement.z >= 0) ? sprintFactor : 1) + (Vector3.up * verticalMovement)) * Time.deltaTime);
    }
}
