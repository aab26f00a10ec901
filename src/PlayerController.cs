/*
 * Moves the player sideways from raw horizontal input each frame and passes the input size to the
 * Animator as isRun. It holds the player still while the Animator's isDo flag is set.
 */
using UnityEngine;

public class PlayerController : MonoBehaviour
{
    private Rigidbody2D rb;
    private Animator anim;
    public float speed;

    void Start()
    {
        rb = GetComponent<Rigidbody2D>();
        anim = GetComponent<Animator>();
    }

    void Update()
    {
        Movement();
    }

    public void Movement()
    {
        float movementH = Input.GetAxisRaw("Horizontal");   //获取水平方向输入
        anim.SetFloat("isRun", Mathf.Abs(movementH));       //是否行走

        rb.velocity = new Vector2(movementH * speed, rb.velocity.y);     //移动
        if (anim.GetBool("isDo"))                           //正在播放动画，动画时无法移动和行走
        {
            anim.SetFloat("isRun", 0f);
            rb.velocity = new Vector2(0f, rb.velocity.y);
        }

        if (movementH != 0)                                 //改变朝向
        {
            // Setting the x scale to the input sign mirrors the sprite to face the walking
            // direction.
            transform.localScale = new Vector3(movementH, 1, 1);
        }
    }

    /// <summary>
    /// Clearing isDo lets Movement apply input again.
    /// </summary>
    public void canMove()
    {
        anim.SetBool("isDo", false);
    }

}
