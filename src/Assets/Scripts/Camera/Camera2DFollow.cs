/*
 * Keeps the camera trailing a target, with a look-ahead offset in the direction the target last
 * moved on x. Start records the target's position and the camera's z offset. Each Update compares
 * the target's x with the last recorded x, then sets or decays the look-ahead and smooth-damps
 * toward the resulting point. Unless moveCameraOnX has been called, x is pinned to 0, so only y
 * follows.
 */
using UnityEngine;

    public class Camera2DFollow : MonoBehaviour
    {
    public Vector2 startPos;
        public Transform target;
    private float m_OffsetZ;
    private Vector3 m_LastTargetPosition;
    private Vector3 m_CurrentVelocity;
    private Vector3 m_LookAheadPos;
    private Vector3 aheadTargetPos;
    private Vector3 newPos;
    public float damping = 1f;
    public float lookAheadFactor = 3f;
    public float lookAheadReturnSpeed = 0.5f;
    public float lookAheadMoveThreshold = 0.1f;
    bool moveCamOnX;

        // Use this for initialization
        void Start()
        {
            // Start needs target assigned. setTarget does not refresh this value, so the first
            // frame after a switch measures the jump between the two targets.
            m_LastTargetPosition = target.position;
            m_OffsetZ = (transform.position - target.position).z;
        }
    public void setTarget(Transform target1)
    {
        target = target1;
    }
    public void moveCameraOnX()
    {
        moveCamOnX = true;
    }
    public void dontMoveCameraOnX()
    {
        moveCamOnX = false;
        print("Dont move");
    }
    // Update is called once per frame
    void Update()
        {
            // only update lookahead pos if the target moved far enough on x
            float xMoveDelta = (target.position - m_LastTargetPosition).x;
           
            // Example: with threshold 0.1 and factor 3, a move of +0.2 sets the look-ahead to
            // (3,0,0). A move of 0.05 instead shrinks it toward zero at lookAheadReturnSpeed units
            // per second.
            bool updateLookAheadTarget = Mathf.Abs(xMoveDelta) > lookAheadMoveThreshold;
            if (updateLookAheadTarget)
            {
                m_LookAheadPos = lookAheadFactor * Vector3.right * Mathf.Sign(xMoveDelta);
            }
            else
            {
                m_LookAheadPos = Vector3.MoveTowards(m_LookAheadPos, Vector3.zero, Time.deltaTime * lookAheadReturnSpeed);
            }
            // Adding m_OffsetZ keeps the camera at its starting depth relative to the target
            // rather than on the target's plane.
            aheadTargetPos = target.position + m_LookAheadPos + Vector3.forward * m_OffsetZ;
            // m_CurrentVelocity must persist between frames for SmoothDamp; damping is roughly the
            // time taken to catch up.
            newPos = Vector3.SmoothDamp(transform.position, aheadTargetPos, ref m_CurrentVelocity, damping);

        if (moveCamOnX)
        {
            newPos = newPos;
        }
        else
        {
            newPos.x = 0;
        }
        transform.position = newPos;

        m_LastTargetPosition = target.position;
        }
    }
