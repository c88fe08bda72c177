using UnityEngine;



public class ScrollingBG : MonoBehaviour
{

	
    public GameObject bg;
    // Use this for initialization
    void Start() {

    }

	
	// Update is called once per frame
	void Update ()
    {
        // Moves 0.01 per frame, then wraps from x 28 back to -29.5, with y reset to 0.
        transform.position = new Vector2(transform.position.x + 0.01f, transform.position.y);

        if (transform.position.x >= 28)
        {
            transform.position = new Vector2(-29.5f, 0);
        }

    }
}
