using UnityEngine;
using DG.Tweening;

public class Tutorial : MonoBehaviour {
	public Transform P;
	public Transform I;
	public Transform G;
	public Transform cusor;
	public Transform resuft1;
	public Transform resuft2;
	public Transform resuft3;
	public GameObject changscreen;
	public GameObject tiger;
	// Use this for initialization
	void Start () {
		init ();
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void init(){
		Sequence mySequence = DOTween.Sequence ();
		mySequence.Append (cusor.DOMove (P.position, 1f));
		mySequence.Append (cusor.DOMove (resuft1.position, 1f));
		mySequence.Append (P.DOMove (resuft1.position, 1f));
		Animator anim =  tiger.GetComponent<Animator>();
		// The tiger reacts when each letter lands in its slot.
		mySequence.AppendCallback (() => {
			anim.SetTrigger ("smile");
			anim.SetTrigger ("start");
		});
		mySequence.Append (cusor.DOMove (I.position, 1f));
		mySequence.Append (cusor.DOMove (resuft2.position, 1f));
		mySequence.Append (I.DOMove (resuft2.position, 1f));
		mySequence.AppendCallback (() => {
			anim.SetTrigger("smile");
			anim.SetTrigger("start");
		});
		mySequence.Append (cusor.DOMove (G.position, 1f));
		mySequence.Append (cusor.DOMove (resuft3.position, 1f));
		mySequence.Append (G.DOMove (resuft3.position, 1f));
		// OnComplete fires only after the whole sequence has played, so the last AppendCallback
		// still runs before complete loads the next scene.
		mySequence.OnComplete (complete);
		mySequence.AppendCallback (() => {
			anim.SetTrigger("smile");
			anim.SetTrigger("start");
		});
	}
	void complete(){
		cusor.gameObject.SetActive (false);
		Application.LoadLevel ("Game1_BeXepChu");
	}
}
