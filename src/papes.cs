/*
 * Spins this piece each frame about a randomly chosen axis and destroys it 4 seconds after it
 * starts, or earlier when it enters a trigger tagged "destroypaper".
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class papes : MonoBehaviour
{
    // Start is called before the first frame update
    Vector3 rotation;
    void Start()
    {
        int axis = Random.Range(0, 3);

        switch (axis) {
            // The integer Random.Range gives 0, 1 or 2; for 0 the rotation stays zero, so about
            // one piece in three does not spin.
            case 0: break;

            case 1: rotation = new Vector3(1, 0, 0); break;
            case 2: rotation = new Vector3(0, 1, 0);break;
        }

        StartCoroutine(destroy(gameObject));
    }

    // Update is called once per frame
    void Update()
    {
        transform.Rotate(rotation);
    }
    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.tag== "destroypaper") {
            Destroy(gameObject);
        }
    }
    IEnumerator destroy(GameObject game)
    {
        yield return new WaitForSeconds(4);
        Destroy(game);
    }
}
