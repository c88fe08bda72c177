using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class wind : MonoBehaviour
{
    // Start is called before the first frame update
    float alpha=1;
    void Start()
    {
        StartCoroutine(destroy());
    }
    
    // Update is called once per frame
    void Update()
    {
        // Alpha reaches 0 after 20 frames, and the sprite drifts 0.1 right per frame until it is
        // destroyed at 0.5 s.
        alpha = alpha - 0.05f;
        gameObject.GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, alpha);
        transform.position = new Vector2(transform.position.x + 0.1f, transform.position.y);

    }
    IEnumerator destroy()
    {
        yield return new WaitForSeconds(0.5f);
        Destroy(gameObject);
    }
}
