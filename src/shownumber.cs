/*
 * Pops a number sprite to a scale of 2.2 in 0.05 s and settles it at 1.8 over 0.2 s, fades it
 * every frame, and destroys it after 1 s.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
public class shownumber : MonoBehaviour
{
    // Start is called before the first frame update

    float alpha=1;
    void Start()
    {
        Sequence sequence = DOTween.Sequence();
        sequence.Append(transform.DOScale(2.2f, 0.05f));
        sequence.Append(transform.DOScale(1.8f, 0.2f));
        StartCoroutine(destroystart());
    }
    IEnumerator destroystart()
    {
        
        yield return new WaitForSeconds(1);
        Destroy(gameObject);
    }

    // Update is called once per frame
    void Update()
    {
        // The fade depends on frame rate: at 60 fps, 60 steps of 0.01 leave alpha at about 0.4
        // when the object is destroyed.
        alpha = alpha - 0.01f;
        this.gameObject.GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, alpha);
        
        
        

    }
}
