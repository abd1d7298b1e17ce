/*
 * Handles the player entering a trigger. For level 5 it plays the animator state named after the
 * collider's object and then destroys that object; other levels do nothing.
 */
using UnityEngine;
using UnityEngine.UI;

public class BossController : MonoBehaviour {

    public Animator anim;
    public GameObject text;
    public float timer;
    bool hasPlayerMetBoss;
    public void onPlayerTriggeredEntered(int level,Collider2D collision)
    {
        switch (level)
        {
            case 5:onPlayerTriggeredEnteredLevel5(collision);
                break;
            case 6:
                break;
        }
        
    }
    public void onPlayerTriggeredEnteredLevel5(Collider2D collision)
    {
        anim.Play(collision.name);
        Destroy(collision.gameObject);
    }
}
