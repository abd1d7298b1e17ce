/*
 * Casts a ray along the object's up axis each frame and draws a line to the first hit not tagged
 * "block". It moves a particle object to that point and stretches an edge collider from its origin
 * to there.
 */
using UnityEngine;

public class Laser : MonoBehaviour {

    LineRenderer line;
    public float range;
    EdgeCollider2D col;
    Vector2[] colPoints = new Vector2[2];

    public GameObject ps;

    bool hasHitPlayer;
    public LayerMask maskLayer;
	void Start () {
        col = gameObject.GetComponent<EdgeCollider2D>();
        line = gameObject.GetComponent<LineRenderer>();
        ps.SetActive(false);
        colPoints[0] = Vector2.zero;
        // A zero range is treated as unset and replaced with 900.
        if (range == 0)
        {
            range = 900;
        }
	}
	void Update () {
        RaycastHit2D hit=Physics2D.Raycast(transform.position, transform.up, range, maskLayer);
        line.SetPosition(0, transform.position);
        // With no hit, or a "block" hit, the line end and the collider's second point keep their
        // previous values.
        if (hit.collider != null)
        {
            if (hit.collider.tag != "block")
            {
                line.SetPosition(1, hit.point);
                ps.SetActive(true);
                ps.transform.position = hit.point;
                colPoints[1] = ps.transform.localPosition;
            }
        }
        col.points= colPoints;
    }
}
