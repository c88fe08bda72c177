/*
 * A falling droplet: it is removed on touching the ground, and on touching a soap bubble it starts
 * a shrink tween on the bubble and removes both. For a bubble tagged soapbublesdestroy it also
 * spawns a bubble effect and a water puddle at that spot, unless a puddle already covers it, and
 * sets the controller's iswest flag.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

public class Destroyminiwater : MonoBehaviour {
	public GameObject water;
	private Tampet_GameController gamecontroller;
	private int i;
	private Vector2 position=new Vector2(0,0);

	public GameObject bubbles;
	// Use this for initialization
	void Start () {
		gamecontroller = (Tampet_GameController)FindObjectOfType (typeof(Tampet_GameController));
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void OnTriggerEnter2D(Collider2D coll) {
		if (coll.gameObject.tag == "ground"){
			Destroy (gameObject);
		}
		if (coll.gameObject.tag == "soapbublesdestroy"){
			Sequence MySequence = DOTween.Sequence();
			MySequence.Append (coll.transform.DOScale (new Vector3 (0, 0, 0), 0.8f));
			position = coll.transform.position;
			// Skipping the spawn when a puddle already covers the point keeps puddles from
			// stacking in one place.
			if (checkIfPosEmpty (position)) {
				Instantiate (bubbles,coll.transform.position,Quaternion.identity);
				Instantiate (water, position, Quaternion.identity);
				gamecontroller.iswest = true;
			}
			Destroy (gameObject);
			Destroy (coll.gameObject);
		}
		if (coll.gameObject.tag == "soapbubbles"){
			Sequence MySequence = DOTween.Sequence();
			MySequence.Append (coll.transform.DOScale (new Vector3 (0, 0, 0), 0.8f));


			Destroy (gameObject);
			Destroy (coll.gameObject);
		}

	}
	/// <summary>
	/// Returns false as soon as any water-tagged object's 2D collider contains the point, and true
	/// otherwise, including when there are no puddles.
	/// </summary>
	public bool checkIfPosEmpty(Vector3 targetPos){
		GameObject[] puddles = GameObject.FindGameObjectsWithTag ("water");
		foreach (GameObject puddle in puddles){
			if (puddle.transform.GetComponent<Collider2D> ().OverlapPoint (targetPos)) { 			
				return false;
			}
		}
		return true;
	}

}
