/*
 * Runs one letter round at a time. Init loads the prefab for the current letter from Resources,
 * spreads its first three children over two padding transforms, and plays the letter and food
 * names. Update polls objects tagged "character". When none remain, it starts the celebration and
 * nextlevel. nextlevel raises the score, then fades to the next letter. At a score of 4 it shows a
 * gift instead, and clicknext resets the score and advances. The letter index and score persist in
 * PlayerPrefs between rounds, and a hint tween appears five seconds into a round.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;

public class Game4_GameController : MonoBehaviour {
	/// <summary>
	/// Position in listchacracter of the current round. It is stored under "Game4_Index", and Init
	/// reads it back from there.
	/// </summary>
	int index;
	/// <summary>
	/// Lets nextlevel start only once per round; removeolddata sets it back to true.
	/// </summary>
	public bool isnext=true;
	/// <summary>
	/// Lets the celebration effects start only once per round; removeolddata resets it.
	/// </summary>
	bool isinstane=true;
	/// <summary>
	/// Blocks food taps while the food bounces and for 0.5 s afterwards.
	/// </summary>
	bool isclick=true;

	bool win;
	GameObject game;
	Game4_AudioController audiocontroller;
	public GameObject mutistar;
	public bool islastindex;
	GameObject mutil;

	/// <summary>
	/// Filled by addCharater; each entry names a prefab under "characrer/" and, uppercased, a
	/// sound.
	/// </summary>
	public List<string>listchacracter ;

	public GameObject[] chacracter;

	public GameObject paper;
	public Transform tf_makepaper;

	GameObject go_character;
	GameObject go_food;
	GameObject go_characters;

	public GameObject ef_light;
	GameObject light;
	public Transform character_parent;

	/// <summary>
	/// addCharater must run before Init, because Init indexes into the list.
	/// </summary>
	void Start () {
		audiocontroller = (Game4_AudioController)GameObject.FindObjectOfType (typeof(Game4_AudioController));
		audiocontroller.playBackgroundaudio ("background_game4");
		addCharater ();
		Init();
	}

	float time2=0;
	float staTime2=0;
	bool istween=false;
	Sequence menuchoiseSequence;
	public bool issuggest;
	public float startTime = 0.0f;
	public float time;

	public Sprite[] sourceSpiteanim;
	public List<GameObject>listpaper;
	public Sprite[] sourcesmile;
	public GameObject smile_light;
	SpriteRenderer smilerender;
	public GameObject smile;
	public GameObject gift;
	int score;
	GameObject smileligt_destroy;
	GameObject gift_recive;
	public GameObject gifticon;
	GameObject tf_gift;
	GameObject destroyparen;
	public GameObject destroy;
	public Transform paddingleft;
	public Transform paddingright;
	public GameObject controler;
	public Sequence suggestSequen;
	public GameObject control;
	void Update () {
		// Scores 0 to 3 pick the smile sprite every frame. A score of 4 matches no branch, so the
		// sprite nextlevel set stays.
		if (score == 0) {
			smilerender.sprite = sourcesmile [0];
		}
		if (score == 1) {
			smilerender.sprite = sourcesmile [1];
		}else if (score == 2) {
			smilerender.sprite = sourcesmile [2];
		}else if (score == 3) {
			smilerender.sprite = sourcesmile [3];
		}

		// While the count stays 0, win is set again every frame, so the isinstane and isnext flags
		// are what keep the effects and nextlevel to one run.
		chacracter = GameObject.FindGameObjectsWithTag ("character");
		if (chacracter.Length == 0) {
			win = true;
		}
		if (chacracter.Length == 1) {
			islastindex = true;
		}

		if (win) {
			win = false;
			if (isinstane) {
				StartCoroutine(soundend());
				isinstane = false;
				mutil = Instantiate (mutistar, new Vector3 (-1.0f, -1.0f, 10.0f),Quaternion.identity);
				audiocontroller.playSound ("clap");
				// Confetti spawns every 0.1 s until a CancelInvoke in nextlevel or
				// click_nextlevel.
				InvokeRepeating("makepaper",0.0f,0.1f);

				// Stops food taps during the celebration.
				go_food.GetComponent<Collider2D>().enabled=false;
			}

			if (isnext) {
				isnext = false;
				StartCoroutine (nextlevel ());

			}

		}

		if (Input.GetMouseButtonUp (0) && isclick) {
			// A raycast with a zero direction returns the collider under the released pointer, if
			// any.
			Vector2 position = Camera.main.ScreenToWorldPoint (Input.mousePosition);
			RaycastHit2D hit = Physics2D.Raycast (position, Vector2.zero);

			if (hit.collider != null) {
				GameObject go = hit.collider.gameObject;
				if (go.tag == "food") {
					isclick=false;

					StartCoroutine(playname());

					food_correct ();
				}
			}


		}

		// Seconds since Init; the hint fires once, because only Init clears issuggest, and
		// nextlevel sets it first.
		time = Time.time - startTime;
		if (time >= 5.0f && !issuggest && !win) {
			issuggest = true;
			suggest ();
		}

		// Runs a 2 s pulse, then OnComplete restarts the 3 s wait, so the smile pulses about every
		// 5 s; istween keeps one sequence alive.
		time2 = Time.time - staTime2;
		if (time2 > 3.0f && !istween) {
			istween=true;
			menuchoiseSequence = DOTween.Sequence ();
			menuchoiseSequence.Append (smile.transform.DOScale (0.6f, 0.5f));
			menuchoiseSequence.Append (smile.transform.DOScale (0.5f, 0.5f));
			menuchoiseSequence.Append (smile.transform.DOScale (0.6f, 0.5f));
			menuchoiseSequence.Append (smile.transform.DOScale (0.5f, 0.5f));
			menuchoiseSequence.OnComplete (() =>{
				staTime2 = Time.time;
				istween=false;

			});
		}
	}

	public void makepaper(){
		
		// One piece per call, within 10 units either side of tf_makepaper. It is parented under
		// destroyparen so one Destroy clears it.
		float centerx = tf_makepaper.position.x;
		float posx = UnityEngine.Random.Range(centerx - 10.0f,centerx + 10.0f);
	
		GameObject tf = Instantiate (paper, new Vector2 (posx, tf_makepaper.position.y),Quaternion.identity);
		int indexpaper = UnityEngine.Random.Range (0, 17);
		// Range's int upper bound is exclusive, so index 0 to 16 needs at least 17 sprites.
		tf.GetComponent<SpriteRenderer>().sprite = sourceSpiteanim [indexpaper];
		tf.transform.SetParent (destroyparen.transform);
	}
	/// <summary>
	/// The outer scale bounce loops forever. The OnStart callback builds the jump-and-spin
	/// sequence, which also loops forever.
	/// </summary>
	void tweenCharacter(){
		
		Sequence mySequence = DOTween.Sequence ();
		mySequence.Append (go_character.transform.DOScale(0.8f,0.1f));
		mySequence.Append (go_character.transform.DOScale(1.0f,0.5f));
		mySequence.Append (go_character.transform.DOScale(1.0f,1.5f));
		 
		
		mySequence.OnStart (() => {
			Sequence mySequence1 = DOTween.Sequence ();
			mySequence1.Append (go_character.transform.DOLocalMoveY(-1.0f,0.1f));
			mySequence1.Append (go_character.transform.DOLocalMoveY(1.5f,0.5f));
			mySequence1.Append (go_character.transform.DORotate(new Vector3(0.0f,180.0f,0.0f),0.25f));
			mySequence1.Append (go_character.transform.DORotate(new Vector3(0.0f,360.0f,0.0f),0.25f));
			mySequence1.Append (go_character.transform.DOLocalMoveY(-1.0f,1.0f));
			mySequence1.SetLoops(-1);
		});

		mySequence.SetLoops (-1);
	
	}

	IEnumerator nextlevel(){
		issuggest = true;
		// Index 4 in sourcesmile requires at least five sprites.
		score = score + 1;

		if (score == 1) {
			smilerender.sprite = sourcesmile [1];
		} else if (score == 2) {
			smilerender.sprite = sourcesmile [2];
		} else if (score == 3) {
			smilerender.sprite = sourcesmile [3];
		}else if (score == 4) {
			smilerender.sprite = sourcesmile [4];
			smileligt_destroy = Instantiate (smile_light, smile.transform.position,Quaternion.identity);
		}

		// After 0.2 s, the light, character and group animations run for 5 s before the confetti
		// stops.
		yield return new WaitForSeconds (0.2f);
		light = Instantiate (ef_light, go_food.transform.position, Quaternion.identity);
		light.transform.SetParent (game.transform);
		tweenCharacter ();
		food_correctAll ();
		yield return new WaitForSeconds (5.0f);
		CancelInvoke ();
		// At 4 the round objects hide and the gift appears; advancing waits for clicknext.
		if (score == 4) {
			game.SetActive (false);
			go_food.SetActive (false);
			go_character.SetActive (false);
			go_characters.SetActive (false);
			StartCoroutine (recivegift ());

		} else {
			// Score is saved so the smile meter survives a scene reload; it is saved here, not before
			// the gift, so a 4 never outlives a gift that was not collected.
			PlayerPrefs.SetInt ("score", score);
			listpaper = new List<GameObject> ();
			float fadeTime = gameObject.GetComponent<Fading> ().BeginFade (1);


			// Runs after the fade-out. Example: index 25 ("Z") becomes 26, which is over Count - 1
			// = 25, so it wraps to 0.
			yield return new WaitForSeconds (fadeTime);
			index = index + 1;
			if (index > listchacracter.Count - 1) {
				index = 0;
			}
			PlayerPrefs.SetInt ("Game4_Index", index);
			// Destroys the old round before Init builds the new one; destroyparen is destroyed
			// first so Init can make a fresh confetti container.
			removeolddata ();
			gameObject.GetComponent<Fading> ().BeginFade (-1);
			Destroy (destroyparen);
			Init ();
		}

	}
	public void clicknext(){
		// Persists 0 so Init, which reloads "score", starts the smile meter over.
		score = 0;
		PlayerPrefs.SetInt ("score", score);
		StartCoroutine (click_nextlevel ());
		Destroy (destroyparen);
	}
	/// <summary>
	/// Moves the gift to gifticon, shrinks the name and the gift, then fades and advances the
	/// letter like nextlevel.
	/// </summary>
	IEnumerator click_nextlevel(){
		CancelInvoke ();
		GameObject tf = GameObject.Find("name");
		gift_recive = GameObject.Find("gift_ricive");
		Sequence mySequence5 = DOTween.Sequence ();
		mySequence5.Append (gift_recive.transform.DOMove(gifticon.transform.position,0.5f));
		// Steps appended before the sequence starts run after the move to the icon, shrinking the
		// name and the gift in turn.
		if(tf != null)
			mySequence5.Append (tf.transform.DOScale(0.1f,0.5f));

		mySequence5.Append (gift_recive.transform.DOScale(0.001f,0.5f));
		mySequence5.OnComplete (() => {

			if(tf != null)
				Destroy (tf);


			Sequence mySequence2 = DOTween.Sequence ();
			Destroy(tf_gift);
			for(int i = listpaper.Count-1; i >= 0; i--)
			{
				Destroy(listpaper[i]);
			}

		});

	
		// This new list is what the OnComplete callback above reads, since that callback runs 1.5
		// s or more later.
		listpaper = new List<GameObject> ();
		float fadeTime = gameObject.GetComponent<Fading> ().BeginFade (1);


		yield return new WaitForSeconds (fadeTime);
		index = index + 1;
		if (index > listchacracter.Count - 1) {
			index = 0;
		}
		PlayerPrefs.SetInt ("Game4_Index", index);
		removeolddata ();
		gameObject.GetComponent<Fading> ().BeginFade (-1);
		Init ();

	}

	/// <summary>
	/// Sets "IsGame" to 3, restarts the confetti, drops the gift from y 10 to y -5 in 0.5 s, and
	/// removes the smile light.
	/// </summary>
	IEnumerator recivegift(){
		PlayerPrefs.SetInt ("IsGame", 3);
		yield return new WaitForSeconds (0.0001f);
		InvokeRepeating("makepaper",0.0f,0.1f);
		tf_gift  =	Instantiate (gift,new Vector2(0.0f,10.0f),Quaternion.identity);
		Sequence mySequence1 = DOTween.Sequence ();
		mySequence1.Append (tf_gift.transform.DOMoveY (-5.0f,0.5f));
		mySequence1.OnComplete (() => {

			Sequence mySequence2= DOTween.Sequence ();
			mySequence2.SetLoops(-1);
		});
		Destroy (smileligt_destroy);


	}
	/// <summary>
	/// Order matters. Score and index come from PlayerPrefs, the hint timer resets, and the prefab
	/// must have character, food and group as children 0, 1 and 2.
	/// </summary>
	void Init() {
		if (PlayerPrefs.HasKey ("score")) {
			score = PlayerPrefs.GetInt ("score");
		}



		issuggest = false;
		startTime = Time.time;
		destroyparen = Instantiate (destroy, new Vector2(0,0),Quaternion.identity);
		smilerender = smile.GetComponent<SpriteRenderer> ();
		Resources.UnloadUnusedAssets ();
		// GetInt returns 0 for a missing key, so a first run starts at "A".
		this.index = PlayerPrefs.GetInt ("Game4_Index");
		game = Instantiate (Resources.Load ("characrer/" + listchacracter [this.index]), new Vector2(-1.0f,-1.0f), Quaternion.identity) as GameObject;
		game.transform.SetParent (this.character_parent);
		go_character = game.transform.GetChild (0).gameObject; 
		go_food = game.transform.GetChild (1).gameObject; 
		go_food.transform.localScale = new Vector3 (1.2f, 1.2f, 1.0f);
		go_characters = game.transform.GetChild (2).gameObject; 

		// Reparenting takes the children out of game, which is why removeolddata destroys each one
		// separately.
		go_character.transform.SetParent (paddingleft.transform);
		go_food.transform.SetParent (paddingright.transform);
		go_characters.transform.SetParent (paddingright.transform);

		StartCoroutine(playname ());

		// The food keeps pulsing between scales 1.3 and 1.2 until it is destroyed.
		Sequence mySequence = DOTween.Sequence ();
		mySequence.Append (go_food.transform.DOScale(1.3f,0.5f));
		mySequence.Append (go_food.transform.DOScale(1.2f,0.5f));
		mySequence.SetLoops (-1);
	}
	void playsound(){
		// The sound key is the letter, uppercased.
		audiocontroller.playSound (listchacracter [index].ToUpper());
	}
	void playsound_name(){
		// The sound key is the food object's name, uppercased.
		audiocontroller.playSound (go_food.name.ToUpper());
	}
	/// <summary>
	/// Plays letter, food, letter, food; the last sound starts 4 s after the call.
	/// </summary>
	IEnumerator soundend(){
		yield return new WaitForSeconds (0.5f);
		audiocontroller.playSound (listchacracter [index].ToUpper());
		yield return new WaitForSeconds (1.0f);
		audiocontroller.playSound (go_food.name.ToUpper());
		yield return new WaitForSeconds (1.0f);
		yield return new WaitForSeconds (0.5f);
		audiocontroller.playSound (listchacracter [index].ToUpper());
		yield return new WaitForSeconds (1.0f);
		audiocontroller.playSound (go_food.name.ToUpper());
	}
	/// <summary>
	/// The letter plays at 0.5 s and the food at 1.5 s.
	/// </summary>
	IEnumerator playname(){
		yield return new WaitForSeconds (0.5f);
		audiocontroller.playSound (listchacracter [index].ToUpper());
		yield return new WaitForSeconds (1.0f);
		audiocontroller.playSound (go_food.name.ToUpper());
	}



	/// <summary>
	/// Moves the food to world y 0 and then y -2, 0.75 s in all; taps unlock 0.5 s later.
	/// </summary>
	public void food_correct(){
		Sequence mySequence = DOTween.Sequence ();
		mySequence.Append (go_food.transform.DOMoveY(0.0f,0.5f));
		mySequence.Append (go_food.transform.DOMoveY(-2.0f,0.25f));
		mySequence.OnComplete (() => {
			StartCoroutine(waiterisclick());
		});
	}
	IEnumerator waiterisclick(){
		yield return new WaitForSeconds (0.5f);
		isclick = true;
	}
	public void food_correctAll(){
		Sequence mySequence = DOTween.Sequence ();
		mySequence.Append (go_characters.transform.DOScale (0.8f, 0.5f));
		mySequence.Append (go_characters.transform.DOScale (0.9f, 0.5f));
		mySequence.SetLoops (-1);
	}
	/// <summary>
	/// Clears the per-round flags and destroys the round objects and effects before the next Init.
	/// </summary>
	void removeolddata(){
		islastindex = false;
		isnext = true;
		Destroy (game);
		Destroy (go_food);
		Destroy (go_characters);
		Destroy (go_character);
		isinstane = true;
		Destroy (mutil);
		Destroy (light);
	}

	void Backtomenu(){
		StartCoroutine (changescreen ("Menu"));
	}
	/// <summary>
	/// Unloads assets, waits out the fade returned by BeginFade, then loads the named scene.
	/// </summary>
	IEnumerator changescreen(string name){
		Resources.UnloadUnusedAssets ();
		float fadeTime = gameObject.GetComponent<Fading> ().BeginFade (1);
		yield return new WaitForSeconds (fadeTime);
		Application.LoadLevel (name);
	}

	void addCharater(){
		listchacracter.Add ("A");
		listchacracter.Add ("B");
		listchacracter.Add ("C");
		listchacracter.Add ("D");
		listchacracter.Add ("E");
		listchacracter.Add ("F");
		listchacracter.Add ("G");
		listchacracter.Add ("H");
		listchacracter.Add ("I");
		listchacracter.Add ("J");
		listchacracter.Add ("K");
		listchacracter.Add ("L");
		listchacracter.Add ("M");
		listchacracter.Add ("N");
		listchacracter.Add ("O");
		listchacracter.Add ("P");
		listchacracter.Add ("Q");
		listchacracter.Add ("R");
		listchacracter.Add ("S");
		listchacracter.Add ("T");
		listchacracter.Add ("U");
		listchacracter.Add ("V");
		listchacracter.Add ("W");
		listchacracter.Add ("X");
		listchacracter.Add ("Y");
		listchacracter.Add ("Z");
	}

	/// <summary>
	/// Records 4 under "Comefrom" before opening the Collection scene.
	/// </summary>
	void load_collection(){
		PlayerPrefs.SetInt ("Comefrom", 4);
		StartCoroutine (changescreen ("Collection"));
	}

	void suggest(){
		// Only objects whose name matches the first found "character" get a hint; findable once,
		// so with none tagged piece.name would throw.
		GameObject[] slots= GameObject.FindGameObjectsWithTag ("characterresuft");
		GameObject piece = GameObject.FindGameObjectWithTag ("character");
		for (int i = 0; i < slots.Length; i++) {
			if (slots [i].name == piece.name) {
				// The hint uses the sprite "Character_Sprite/<piece name>".
				Sprite sprite = Resources.Load <Sprite> ("Character_Sprite/" + piece.name);
				control = Instantiate (controler, piece.transform.position, Quaternion.identity);
				control.transform.GetChild (0).transform.localScale = new Vector3 (0.7f, 0.7f, 1.0f);
				control.transform.GetChild (0).GetComponent <SpriteRenderer>().sprite = sprite;

				suggestSequen = DOTween.Sequence ();
				// Moves the hint to the matching slot over 2 s, restarting forever; control and
				// suggestSequen keep only the last one created.
				suggestSequen.Append (control.transform.DOMove (slots [i].transform.position, 2.0f));
				suggestSequen.SetLoops (-1);
			}
		}
	}
}
