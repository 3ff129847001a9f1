/*
 * Moves a 2D rigidbody from the raw horizontal and vertical input axes at a fixed speed of 4 and
 * sets the animator's walk-left and walk-right flags.
 */
using UnityEngine;

public class hojaJernej : MonoBehaviour
{
    //Delali bomo s komponentami
    public Rigidbody2D rb2d;
    private float moveX;
    private float moveY;
    private float speed;
    public Animator anim;

   
    void Start()
    {
        speed = 4.0f;
    }

  
    void Update()
    {
        moveX = Input.GetAxisRaw("Horizontal");
        moveY = Input.GetAxisRaw("Vertical");

        // Only exact values of 0, 1 and -1 change the flags, so an in-between axis value leaves
        // them as they were.
        if(moveX == 0.0f)
        {
            anim.SetBool("isWalkRight", false);
            anim.SetBool("isWalkLeft", false);
        }

        if (moveX == 1.0f)
        {
            anim.SetBool("isWalkRight", true);
            anim.SetBool("isWalkLeft", false);
        }
        else if (moveX == -1.0f)
        {
            anim.SetBool("isWalkLeft", true);
            anim.SetBool("isWalkRight", false);
        }

        // Example: holding right and up gives (1, 1) times 4, so diagonal speed is about 5.66
        // rather than 4.
        rb2d.velocity = new Vector2(moveX, moveY) * speed;
    }
}
