/*
 * Moves this object at a fifth of the player's horizontal speed while the player is inside the
 * camera's edge range. It fades to half opacity while the player overlaps it.
 */
using UnityEngine;

public class RuinFollow : MonoBehaviour
{
    public GameObject player;
    public GameObject cameraPos;

    private Rigidbody2D rb;
    private SpriteRenderer sr;

    private float leftEdge;
    private float rightEdge;
    void Start()
    {
        rb = GetComponent<Rigidbody2D>();
        sr = GetComponent<SpriteRenderer>();
        // The edges are copied once here, so later changes on CameraFollow are not seen.
        leftEdge = cameraPos.GetComponent<CameraFollow>().leftEdge;
        rightEdge = cameraPos.GetComponent<CameraFollow>().rightEdge;
    }

    void Update()
    {
        
    }
    public void FixedUpdate()
    {
        RuinFollowing();
    }

    public void RuinFollowing()
    {
        float x = player.transform.position.x;
        // At or beyond an edge the camera stops, so this stops too; otherwise a player speed of 5
        // moves it at 1.
        if (x <= leftEdge || x >= rightEdge)
        {
            rb.velocity = new Vector2(0, rb.velocity.y);
        }
        else{
            rb.velocity = new Vector2(player.GetComponent<Rigidbody2D>().velocity.x * 0.2f, rb.velocity.y);
        }
    }

    public void OnTriggerStay2D(Collider2D collision)
    {
        if (collision.CompareTag("Player"))
        {
            sr.color = new Color(sr.color.r, sr.color.g, sr.color.b, 0.5f);
        }
    }

    public void OnTriggerExit2D(Collider2D collision)
    {
        if (collision.CompareTag("Player"))
        {
            sr.color = new Color(sr.color.r, sr.color.g, sr.color.b, 1);
        }
    }
}
