using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Both lifecycle methods are empty, so this component has no effect.
/// </summary>
public class CameraController : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
    }

}
