/*
 * Lets the player drag the shower with the mouse. A press starts the shower and a repeating water
 * sound, the object then follows the cursor each frame, and a release stops both and snaps it back
 * to where the drag began. A press also resets the shared controller's hint state: issuggest,
 * startTime, the mySequence3 tween and the control object.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;
using UnityEngine.UI;
internal class Drag_showr : MonoBehaviour {
	private Vector2 oldposition =new Vector2(0,0);
	private shower shower_;
	private bool dragging=false;
	private float distance;
	public Game2_Audiocontroller audiocontroller;
	private Tampet_GameController controller;

	void Awake(){
		audiocontroller = (Game2_Audiocontroller)FindObjectOfType (typeof(Game2_Audiocontroller));
		controller = FindObjectOfType<Tampet_GameController>();
	}
	// Use this for initialization
	void Start () {
		shower_ = (shower) FindObjectOfType (typeof(shower));
	}
	void OnMouseEnter(){
	}
	void OnMouseExit(){
	}
	IEnumerator  playsound(){
		yield return new WaitForSeconds (0.1f);
		audiocontroller.playSound ("water");
	}
	void startsound(){
		StartCoroutine (playsound ());
	}
	void OnMouseDown(){
		shower_.Shower_Start ();
		// The camera distance is kept so Update can place the object along the cursor ray at this
		// same depth.
		distance = Vector3.Distance(transform.position, Camera.main.transform.position);
		dragging = true;
		oldposition = transform.position;
		// Every 0.2 s startsound starts a coroutine that plays the clip 0.1 s later. CancelInvoke
		// on release stops further repeats.
		InvokeRepeating ("startsound",0f,0.2f);
		controller.issuggest = false;
		controller.startTime = Time.time;
		DOTween.Kill (controller.mySequence3);
		if (controller.control != null) {
			controller.control.SetActive (false);
		}
	}
	void OnMouseUp(){
		CancelInvoke ();
		// Stops any repeating invokes running on the shower component.
		shower_.CancelInvoke ();
		dragging = false;
		transform.position = oldposition;
		gameObject.GetComponentInChildren<SpriteRenderer> ().sortingOrder = 10;

	}
	void OnTriggerEnter2D(Collider2D coll) {

	}
	void OnTriggerExit2D(Collider2D coll) {
	}
	// Update is called once per frame
	void Update () {
		if (dragging){
			Ray ray = Camera.main.ScreenPointToRay (Input.mousePosition);
			Vector3 rayPoint = ray.GetPoint (distance);
			transform.position = rayPoint;
			// Sorting order 20 draws the object above others while it is dragged. OnMouseUp sets
			// it back to 10.
			gameObject.GetComponentInChildren<SpriteRenderer> ().sortingOrder = 20;
		}
	}
}
