/*
 * Handles dragging the soap with the same press, follow and release pattern as the other tools.
 * Touching a dirty spot removes it and puts in its place a bubble that grows to double size and is
 * tagged soapbublesdestroy, the tag the droplets check for before leaving water behind. While the
 * soap rests on an animal and iswest is still false, it keeps spawning bubbles wherever none
 * already covers its position.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;
public class Drag_soap : MonoBehaviour {
	private Vector2 oldposition =new Vector2(0,0);
	private bool dragging=false;
	private float distance;
	public Vector2 positionx = new Vector2 (0, 0);
	public GameObject bot;
	private Tampet_GameController gamecontroller;

	// Use this for initialization
	void Start () {
		gamecontroller = (Tampet_GameController)FindObjectOfType (typeof(Tampet_GameController));
	}
	void OnMouseEnter(){
	}
	void OnMouseExit(){
	}
	void OnMouseDown(){
		distance = Vector3.Distance(transform.position, Camera.main.transform.position);
		dragging = true;
		oldposition = transform.position;
		gamecontroller.issuggest = false;
		gamecontroller.startTime = Time.time;
		DOTween.Kill (gamecontroller.mySequence3);
		if (gamecontroller.control != null) {
			gamecontroller.control.SetActive (false);
		}
	}
	void OnMouseUp(){
		dragging = false;
		// A release always returns the soap to where the drag began.
		transform.position = oldposition;
		gameObject.GetComponentInChildren<SpriteRenderer> ().sortingOrder = 10;
	}
	void OnTriggerEnter2D(Collider2D coll) {
		if (coll.gameObject.tag == "dirty") {
			Destroy (coll.gameObject);
			positionx = coll.transform.position;
			GameObject bubbles = Instantiate (bot, positionx, Quaternion.identity);
			Sequence bot_scale_land1 = DOTween.Sequence ();
			bot_scale_land1.Append (bubbles.transform.DOScale (new Vector3 (2, 2, 2), 0.7f));
			// Only this copy is retagged, so bubbles made in OnTriggerStay2D keep whatever tag the
			// prefab has.
			bubbles.tag = "soapbublesdestroy";
		}
	}
	void OnTriggerStay2D(Collider2D coll){
		// OnTriggerStay2D runs on every physics step while the colliders overlap. The
		// empty-position check is what stops a new bubble from being made at the same point on
		// each step.
		if (coll.gameObject.tag == "animal" && gamecontroller.iswest ==false && checkIfPosEmpty(transform.position)) {
			GameObject bubbles = Instantiate (bot, transform.position, Quaternion.identity);
			Sequence bot_scale_land1 = DOTween.Sequence ();
			bot_scale_land1.Append (bubbles.transform.DOScale (new Vector3 (2, 2, 2), 0.7f));
		}
	}
	void OnTriggerExit2D(Collider2D coll) {
	}
	/// <summary>
	/// Returns false as soon as the point falls inside the collider of any object tagged
	/// soapbubbles, and true otherwise.
	/// </summary>
	public bool checkIfPosEmpty(Vector3 targetPos){
		GameObject[] bubbles = GameObject.FindGameObjectsWithTag ("soapbubbles");
		foreach (GameObject bubble in bubbles){
			if (bubble.transform.GetComponent<Collider2D> ().OverlapPoint (targetPos)){ 			
				return false;
			}
		}
		return true;
	}

	// Update is called once per frame
	void Update () {
		if (dragging){
			Ray ray = Camera.main.ScreenPointToRay (Input.mousePosition);
			Vector3 rayPoint = ray.GetPoint (distance);
			transform.position = rayPoint;
			gameObject.GetComponentInChildren<SpriteRenderer> ().sortingOrder = 20;
		}
	}
}
