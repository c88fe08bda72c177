using UnityEngine;
using DG.Tweening;
public class smile_light : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // One degree about Z per frame, so the speed follows the frame rate.
        transform.Rotate(new Vector3(0,0,1));
    }
}
