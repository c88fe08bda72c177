using UnityEngine;

public class DestroyAlpha : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// Removes this object when it touches anything tagged game4_destroyalpha.
    /// </summary>
    void OnTriggerEnter2D(Collider2D coll) {
        if (coll.gameObject.tag == "game4_destroyalpha") {
            Destroy(gameObject);
        }
    }
}
