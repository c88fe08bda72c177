/*
 * Pushes the paracites object's Rigidbody2D with random force components from -500 to 499 at its
 * own position, fades this sprite, and destroys this object about 2 s after its first frame.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class particles : MonoBehaviour
{
    public GameObject paracites;
    Rigidbody2D rig;

    float alpha=1;
    // Start is called before the first frame update
    void Start()
    {
        rig = paracites.GetComponent<Rigidbody2D>();
        int xval=        Random.Range(-500, 500);
        int yval = Random.Range(-500, 500);
       rig.AddForceAtPosition(new Vector2(xval,yval), paracites.transform.position);
    }
     IEnumerator destroystart()
    {
        gameObject.GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, alpha);
        yield return new WaitForSeconds(2);
        Destroy(gameObject);
    }
    // Update is called once per frame
    void Update()
    {
        alpha = alpha - 0.01f;
        // A new coroutine starts every frame; each one applies the alpha current at that frame,
        // which drops by 0.01 per frame, and the first one destroys the object after 2 s.
        StartCoroutine(destroystart());
    }
}
