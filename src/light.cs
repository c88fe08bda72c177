using UnityEngine;
using DG.Tweening;
/// <summary>
/// Turns one degree per frame and drops a pair of stars every 0.3 s, starting at once.
/// </summary>
public class light : MonoBehaviour
{
   public  GameObject star;
    public GameObject star2;
    // Start is called before the first frame update
    void Start()
    {
        InvokeRepeating("makestar",0,0.3f);
    }

    // Update is called once per frame
    void Update()
    {
        transform.Rotate(new Vector3(0,0,1));
    }
    void makestar() {
        GameObject newstar =Instantiate(star, transform.position, Quaternion.identity);
        // Parented so the stars follow this object and are removed with it.
        newstar.transform.SetParent(transform);
        GameObject newstar2 = Instantiate(star2, transform.position, Quaternion.identity);
        newstar2.transform.SetParent(transform);
    }
}
