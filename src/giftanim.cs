/*
 * At start, pushes paracites with a random force (x from -400 to 399, y from 400 to 599). Each
 * frame lowers alpha by 0.01 and starts a coroutine that applies the current alpha, then destroys
 * the object two seconds later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class giftanim : MonoBehaviour
{

	public GameObject paracites;
	Rigidbody2D rig;
	float alpha=1;
	// Use this for initialization
	void Start ()

	{
		rig=paracites.GetComponent<Rigidbody2D>();
		int xval= UnityEngine.Random.Range(-400,400);
		int yval= UnityEngine.Random.Range(400,600);
		rig.AddForceAtPosition (new Vector2 (xval,yval),paracites.transform.position);
	}
	IEnumerator destroystart()
	{
		gameObject.GetComponent<SpriteRenderer>().color = new Color(1,1,1,alpha);
		yield return new WaitForSeconds(2f);
		Destroy(this.gameObject);
		
	}
	// Update is called once per frame
	void Update ()
	{
	  alpha=alpha-0.01f;
		StartCoroutine(destroystart());
	}
}
