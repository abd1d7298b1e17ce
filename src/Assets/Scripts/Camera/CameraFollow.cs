/*
 * Smooth-damps the camera so the target sits at the centre of the main camera's viewport, keeping
 * x at 0 until movePlayerOnx is called.
 */
using UnityEngine;

public class CameraFollow : MonoBehaviour
{
    public Transform target;
    public bool moveOnX;
    public float dampTime = 0.15f;
    Vector3 velocity = Vector3.zero;
    public void movePlayerOnx()
    {
        moveOnX = true;
    }
    void Update()
    {
        if (target)
        {
            Vector3 point = Camera.main.WorldToViewportPoint(target.position);
            // delta is the world offset from the viewport centre to the target, measured at the
            // target's depth.
            Vector3 delta = target.position - Camera.main.ViewportToWorldPoint(new Vector3(0.5f, 0.5f, point.z));
            Vector3 destination = transform.position + delta;

            if (moveOnX)
            {
                destination= destination;
            }
            else
            {
                destination.x = 0;
            }

            transform.position = Vector3.SmoothDamp(transform.position, destination, ref velocity, dampTime);
        }
    }
}
