/*
 * Moves the object along its local y axis at speed units per second and destroys it after 15
 * seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class moveObjectInDir : MonoBehaviour {

    public float speed=50;
	void Start () {
        StartCoroutine("destroyThisObject");
	}
	void Update () {
        transform.Translate(0, speed * Time.deltaTime, 0);
	}
    IEnumerator destroyThisObject()
    {
        yield return new WaitForSeconds(15);
        Destroy(gameObject);
    }
}
