using UnityEngine;

public class propeller : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // -100 degrees about X per frame, so the spin speed depends on frame rate.
        transform.Rotate(new Vector3(-100,0,0));
    }
}
