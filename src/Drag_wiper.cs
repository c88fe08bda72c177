/*
 * Handles dragging the wiper and also detects the end of the level. Wiping a water puddle adds one
 * to totaldirty, removes the puddle and leaves a star parented under the controller's game object.
 * Each frame it recounts the water, dirty and both bubble tags across the scene. Once all four
 * counts are zero while isplay is true, it marks the level as won and asks the controller to play
 * the animation and advance.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;
public class Drag_wiper : MonoBehaviour {
	private Vector2 oldposition =new Vector2(0,0);
	private bool dragging=false;
	private float distance;
	public Vector2 positionx  = new Vector2(0,0);
	private int z = 10;
	public GameObject star;
	private GameObject[] water;
	private GameObject[] dirty;
	private GameObject[] bot;
	private GameObject[] botdestroy;
	public Tampet_GameController gamecontroller;
	// Use this for initialization
	void Start () {
		gamecontroller = (Tampet_GameController)FindObjectOfType (typeof(Tampet_GameController));
		water = GameObject.FindGameObjectsWithTag ("water");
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
		transform.position = oldposition;
		gameObject.GetComponentInChildren<SpriteRenderer> ().sortingOrder = 10;
	}
	void OnTriggerEnter2D(Collider2D coll) {
		if (coll.gameObject.tag == "water"){
			gamecontroller.totaldirty ++;
			Destroy (coll.gameObject);
			GameObject tf_star = Instantiate (star, coll.transform.position, Quaternion.identity);
			tf_star.transform.SetParent (gamecontroller.game.transform);
		}
	}
	void OnTriggerExit2D(Collider2D coll){

	}

	// Update is called once per frame
	void Update () {
		if (dragging){
			Ray ray = Camera.main.ScreenPointToRay (Input.mousePosition);
			Vector3 rayPoint = ray.GetPoint (distance);
			transform.position = rayPoint;
			gameObject.GetComponentInChildren<SpriteRenderer> ().sortingOrder = 20;
		}
		// The arrays are refilled every frame, so the water list read in Start is replaced before
		// it is ever checked.
		water = GameObject.FindGameObjectsWithTag ("water");
		dirty = GameObject.FindGameObjectsWithTag ("dirty");
		bot = GameObject.FindGameObjectsWithTag ("soapbubbles");
		botdestroy = GameObject.FindGameObjectsWithTag ("soapbublesdestroy");
		// Clearing isplay first makes this block run only once. Later frames with the scene still
		// empty skip it.
		if (water.Length == 0 && dirty.Length == 0 && bot.Length == 0 && botdestroy.Length == 0 && gamecontroller.isplay == true) {
			gamecontroller.isplay = false;
			gamecontroller.isnextlevel = true;
			gamecontroller.iswin = true;
			gamecontroller.PlayAnimation ();
			gamecontroller.nextlevel ();
		}
	}
}
