/*
 * Moves the player through a CharacterController from axis input, with sprint, jump and gravity,
 * and takes HP away on hard landings.
 */
using UnityEngine;

public class character : MonoBehaviour
{
    public bool isDead;

    public int playerHP = 100;

    public bool jumpAllow = true;

    public GameObject player;

    public float fallDamage = 0.1F;

    public CharacterController uCharControler;

    private Vector3 moveDirection;

    private float speed = 6F;

    public float speedStep = 6F;

    public float speedShift = 9F;

    public float gravity = 20F;

    public float jumpSpeed = 8F;

    public Vector3 velocity;
    public float yVelocity;
    public float damage;

    private void changeHP(int hp)
    {
        playerHP += hp;
    }

    private void Update()
    {
        velocity = uCharControler.velocity;
        yVelocity = velocity.y;

        // Only falls faster than 10 units per second hurt; for example yVelocity -15 gives damage
        // -1.5, which the int cast on landing turns into a 1 HP loss.
        if (yVelocity < -10f)
        {
            damage = yVelocity * fallDamage;

            if (uCharControler.isGrounded)
            {
                changeHP((int)damage);
                damage = 0f;
            }
        }

        // Clamps HP at 0 after a heavy landing and sets isDead.
        if (playerHP < 1)
        {
            playerHP = 0;
            isDead = true;
        }

        if (uCharControler.isGrounded)
        {
            // We are grounded, so recalculate
            // move direction directly from axes
            moveDirection = new Vector3(Input.GetAxis("Horizontal"), 0f, Input.GetAxis("Vertical"));
            moveDirection = transform.TransformDirection(moveDirection);
            moveDirection *= speed;
            // The speed chosen here scales movement from the next grounded frame, since
            // moveDirection was already multiplied above.
            if (Input.GetKey(KeyCode.LeftShift))
            {
                speed = speedShift;
            }
            else
            {
                speed = speedStep;
            }
            if (jumpAllow && Input.GetKeyDown(KeyCode.Space))
            {
                moveDirection.y = jumpSpeed;
            }
        }

        // Gravity applies every frame, while on the ground y is rebuilt from 0 or jumpSpeed; a
        // jump of 8 against gravity 20 rises for 0.4 seconds.
        moveDirection.y = moveDirection.y - (gravity * Time.deltaTime);
        uCharControler.Move(moveDirection * Time.deltaTime);
    }
}
