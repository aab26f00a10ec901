/*
 * Moves this object each frame to the player's x position, keeping its own y and z, then clamps x
 * between the two edge fields.
 */
using UnityEngine;

public class CameraFollow : MonoBehaviour
{
    public GameObject player;

    public float leftEdge;
    public float rightEdge;

    void Start()
    {
        
    }

    void Update()
    {
        CameraFollowing();

    }
    public void CameraFollowing()
    {
        float x = player.transform.position.x;
        transform.position = new Vector3(x, transform.position.y, transform.position.z);

        //界限
        if (x < leftEdge)
        {
            // Example: with leftEdge -10 and the player at x -12, the camera first moves to -12,
            // then is set back to -10.
            transform.position = new Vector3(leftEdge, transform.position.y, transform.position.z);
        }
        if (x > rightEdge)
        {
            transform.position = new Vector3(rightEdge, transform.position.y, transform.position.z);
        }
    }
}
