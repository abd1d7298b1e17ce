/*
 * Forces this object's camera to a fixed orthographic size and aspect ratio once, at Start.
 */
using UnityEngine;

public class FixateScreen : MonoBehaviour
{
    public float orthographicSize = 5f;
    public float aspect = 1.33333f;

    // Use this for initialization
    void Start()
    {
        GetComponent<Camera>().orthographicSize = orthographicSize;
        GetComponent<Camera>().aspect = aspect;
    }
}
