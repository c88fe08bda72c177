/*
 * Runs a spelling round: it shows a picture of a word from one of four categories, builds empty
 * slots for its letters and nine letter buttons holding the word's letters mixed with filler
 * letters. Start loads the letter sprites and calls init, which uses the saved "Cache" category
 * and "Index_N" position to pick the word. After the answer buttons finish appearing, Update
 * enables the UI, starts a hint after 5 seconds and wiggles the gift icon. A win raises the score
 * and spawns confetti, and nextlevel advances the saved index. nextanimal then tears down the
 * round with removeoldData and calls init again.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using DG.Tweening;
public class GameController : MonoBehaviour {
	public static GameController game1_controller;
	public GameObject button;
	public GameObject buttonanswer;
	/// <summary>
	/// Nine answer buttons, rebuilt by makeAnswer each round; each clone is named after the letter
	/// it shows.
	/// </summary>
	public GameObject [] listbutton;
	/// <summary>
	/// One slot per letter of the current word, rebuilt by makeresuft and named after its letter.
	/// </summary>
	public GameObject [] listbuttonrefuft;
	public Sprite [] sourceAnswer;
	public Sprite [] sourceResuft;
	/// <summary>
	/// Word list of the current category, cleared and refilled by init; index selects the current
	/// word.
	/// </summary>
	public List<string> resuft;
	public SpriteRenderer sprite;
	private string quesition;
	public string [] list_mixword;
	public string [] listword;
	private int index;
	private int numberresuft;
	public int checknumberresuft;
	public List<GameObject> listResuft;
	public bool isLoadingdone;
	private Vector2 position = new Vector2 (0, 0);
	public GameObject game;
	private AudioController audiocontroller;
	private OpengiftBox opengiftbox;
	private string animalname;
	private bool isfirt = true;
	public GameObject smile;
	public Transform collection;
	public GameObject Resuftparent;
	public GameObject Answerparent;
	public GameObject soundicon;
	public GameObject gifticon;
	public GameObject backtomenuicon;
	public GameObject btnwhite;
	public GameObject btn_menuchoise;
	private int positon;
	/// <summary>
	/// One single-character string per letter of the current word, filled by setAnserdata for
	/// mixword to place.
	/// </summary>
	private string [] letters;
	/// <summary>
	/// Last valid position in resuft; Win wraps index to 0 once it goes past this.
	/// </summary>
	private int total;
	private GameObject animaltoload;
	private float countrepeat = 0;
	private Vector2 oldcollectionposition;
	/// <summary>
	/// Collection panel state: 0 closed, 1 open. menuchoise toggles it, and a click on empty space
	/// closes the panel when it is 1.
	/// </summary>
	private int click;
	// Makepaper
	public GameObject paper;
	public Sprite [] sourcepaper;
	public Transform tf_makepaper;
	public GameObject destroyparent;
	/// <summary>
	/// Per-round container for confetti and the score light; destroying it in removeoldData clears
	/// them all at once.
	/// </summary>
	private GameObject destroy_paper;
	public Sprite [] sourceIcon;
	/// <summary>
	/// Win count from 0 to 4, saved as "score"; it selects the smile sprite and is reset to 0 once
	/// it reaches 4.
	/// </summary>
	public int score;
	public Sprite [] sourcesmile;
	// Happy
	public GameObject smile_light;

	// Suggest
	private SpriteRenderer smilerender;
	/// <summary>
	/// Set once the hint has started for this round, so Update starts it only once; init clears it.
	/// </summary>
	public bool issuggest;
	public float startTime;
    public float time;
	private bool iswin;
	public List<GameObject> listpositionresuft;
	public Sequence suggesttween;
	public GameObject control;
	public GameObject cusor;
	public GameObject buttonmeu;
	/// <summary>
	/// Time the last gift wiggle finished; Update waits 3 seconds from here before starting the
	/// next one.
	/// </summary>
	private float staTime2;
	private float time2;
	private bool istween;
	private Sequence menuchoiseSequence;
	void  Awake (){



   
	}
	void  Start (){
		audiocontroller = FindObjectOfType (typeof(AudioController)) as AudioController;
		opengiftbox = FindObjectOfType (typeof(OpengiftBox)) as OpengiftBox;
		listword = new string [] {
			"A","B","C","D","E","G","H","I","J","K","L","M","N","O","P","Q","R","S","T","U","V","X","Y","W","Z",
		};
		list_mixword  = new string[9];
		// Letter sprites are matched by name in getSprite, so each sprite must be named after the
		// letter it shows.
		sourceAnswer = Resources.LoadAll<Sprite> ("character_answer");
		sourceResuft = Resources.LoadAll<Sprite> ("character_resuft");
		// init needs listword and the nine-slot list_mixword created above before it runs.
		init ();
		smilerender = smile.GetComponent<SpriteRenderer> ();
		startTime = Time.time;
	}
	
	/// <summary>
	/// The score sprite check only covers 0 to 3; the sprite for 4 is set in AnimationWin and stays
	/// until the score resets.
	/// </summary>
	void  Update (){
		if (score == 0) {
			smilerender.sprite = sourcesmile [0];
		}
		if (score == 1) {
			smilerender.sprite = sourcesmile [1];
		} else if (score == 2) {
			smilerender.sprite = sourcesmile [2];
		} else if (score == 3) {
			smilerender.sprite = sourcesmile [3];
		}


		// isfirt makes this run once per round, after makeAnswer has set isLoadingdone;
		// removeoldData sets isfirt again for the next round.
		if (isLoadingdone &&isfirt) {
			EnebleUi ();
			EnebleButton ();
			isfirt = false;
		}
		// Reactivates the collection panel once it has slid right of the gift icon.
		if (collection.transform.position.x >= gifticon.transform.position.x) {
			collection.gameObject.SetActive (true);
		}

		if (collection.transform.position.x <= gifticon.transform.position.x) {
		}
		if (isLoadingdone){
			// A release with no 2D collider under the pointer counts as a click outside, which
			// closes an open collection.
			if (Input.GetMouseButtonUp (0)) {
				Vector2 touchPos = Camera.main.ScreenToWorldPoint (Input.mousePosition);
				var hit = Physics2D.Raycast (touchPos, Vector2.zero);
				if (hit.collider == null) {
					if (click == 1) {
						closeCollection ();
						click = 0;
					}
				}
			}

			// After 5 seconds without a win, the hint is built once from the slots that still have
			// their collider enabled.
			time = Time.time - startTime;

			// Suggest
			if (time >= 5f && issuggest == false && iswin == false) {
				issuggest = true;
				addsuggest ();
				suggest ();
			}

			// Move gíft 
			time2 = Time.time - staTime2;
			// The wiggle lasts 2.8 s: eight 0.1 s rotations plus four 0.5 s smile pulses;
			// OnComplete restarts the 3 s wait.
			if (time2 > 3f && istween == false) {
				istween = true;
				menuchoiseSequence = DOTween.Sequence ();				
				menuchoiseSequence.Append (gifticon.transform.DORotate (new Vector3 (0, 0, 20), 0.1f));
				menuchoiseSequence.Append (gifticon.transform.DORotate (new Vector3 (0, 0, 0), 0.1f));
				menuchoiseSequence.Append (gifticon.transform.DORotate (new Vector3 (0, 0, -20), 0.1f));
				menuchoiseSequence.Append (gifticon.transform.DORotate (new Vector3 (0, 0, 0), 0.1f));
				menuchoiseSequence.Append (gifticon.transform.DORotate (new Vector3 (0, 0, 20), 0.1f));
				menuchoiseSequence.Append (gifticon.transform.DORotate (new Vector3 (0, 0, 0), 0.1f));
				menuchoiseSequence.Append (gifticon.transform.DORotate (new Vector3 (0, 0, -20), 0.1f));
				menuchoiseSequence.Append (gifticon.transform.DORotate (new Vector3 (0, 0, 0), 0.1f));
				menuchoiseSequence.Append (smile.transform.DOScale (0.6f, 0.5f));
				menuchoiseSequence.Append (smile.transform.DOScale (0.5f, 0.5f));
				menuchoiseSequence.Append (smile.transform.DOScale (0.6f, 0.5f));
				menuchoiseSequence.Append (smile.transform.DOScale (0.5f, 0.5f));
				menuchoiseSequence.OnComplete (()=>{
					staTime2 = Time.time;
					istween = false;
				});
			}
		}
	}

	/// <summary>
	/// Fades out, then back in after 1 s, the same wait nextanimal uses before rebuilding.
	/// </summary>
	IEnumerator fadeOutIn(){
		gameObject.GetComponent<Fading> ().BeginFade (1);
		yield return new WaitForSeconds (1f);
		gameObject.GetComponent<Fading> ().BeginFade (-1);
	}

	// Set data collection

	void  setCache1 (){
		// Each setCache method chooses category 0 to 3 from the collection; init then resumes that
		// category at its own saved Index_ value.
		closeCollection ();
		click = 0;
		PlayerPrefs.SetInt ("Cache", 0);
		StartCoroutine (fadeOutIn ());
		StartCoroutine (nextanimal ());
	}
	void  setCache2 (){
		click=0;
		closeCollection ();
		PlayerPrefs.SetInt ("Cache", 1);
		StartCoroutine (fadeOutIn ());
		StartCoroutine (nextanimal ());
	}
	void  setCache3 (){
		click=0;

		closeCollection ();
		PlayerPrefs.SetInt ("Cache", 2);

		StartCoroutine (fadeOutIn ());
		StartCoroutine (nextanimal ());
	}
	void  setCache4 (){
		click=0;
		closeCollection ();
		PlayerPrefs.SetInt ("Cache", 3);
		StartCoroutine (fadeOutIn ());
		StartCoroutine (nextanimal ());
	}


	void  init (){
		
		// Suggest
		if (PlayerPrefs.HasKey ("score")) {
			score = PlayerPrefs.GetInt ("score");
		}
		// Each round kills the previous hint tween and hides its cursor, so no hint carries over.
		suggesttween.Kill ();
		if (cusor != null) {
			cusor.SetActive (false);
		}
		issuggest = false;
		iswin = false;
		DisibleUi ();
		startTime = Time.time;
		// Category 0 animals, 1 items, 2 people, 3 food; each loads a prefab named after the word
		// from its own Resources folder.
		int cache = PlayerPrefs.GetInt ("Cache");
		destroy_paper = Instantiate (destroyparent, new Vector2 (0, 8), Quaternion.identity);
		Resources.UnloadUnusedAssets ();
		switch (cache) {
		case 0:
			gifticon.GetComponent<SpriteRenderer> ().sprite = sourceIcon [0];
			index = PlayerPrefs.GetInt ("Index_0");
			// The list is emptied before refilling, so repeated rounds do not append the same
			// words again.
			for (int i = resuft.Count - 1; i >= 0; i--) {
				resuft.RemoveAt (i);
			}
			addResuft ();
			animalname = resuft [index].ToUpper ();
			game = Instantiate (Resources.Load ("animal/" + animalname), new Vector2 (0, -1), transform.rotation) as GameObject;
			break;
		case 1:
			gifticon.GetComponent<SpriteRenderer> ().sprite = sourceIcon [1];
			index = PlayerPrefs.GetInt ("Index_1");
			for (int i = resuft.Count - 1; i >= 0; i--) {
				resuft.RemoveAt (i);
			}
			addResuft2 ();
			animalname = resuft [index].ToUpper ();
			game = Instantiate (Resources.Load ("Item/" + animalname), new Vector2 (0, -1.2f), transform.rotation) as GameObject;
			game.transform.localScale = new Vector3 (1.8f, 1.8f, 1f);
			var SequenceScale1 = DOTween.Sequence ();
			SequenceScale1.Append (game.transform.DOScale (2f, 0.5f));
			SequenceScale1.Append (game.transform.DOScale (1.8f, 0.5f));
			SequenceScale1.SetLoops (-1,LoopType.Restart);
			break;
		case 2:
			gifticon.GetComponent<SpriteRenderer> ().sprite = sourceIcon [2];
			index = PlayerPrefs.GetInt ("Index_2");
			for (int i = resuft.Count - 1; i >= 0; i--) {
				resuft.RemoveAt (i);
			}
			addResuft3 ();
			// People and food prefabs are looked up by lowercase name, animals and items by
			// uppercase.
			animalname = resuft [index].ToLower ();
			game = Instantiate (Resources.Load ("people/" + animalname), new Vector2 (0, -1.2f), transform.rotation) as GameObject;
		
			break;
		case 3:
			gifticon.GetComponent<SpriteRenderer> ().sprite = sourceIcon [3];
			index = PlayerPrefs.GetInt ("Index_3");
			for (int i = resuft.Count - 1; i >= 0; i--) {
				resuft.RemoveAt (i);
			}
			addResuft4 ();
			animalname = resuft [index].ToLower ();
			game = Instantiate (Resources.Load ("Food/" + animalname), new Vector2 (0, -1.2f), transform.rotation) as GameObject;
			var SequenceScale2 = DOTween.Sequence ();
			SequenceScale2.Append (game.transform.DOScale (0.8f, 0.5f));
			SequenceScale2.Append (game.transform.DOScale (1f, 0.5f));
			SequenceScale2.SetLoops (-1,LoopType.Restart);
			break;
		}
		// Uppercased again for every category so the spoken name uses the same sound key.
		animalname = resuft [index].ToUpper ();
		StartCoroutine (startaudio (animalname));
		quesition = resuft [index];
		// makeresuft and setAnserdata must run before makeAnswer, which shows the letters that
		// setAnserdata placed in list_mixword.
		makeresuft ();
		setAnserdata ();
		StartCoroutine (makeAnswer ());
		// Letter count is stored as "NumberResuft"; for CAT this is 3.
		numberresuft = resuft [index].Length;
		// With 30 animals, total is 29.
		total = resuft.Count - 1;
		PlayerPrefs.SetInt ("NumberResuft", numberresuft);

	}
	/// <summary>
	/// Collects the letter slots whose collider is still enabled; suggest uses only the first of
	/// them.
	/// </summary>
	public  void addsuggest(){
		listpositionresuft = new List<GameObject> ();
		for (int i = 0; i < listbuttonrefuft.Length; i++) {
			if (listbuttonrefuft [i].GetComponent<Collider2D>().enabled ) {
				listpositionresuft.Add (listbuttonrefuft [i]);
			}
		}
	
	}

	/// <summary>
	/// Needs at least one entry in listpositionresuft. The first answer button named like that
	/// slot's letter gets a cursor showing its letter, looping a 3 s move to the slot.
	/// </summary>
	void  suggest (){
		bool checksuggest = true;
		for (int i = 0; i < listbutton.Length; i++) {
			// checksuggest stops a second button with the same letter from getting another cursor.
			if (listpositionresuft [0].gameObject.name == listbutton [i].gameObject.name && checksuggest) {
				checksuggest = false;
				suggesttween = DOTween.Sequence ();
				cusor = Instantiate (control, listbutton [i].transform.position, Quaternion.identity);
				Transform letter = cusor.transform.GetChild (0);
				SpriteRenderer rendercontrol = letter.gameObject.GetComponent<SpriteRenderer> ();

				getSprite (rendercontrol,listbutton[i].name, sourceAnswer);
				suggesttween.Append (cusor.transform.DOMove (listpositionresuft [0].transform.position, 3f, false));
				suggesttween.SetLoops ( -1, LoopType.Restart);
			}
		}
	}

	/// <summary>
	/// Waits 1 s so the word is spoken after the new round appears.
	/// </summary>
	IEnumerator startaudio (string name){
		yield return new WaitForSeconds (1f);
		audiocontroller.playSound (name);
	}

	// Play sound 
	public void playAuidio(string name){
		audiocontroller.playSound (name);
	}
			// Play animation
	public void Playanimation (){
		// Prefabs with an Animator get the "smile" and "start" triggers; others hop 1.2 units up
		// and then settle back down with a tween.
		Animator anim = game.GetComponent<Animator> ();
		if (anim != null) {
			anim.SetTrigger ("smile");
			anim.SetTrigger ("start");
		} else {

			var sequence = DOTween.Sequence ();
			sequence.Append (game.transform.DOLocalMoveY (1.2f, 0.5f, false));
			sequence.Append (game.transform.DOLocalMoveY (-1.5f, 0.15f));
			sequence.Append (game.transform.DOLocalMoveY (-1f, 0.25f));
		}
		audiocontroller.playSound ("sound_" + resuft [index].ToLower ());
	}

	// Win

	public void  AnimationWin (){
		// iswin stops Update from starting the hint after this point.
		iswin = true;
		score = score + 1;
		DisibleUi ();

		DisibleButton ();
		if (score == 1) {
			smilerender.sprite = sourcesmile [1];
		} else if (score == 2) {
			smilerender.sprite = sourcesmile [2];
		} else if (score == 3) {
			smilerender.sprite = sourcesmile [3];
		} else if (score == 4) {
			smilerender.sprite = sourcesmile [4];
			GameObject light = Instantiate (smile_light, smile.transform.position, Quaternion.identity);
			light.transform.SetParent (destroy_paper.transform);
		}
		StartCoroutine (soundend ());
		// Confetti every 0.05 s and the celebration every 1.5 s keep repeating until CancelInvoke
		// in removeoldData.
		InvokeRepeating ("makepaper", 0, 0.05f);
		InvokeRepeating ("playAnim", 0, 1.5f);
		StartCoroutine (MoveGift ());

	}
	IEnumerator soundend(){
		audiocontroller.playSound (animalname);
		yield return new WaitForSeconds (2f);
		audiocontroller.playSound (animalname);
	}
	/// <summary>
	/// countrepeat makes only the first three calls act, at 0, 1.5 and 3 s; later calls do nothing
	/// until removeoldData resets it.
	/// </summary>
	void  playAnim (){
		countrepeat++;
		if (countrepeat < 4) {
			Animator anim = game.GetComponent<Animator> ();
			if (anim != null) {
				anim.SetTrigger ("smile");
				anim.SetTrigger ("start");
			} else {
			
				var sequence = DOTween.Sequence ();
				sequence.Append (game.transform.DOLocalMoveY (1.2f, 0.5f, false));
				sequence.Append (game.transform.DOLocalMoveY (-1.2f, 0.25f));
				sequence.SetLoops (-1,LoopType.Restart);

			}
			audiocontroller.playSound ("sound_" + resuft [index].ToLower ());
			audiocontroller.playSound ("clap");
		}
	}
		

	/// <summary>
	/// Waits 3.5 s so the three celebrations play before the gift box moves.
	/// </summary>
	IEnumerator MoveGift (){
		yield return new WaitForSeconds (3.5f);
		PlayerPrefs.SetInt ("IsGame", 0);
		opengiftbox.moveGift ();
	}



				// Make answer
	IEnumerator makeAnswer (){
		// Nine buttons start at x = -8 and step by 2, ending at x = 8.
		position = new Vector2 (-8, -5);
		listbutton = new GameObject[list_mixword.Length];

		for (int i=0; i<list_mixword.Length; i++) {
			// The sprite is set on the prefab before it is cloned, so each clone carries its own
			// letter.
			SpriteRenderer spriterender = buttonanswer.GetComponentInChildren<SpriteRenderer> ();
			getSprite (spriterender, list_mixword [i], sourceAnswer);
			listbutton[i] = Instantiate (buttonanswer, new Vector2 (position.x, position.y), transform.rotation);
			listbutton [i].name = list_mixword [i];
			listbutton [i].transform.SetParent (Answerparent.transform);

			Sequence mySequence = DOTween.Sequence ();
	
			mySequence.Append (listbutton[i].transform.DOScale (2.5f,0.225f));
			mySequence.Append (listbutton[i].transform.DOScale (1.9f,0.225f));
			mySequence.SetLoops (1, LoopType.Yoyo);
			// One button appears every 0.225 s, so all nine take about 2 s before isLoadingdone is
			// set.
			yield return new WaitForSeconds (0.225f);
			position = new Vector2 (position.x + 2, position.y);
			// Colliders stay off while buttons appear; EnebleButton turns them on once Update sees
			// loading done.
			listbutton [i].transform.GetComponent<Collider2D>().enabled = false;

		}
		isLoadingdone = true;
	}

	/// <summary>
	/// Relies on list_mixword being all null, as Start and removeoldData leave it, so mixword can
	/// find free slots.
	/// </summary>
	void  setAnserdata (){
		letters = new string[quesition.Length];
		for (int i = 0; i < quesition.Length; i++) {
			letters [i] = quesition [i].ToString ();
			positon = i;
			mixword ();
		}
		mixallword ();
	}

	/// <summary>
	/// Places the letter at letters[positon] into a random empty slot of the nine, retrying until it
	/// finds one. This recursion only ends if the word has at most nine letters, because a tenth
	/// letter can never find a free slot.
	/// </summary>
	void  mixword (){
		int random = UnityEngine.Random.Range (0, list_mixword.Length);
		if (list_mixword [random] == null) {
			list_mixword [random] = letters [positon];
		} else {
			mixword ();
		}

	}
	/// <summary>
	/// Filler letters come from indices 0 to 4 of listword, so empty slots only get A to E.
	/// </summary>
	void  mixallword (){
		for (int i = 0; i < list_mixword.Length; i++) {
			int random = UnityEngine.Random.Range (0, 5);
			if (list_mixword [i] == null) {
				list_mixword [i] = listword [random];
			}

		}
	}
				// Make resuft
	void  makeresuft (){
		// Words of three letters or fewer start at -1.5; each added letter moves the start 1 unit
		// left.
		position = new Vector2 (-1.5f, 2.8f);
		switch (quesition.Length) {
		case 4:
			position = new Vector2 (-3, 2.8f);
			break;
		case 5:
			position = new Vector2 (-4, 2.8f);
			break;
		case 6:
			position = new Vector2 (-5, 2.8f);
			break;
		case 7:
			position = new Vector2 (-6, 2.8f);
			break;
		case 8:
			position = new Vector2 (-7, 2.8f);
			break;
		case 9:
			position = new Vector2 (-8, 2.8f);
			break;
		}
		// Slots are 2.2 apart; a five-letter word puts them at -4, -1.8, 0.4, 2.6 and 4.8.
		listbuttonrefuft = new GameObject[quesition.Length];
		for (int i = 0; i < quesition.Length; i++) {
			SpriteRenderer sprite = button.GetComponentInChildren<SpriteRenderer> ();
			getSprite (sprite, quesition [i].ToString (), sourceResuft);
			listbuttonrefuft [i] = Instantiate (button, new Vector2 (position.x, position.y), transform.rotation);
			listbuttonrefuft [i].name = quesition [i].ToString ();
			listbuttonrefuft[i].transform.SetParent (Resuftparent.transform);
			position = new Vector2 (position.x + 2.2f, position.y);
		}
		
	}

	/// <summary>
	/// Scans the whole array and takes the last sprite whose name matches; with no match the
	/// renderer keeps its current sprite.
	/// </summary>
	void  getSprite (SpriteRenderer gamesprite, string name, Sprite [] source){
		foreach (Sprite sp in source) {
			if (sp.name == name) {
				gamesprite.sprite = sp;
			} 

		}
	}

	void  playsound (){
		audiocontroller.playSound (animalname);
	}
			// add and remove

	void  addResuft (){
		// Animal words, 30 in all. The longest here and in the other lists have nine letters,
		// which fills every answer slot.
		resuft.Add ("BEAR");
		resuft.Add ("BIRD");
		resuft.Add ("CAT");
		resuft.Add ("COWS");
		resuft.Add ("DOG");
		resuft.Add ("DOLPHIN");
		resuft.Add ("DONKEY");
		resuft.Add ("DUCK");
		resuft.Add ("EAGLE");
		resuft.Add ("ELEPHANT");
		resuft.Add ("FISH");
		resuft.Add ("FOX");
		resuft.Add ("FROG");
		resuft.Add ("GIRAFFE");
		resuft.Add ("HORSE");
		resuft.Add ("LION");
		resuft.Add ("MONKEY");
		resuft.Add ("MOSQUITO");
		resuft.Add ("MOUSE");
		resuft.Add ("OWL");
		resuft.Add ("PANDA");
		resuft.Add ("PENGUIN");
		resuft.Add ("PIG");
		resuft.Add ("PIGEON");
		resuft.Add ("ROOSTER");
		resuft.Add ("SHEEP");
		resuft.Add ("SQUIRREL");
		resuft.Add ("SWAN");
		resuft.Add ("TIGER");
		resuft.Add ("ZEBRA");
	}

	void  addResuft2	(){
		// Item words, 28 in all.
		resuft.Add ("BOOK");
		resuft.Add ("CANDLE");
		resuft.Add ("CHAIR");
		resuft.Add ("CHEST");
		resuft.Add ("CLIPPER");
		resuft.Add ("CLOCK");
		resuft.Add ("DESK");
		resuft.Add ("DOOR");
		resuft.Add ("FAN");
		resuft.Add ("FRAME");
		resuft.Add ("FRIDGE");
		resuft.Add ("INKPOT");
		resuft.Add ("KEY");
		resuft.Add ("KNIFE");
		resuft.Add ("LAMP");
		resuft.Add ("LOCK");
		resuft.Add ("NOTEBOOK");
		resuft.Add ("PAN");
		resuft.Add ("PEN");
		resuft.Add ("PENCIL");
		resuft.Add ("PHONE");
		resuft.Add ("PLATE");
		resuft.Add ("RULER");
		resuft.Add ("SHOWER");
		resuft.Add ("SOAP");
		resuft.Add ("TOASTER");
		resuft.Add ("VASE");
		resuft.Add ("WINDOW");
	}

	void  addResuft3	(){
		// People words, 14 in all.
		resuft.Add ("AUNT");
		resuft.Add ("BABY");
		resuft.Add ("BROTHER");
		resuft.Add ("DAUGHTER");
		resuft.Add ("FATHER");
		resuft.Add ("HUSBAND");
		resuft.Add ("MOTHER");
		resuft.Add ("NEPHEW");
		resuft.Add ("NIECE");
		resuft.Add ("PARENT");
		resuft.Add ("SISTER");
		resuft.Add ("SON");
		resuft.Add ("UNCLE");
		resuft.Add ("WIFE");

	}

	void  addResuft4	(){
		// Food words, 25 in all.
		resuft.Add ("APPLE");
		resuft.Add ("BANANA");
		resuft.Add ("BELLFRUIT");
		resuft.Add ("CARROT");
		resuft.Add ("CHERRY");
		resuft.Add ("CHILLY");
		resuft.Add ("GRAPE");
		resuft.Add ("GUAVA");
		resuft.Add ("JACKFRUIT");
		resuft.Add ("KIWI");
		resuft.Add ("LEMON");
		resuft.Add ("LITCHI");
		resuft.Add ("LONGAN");
		resuft.Add ("MANDARIN");
		resuft.Add ("MANGO");
		resuft.Add ("ORANGE");
		resuft.Add ("PAPAYA");
		resuft.Add ("PEACH");
		resuft.Add ("PEAR");
		resuft.Add ("PINEAPPLE");
		resuft.Add ("PLUM");
		resuft.Add ("POMELO");
		resuft.Add ("RAMBUTAN");
		resuft.Add ("SAPODILLA");
		resuft.Add ("TOMATO");
	}

	// Menu choise
	void  menuchoise (){
		// Kill(true) completes the gift wiggle before killing it, so the icon is not left rotated
		// while the panel is open.
		menuchoiseSequence.Kill (true);
		buttonmeu.GetComponent<tk2dButton> ().enabled = false;
		// click toggles between opening (0) and closing (1) the collection panel.
		switch (click) {
		case 0:
			loadcollection ();
			click = 1;
			break;
		case 1:
			closeCollection ();
			click = 0;
			break;
		}

	}
	/// <summary>
	/// Saves the panel position, slides it to local x 10.5 in 0.25 s and disables the UI and letter
	/// buttons while it is open.
	/// </summary>
	void  loadcollection (){
		oldcollectionposition = collection.position;
		var sequence = DOTween.Sequence ();
		sequence.Append (collection.DOLocalMoveX (10.5f, 0.25f, false));
		if (collection.transform.position.x == -10) {
			collection.gameObject.SetActive (true);

		}
		DisibleUi ();
		DisibleButton ();
	}
	/// <summary>
	/// Restarts the gift wiggle, slides the panel back to local x -12 and re-enables the UI, letter
	/// buttons and menu button.
	/// </summary>
	void  closeCollection (){
		menuchoiseSequence.Restart (true);
		var sequence = DOTween.Sequence ();
		sequence.Append (collection.DOLocalMoveX (-12f, 0.25f, false));

		EnebleUi ();
		EnebleButton ();
		buttonmeu.GetComponent<tk2dButton> ().enabled = true;
		int cache = PlayerPrefs.GetInt ("Cache");
	}
	// next animal

	public void  nextlevel (){
		// The 0.01 s wait inside Win defers the index change until the next frame.
		StartCoroutine (Win ());
	}
	IEnumerator Win (){
		yield return new WaitForSeconds (0.01f);
		// Advances the saved index of the current category; past its last word it wraps to 0 and
		// moves Cache to the next category, cycling 0, 1, 2, 3 and back to 0.
		int cache = PlayerPrefs.GetInt ("Cache");
		switch (cache) {
		case 0:
			index = index + 1;
			// For animals, index 29 becomes 30, which is above total 29, so Index_0 is saved as 0
			// and Cache becomes 1.
			if (index > total) {
				index = 0;
				PlayerPrefs.SetInt ("Cache", 1);
			}
			PlayerPrefs.SetInt ("Index_0", index);
			break;
		case 1:
			index = index + 1;
			if (index > total) {
				index = 0;
				PlayerPrefs.SetInt ("Cache", 2);
			}
			PlayerPrefs.SetInt ("Index_1", index);
			break;
		case 2:
			index = index + 1;
			if (index > total) {
				index = 0;
				PlayerPrefs.SetInt ("Cache", 3);
			}
			PlayerPrefs.SetInt ("Index_2", index);
			break;
		case 3:
			index = index + 1;
			if (index > total) {
				index = 0;
				PlayerPrefs.SetInt ("Cache", 0);
			}
			PlayerPrefs.SetInt ("Index_3", index);
			break;
		}
		StartCoroutine (nextanimal ());

	}

	/// <summary>
	/// The 1 s wait lets the fade from fadeOutIn cover the rebuild. The old round must be removed
	/// before init creates the new one.
	/// </summary>
	IEnumerator nextanimal(){
		yield return new WaitForSeconds (1f);
	
		removeoldData ();
		// Score is saved before init, which reads it back from PlayerPrefs.
		PlayerPrefs.SetInt ("score", score);
		init ();
		opengiftbox.prop.SetActive (true);
		if (isLoadingdone) {
			EnebleUi ();
		}
	}

	// Back to menu
	void  Backtomenu (){
		StartCoroutine (changescreen ("Menu"));
	}
	IEnumerator changescreen(string name){
		Resources.UnloadUnusedAssets ();
		// Waits the duration that BeginFade returns, then loads the scene by name.
		float fadeTime = 	gameObject.GetComponent<Fading> ().BeginFade (1);
		yield return new WaitForSeconds (fadeTime);
		Application.LoadLevel (name);
	}
	// Disible and Enable all UI
	void  DisibleUi (){
		// Turns off the tk2dButton on the sound, gift, back and menu icons; EnebleUi turns them
		// back on.
		soundicon.GetComponent<tk2dButton> ().enabled = false;
		gifticon.GetComponent<tk2dButton> ().enabled = false;
		backtomenuicon.GetComponent<tk2dButton> ().enabled = false;
		btn_menuchoise.GetComponent<tk2dButton> ().enabled = false;
	}

	/// <summary>
	/// Enables or disables only the Collider2D of each answer button, so buttons stay visible but
	/// take no touches.
	/// </summary>
	void  DisibleButton (){
		for (int i = 0; i < listbutton.Length; i++) {
			listbutton [i].transform.GetComponent<Collider2D> ().enabled = false;
		}
	}

	void  EnebleUi (){
		soundicon.GetComponent<tk2dButton> ().enabled = true;
		gifticon.GetComponent<tk2dButton> ().enabled = true;
		backtomenuicon.GetComponent<tk2dButton> ().enabled = true;
		btn_menuchoise.GetComponent<tk2dButton> ().enabled = true;
	}

	void  EnebleButton (){
		for (int i = 0; i < listbutton.Length; i++) {
			listbutton [i].transform.GetComponent<Collider2D> ().enabled = true;
		}
	}


	/// <summary>
	/// Tears down one round; nextanimal calls this before init so every object of the old round is
	/// destroyed first.
	/// </summary>
	public void removeoldData(){
		Destroy (destroy_paper);
		// Stops the repeating makepaper and playAnim calls started by AnimationWin.
		CancelInvoke ();
		for (int i = 0; i < list_mixword.Length; i++) {
			list_mixword [i] = null;
		}

		for (int i = 0; i < listbutton.Length; i++) {
			Destroy (listbutton [i]);
		}
		for (int j = 0; j < listbuttonrefuft.Length; j++) {
			Destroy (listbuttonrefuft [j]);
		}
		listResuft  = new List<GameObject> ();
		Destroy (game);
		// isfirt and isLoadingdone are reset so Update re-enables the UI only after the next
		// round's buttons finish loading.
		isfirt = true;
		isLoadingdone = false;
		btnwhite.SetActive (true);
		checknumberresuft = 0;
		countrepeat = 0;
		isLoadingdone = false;
		animalname = string.Empty;
		// A fourth win resets the score to 0 and saves it.
		if (score == 4) {
			score = 0;
			PlayerPrefs.SetInt ("score",score);
		}
	}

	/// <summary>
	/// Spawns one confetti piece at a random x within 10 units of tf_makepaper, under
	/// destroy_paper.
	/// </summary>
	public void  makepaper (){
		float paper_position = UnityEngine.Random.Range (tf_makepaper.position.x-10, tf_makepaper.position.x+10);
		// The integer Range excludes 17, so sprite indices run 0 to 16 and sourcepaper needs at
		// least 17 sprites.
		int index = UnityEngine.Random.Range (0, 17);
		paper.GetComponent<SpriteRenderer> ().sprite = sourcepaper [index];
		GameObject pap = Instantiate (paper,new Vector2(paper_position,tf_makepaper.position.y),Quaternion.identity);
		pap.transform.SetParent (destroy_paper.transform);
	}

	/// <summary>
	/// Sets "Comefrom" to 1 before fading to the "Collection" scene.
	/// </summary>
	void  load_collection (){
		PlayerPrefs.SetInt ("Comefrom", 1);
		StartCoroutine (changescreen ("Collection"));
	}

}
