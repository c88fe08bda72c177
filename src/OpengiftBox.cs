/*
 * Ends a round. moveGift destroys the controller's game object and hides prop and every result
 * object. It then either drops a gift in from above when the score is 4, or fades, advances the
 * level and fades back. nextlevel finds the received gift and its name label, flies the gift to
 * the icon and shrinks both, then removes the label and advances the level.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;
using UnityEngine.UI;

public class OpengiftBox : MonoBehaviour {
	[SerializeField]
	private GameController gamecontroller;

	public GameObject prop;
	public static OpengiftBox opengiftbox_controller = null;
	private AudioController audiocontroller;

	public GameObject gift1;
	private GameObject tf_gift;
	private GiftController  giftcontroller;

	private Sequence mySequence1;
	private Sequence mySequence2;


	public GameObject gifticon;
	private gift giftcontroller_scrift;
	public GameObject gift_recive;
	// Use this for initialization
	void Start () {
		gamecontroller = (GameController)FindObjectOfType (typeof(GameController));
		audiocontroller = (AudioController)FindObjectOfType (typeof(AudioController));
		giftcontroller = (GiftController) FindObjectOfType (typeof(GiftController));
	}
	
	// Update is called once per frame
	void Update () {

	}
	public void moveGift(){
		Sequence mySequence = DOTween.Sequence ();
		Destroy (gamecontroller.game);
		prop.SetActive (false);
		for (var i = 0; i < gamecontroller.listResuft.Count; i++){
			gamecontroller.listResuft [i].SetActive (false);
		}

		// Only a score of exactly 4 earns the gift. The gift instance falls from y 10 to y -5 over
		// 0.5 s.
		if (gamecontroller.score==4)
		{
			tf_gift = Instantiate (gift1, new Vector2 (0,10), Quaternion.identity);
			mySequence.Append (tf_gift.transform.DOMoveY (-5, 0.5f));
		}
		else
		{
			StartCoroutine (autonext ());
		}
	}
	IEnumerator  autonext()
	{
		gameObject.GetComponent<Fading> ().BeginFade (1);
		gamecontroller.nextlevel ();
		// The level advances right after the fade starts, and the reverse fade (-1) begins one
		// second later.
		yield return new WaitForSeconds (1);
		gameObject.GetComponent<Fading> ().BeginFade (-1);
	}
	public void nextlevel(){
		gift_recive = GameObject.Find ("gift_ricive");
		GameObject name = GameObject.Find ("name");
		Sequence mySequence5 = DOTween.Sequence ();
		// Nothing happens when no object named gift_ricive exists.
		if (gift_recive != null) {
			// The gift flies to the icon first, then the two scale-downs run.
			mySequence5.Append (gift_recive.transform.DOMove (gifticon.transform.position, 0.5f));
			mySequence5.Append (name.transform.DOScale(0.1f, 0.5f));
            mySequence5.Append(gift_recive.transform.DOScale(0.001f, 0.5f));
			mySequence5.OnComplete (() => {
				if(name != null)
				{
					Destroy(name);
				}
				gamecontroller.nextlevel();
				
				Sequence mySequence = DOTween.Sequence ();
				DOTween.Kill (mySequence2);															 
				mySequence.OnPlay (() => {
				});

				Destroy (tf_gift);
				mySequence.OnComplete (() => {
					DOTween.Kill (mySequence);
					DOTween.Kill (mySequence1);
				});
			});
		}
	}
}
