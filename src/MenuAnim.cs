/*
 * Drives the menu scene's motion. Start launches endless DOTween loops that bob the plane and four
 * icons on world y and rock the gift icon and three ropes on z. A repeating call also spawns a
 * wind object every 0.1 s. Every loop is one second long, two half-second steps.
 */
using UnityEngine;
using DG.Tweening;

public class MenuAnim : MonoBehaviour {

	public Transform plane;
	public Transform icon1;
	public Transform icon2;
	public Transform icon3;
	public Transform icon4;
	public Transform gifticon;
	public GameObject wind;
	public Transform parentwind;
	public Transform rope1;
	public Transform rope2;
	public Transform rope3;
	void Start () {
		planeanim ();
		icon1anim ();	
		icon2anim ();
		icon3anim ();
		icon4anim ();
		gifticonanim();
		rope1anim ();
		rope2anim ();
		rope3anim ();
		InvokeRepeating("makewind",0.0f,0.1f);
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	/// <summary>
	/// Spawns at parentwind's x and a random y within 1 unit of it. Nothing here parents or removes
	/// the spawned objects.
	/// </summary>
	void makewind(){
		float posx = parentwind.transform.position.x;
		float posy = UnityEngine.Random.Range(parentwind.transform.position.y - 1.0f,parentwind.transform.position.y + 1.0f);

		Vector2 pos = new Vector2 (posx,posy);
		Instantiate(wind,pos,Quaternion.identity);
	}
	void planeanim(){
		
		Sequence mySequence = DOTween.Sequence ();
		// DOMoveY targets absolute world y, so the plane bobs between y -0.1 and y 0.
		mySequence.Append (plane.DOMoveY (-0.1f, 0.5f));
		mySequence.Append (plane.DOMoveY (0.0f, 0.5f));
		mySequence.SetLoops (-1);
	}
	void icon1anim(){

		Sequence mySequence = DOTween.Sequence ();
		mySequence.Append (icon1.DOMoveY (0.4f, 0.5f));
		mySequence.Append (icon1.DOMoveY (0.6f, 0.5f));
		mySequence.SetLoops (-1);
	}
	void icon2anim(){
		
		Sequence mySequence = DOTween.Sequence ();
		mySequence.Append (icon2.DOMoveY (0.3f, 0.5f));
		mySequence.Append (icon2.DOMoveY (0.1f, 0.5f));
		mySequence.SetLoops (-1);
	}
	void icon3anim(){
		
		Sequence mySequence = DOTween.Sequence ();
		mySequence.Append (icon3.DOMoveY (0.3f, 0.5f));
		mySequence.Append (icon3.DOMoveY (0.4f, 0.5f));
		mySequence.SetLoops (-1);
	}
	void icon4anim(){
		
		Sequence mySequence = DOTween.Sequence ();
		mySequence.Append (icon4.DOMoveY (0.2f, 0.5f));
		mySequence.Append (icon4.DOMoveY (0.1f, 0.5f));
		mySequence.SetLoops (-1);
	}

	void gifticonanim(){

		Sequence mySequence = DOTween.Sequence ();
		// Tilts the gift icon to 15 degrees and back.
		mySequence.Append (gifticon.DORotate(new Vector3(0.0f,0.0f,15.0f), 0.5f));
		mySequence.Append (gifticon.DORotate(new Vector3(0.0f,0.0f,0.0f), 0.5f));
		mySequence.SetLoops (-1);
	}
	void rope1anim(){

		Sequence mySequence = DOTween.Sequence ();
		mySequence.Append (rope1.DORotate(new Vector3(0.0f,0.0f,-15.0f), 0.5f));
		mySequence.Append (rope1.DORotate(new Vector3(0.0f,0.0f,0.0f), 0.5f));
		mySequence.SetLoops (-1);
	}
	void rope2anim(){

		Sequence mySequence = DOTween.Sequence ();
		// This rope goes to 0 first and then to -15, half a cycle out of step with ropes 1 and 3.
		mySequence.Append (rope2.DORotate(new Vector3(0.0f,0.0f,0.0f), 0.5f));
		mySequence.Append (rope2.DORotate(new Vector3(0.0f,0.0f,-15.0f), 0.5f));
		mySequence.SetLoops (-1);
	}
	void rope3anim(){

		Sequence mySequence = DOTween.Sequence ();
		mySequence.Append (rope3.DORotate(new Vector3(0.0f,0.0f,-15.0f), 0.5f));
		mySequence.Append (rope3.DORotate(new Vector3(0.0f,0.0f,0.0f), 0.5f));
		mySequence.SetLoops (-1);
	}

}
