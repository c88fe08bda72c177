/*
 * Lets the player drag this object with the mouse and drop it on a matching target. Trigger
 * callbacks keep iscorrect true while the object overlaps a collider tagged "resuft" with the same
 * GameObject name. On release over a match, the object snaps onto the target, hides the target,
 * locks itself and raises GameController's shared counter. When the counter equals the stored
 * NumberResuft value, the win animation runs. A release anywhere else returns the object to where
 * the drag began.
 */
using UnityEngine;
using DG.Tweening;
class Drag : MonoBehaviour {
	private bool dragging = false;
	private float distance;
	private Vector2 oldposition = new Vector2(-5f,-5f);
	private Vector2 newposition = new Vector2(-5f,-5f);
	private bool iscorrect = false;
	/// <summary>
	/// Once set by a successful drop, it blocks OnMouseDown from starting new drags.
	/// </summary>
	private bool checkcorrectword = false;
	private GameObject destroy;
	private GameController gamecontroller;
	private string resuft;
	private  int numberresuft;
	private Animator animator;
	private bool win = false;
	private AudioController audiocontroller;
	private GameObject btnwhite;
	public GameObject star;
	public GameObject correctall;
	private bool isdone = false;
	public GameObject dragcharacter_effect;

	void Start(){
		btnwhite = GameObject.Find("btn_white");
		audiocontroller = (AudioController) FindObjectOfType(typeof(AudioController));
		gamecontroller = (GameController)FindObjectOfType (typeof(GameController));
		// This is read once at Start, and GetInt returns 0 when the key is missing.
		numberresuft = PlayerPrefs.GetInt ("NumberResuft");
	}
	void OnMouseEnter(){
	}
	void OnMouseExit(){}
	void OnMouseDown(){
		if(!checkcorrectword){
			// The camera distance is stored so Update can place the object at the same depth along
			// the mouse ray.
			distance = Vector3.Distance(transform.position,Camera.main.transform.position);
			oldposition = transform.position;
			dragging = true;
		}
	}
	void OnMouseUp(){

		dragging = false;
		if(iscorrect){
			// Any running suggestion tween and cursor are stopped, and startTime is reset to now.
			gamecontroller.suggesttween.Kill();
            if (gamecontroller.cusor != null)
            {
                gamecontroller.cusor.SetActive(false);
            }
			gamecontroller.issuggest = false;
			gamecontroller.startTime = Time.time;
		 	isdone = true;
			gameObject.GetComponentInChildren<SpriteRenderer> ().sortingOrder=  7;
			Sequence seq = DOTween.Sequence();
			seq.Append(transform.DOScale(0.8f,0.01f));
			seq.Append(transform.DOScale(2.2f,0.3f));	
			// Snaps onto the target position recorded by OnTriggerStay2D.
			transform.position = newposition;
			// Both colliders are disabled and the target is hidden, so neither can fire triggers
			// again.
			transform.GetComponent<Collider2D>().enabled = false;
			destroy.tag = "delete";
			destroy.gameObject.GetComponent<Collider2D>().enabled = false;
			destroy.SetActive(false);
			checkcorrectword = true;
			gamecontroller.checknumberresuft++;

			gamecontroller.listResuft.Add(gameObject);
			Instantiate(star,transform.position,Quaternion.identity);
			audiocontroller.playSound("wink");
			// For example, with NumberResuft 3 the third correct drop brings the counter to 3, so
			// win is set and AnimationWin runs instead of Playanimation.
			if(gamecontroller.checknumberresuft == numberresuft){
				win = true;
				if(win){
					AnimationWin();
				}
			}
			if(!win){
				gamecontroller.Playanimation();
			}
		}
		else if(!isdone){
			gameObject.GetComponentInChildren<SpriteRenderer> ().sortingOrder=  7;
			transform.position = oldposition;

		}
	}

	void OnTriggerEnter2D(Collider2D coll){
	}
	void OnTriggerStay2D(Collider2D coll){
		// Every frame of overlap enlarges the other collider to 2.8 at once, and OnTriggerExit2D
		// sets it back to 2.2.
		Sequence seq = DOTween.Sequence();
		seq.Append(coll.transform.DOScale(2.8f,0.00001f));
		if(coll.gameObject.tag == "resuft" &&coll.gameObject.name.Equals(gameObject.name)){	
			iscorrect = true;
			newposition = coll.gameObject.transform.position;
			destroy = coll.gameObject;
		}
	}
	void OnTriggerExit2D(Collider2D coll){
		Sequence seq = DOTween.Sequence();
		seq.Append(coll.transform.DOScale(2.2f,0.00001f));
		if(coll.gameObject.tag == "resuft" &&coll.gameObject.name.Equals(gameObject.name)){		
			// Leaving the match clears the flag, so a release away from it snaps back.
			iscorrect = false;
		}
	}
	void Update(){
		if(dragging){
			Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			Vector3 rayPoint = ray.GetPoint(distance);
			transform.position = rayPoint;
			gameObject.GetComponentInChildren<SpriteRenderer> ().sortingOrder=  20;
			// An effect object is instantiated every frame the drag lasts.
			Instantiate(dragcharacter_effect,transform.position,Quaternion.identity);
			Sequence seq = DOTween.Sequence();
			seq.Append(transform.DOScale(2.8f,0.3f));	
		}
		else if(!dragging &&gamecontroller.isLoadingdone && !isdone){
			Sequence seq = DOTween.Sequence();
			seq.Append(transform.DOScale(1.9f,0.01f));
		}
	}
	void AnimationWin(){
		gamecontroller.AnimationWin();
		// Hides both button arrays and btn_white, shows every placed object and disables its
		// collider, then plays a pulse, a correctall effect and an endless back-and-forth
		// rotation.
		for(int i = 0;i<gamecontroller.listbuttonrefuft.Length;i++){
			gamecontroller.listbuttonrefuft[i].SetActive(false);
		}
		for(int i = 0;i<gamecontroller.listbutton.Length;i++){
			gamecontroller.listbutton[i].SetActive(false );
		}
		for(int i = 0;i<gamecontroller.listResuft.Count;i ++){
			gamecontroller.listResuft[i].SetActive(true);
		}
		btnwhite.SetActive(false);
		for(int i = 0;i < gamecontroller.listResuft.Count;i++){
			gamecontroller.listResuft[i].GetComponent<Collider2D>().enabled = false;
			Sequence seq = DOTween.Sequence();
			seq.Append(gamecontroller.listResuft[i].transform.DOScale(1.8f,0.1f));
			seq.Append(gamecontroller.listResuft[i].transform.DOScale(2.5f,0.3f));	
			seq.Append(gamecontroller.listResuft[i].transform.DOScale(2.2f,0.1f));	
			Instantiate(correctall,gamecontroller.listResuft[i].transform.position,Quaternion.identity);
			Sequence seq1 = DOTween.Sequence();

			// Rotations are relative about z, 45 and then 325 degrees.
			seq1.Append(gamecontroller.listResuft[i].transform.DORotate(new Vector3(0,0,45),1f).SetRelative().SetLoops(-1,LoopType.Yoyo));
			seq1.Append(gamecontroller.listResuft[i].transform.DORotate(new Vector3(0,0,325),1f).SetRelative().SetLoops(-1,LoopType.Yoyo));
			seq1.SetLoops(-1,LoopType.Yoyo);
		}
	}

}
