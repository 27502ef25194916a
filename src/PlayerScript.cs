/*
 * Drives the player each frame from the input axes, setting the Rigidbody2D velocity at speed 5
 * and firing Left, Right or Idle animator triggers.
 */
using UnityEngine;

public class PlayerScript : MonoBehaviour
{
    Rigidbody2D rigid;
    float speed = 5;

    public Animator playerAnimator;

    void Awake()
    {
        rigid = gameObject.GetComponent<Rigidbody2D>();
    }

    void Update()
    { 
        float hor = Input.GetAxis("Horizontal");
        float ver = Input.GetAxis("Vertical");
        rigid.velocity = new Vector2(hor * speed, ver * speed);

        if (hor < 0)
        {
            playerAnimator.SetTrigger("Left");
        }
        else if(hor > 0)
        {
            playerAnimator.SetTrigger("Right");
        }
        else if(ver == 0)
        {
            playerAnimator.SetTrigger("Idle");
        }
    }
}
