/*
 * Tilts a star slightly, pushes its Rigidbody2D with random force components from -600 to 599, and
 * fades it by 0.01 per frame. About 2 s after its first frame, the star destroys itself together
 * with its parent.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
public class star : MonoBehaviour
{
    // Start is called before the first frame update
    Rigidbody2D rig;
    float alpha = 1;
    void Start()
    {
        rig = gameObject.GetComponent<Rigidbody2D>();
        Quaternion qua = Quaternion.Euler(-5, 0, 5);
      
        // Only a small fraction of the turn toward (-5, 0, 5) is applied, because t is
        // Time.deltaTime × 2, about 0.033 at 60 fps.
        transform.rotation = Quaternion.Slerp(transform.rotation, qua, Time.deltaTime * 2);
        int xval = Random.Range(-600, 600);
        int yval = Random.Range(-600, 600);
        rig.AddForceAtPosition(new Vector2(xval,yval), transform.position);
    }
    
    IEnumerator destroystart()
    {
       
        gameObject.GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, alpha);
        yield return new WaitForSeconds(2);
        Destroy(gameObject);
        // The parent goes too, so a spawner that holds stars as children, such as the rotating
        // light, is removed with them.
        Destroy(transform.parent.gameObject);
    }
    // Update is called once per frame
    void Update()
    {
        alpha = alpha - 0.01f;
        StartCoroutine(destroystart());
       
    }
}
