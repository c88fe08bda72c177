/*
 * Runs one round of an animal-naming game: a prefab for the current animal is spawned, its letters
 * appear as pulsing sprite buttons, and an idle player gets a looping cursor hint. The round's
 * state lives in shared fields: index picks the name from resuft, score counts finished rounds,
 * and both are saved in PlayerPrefs between rounds. PlayAnimation marks a round as done. nextlevel
 * then either advances after a delay or, at score 4, drops a gift whose collection in destroygift
 * resets the score and advances. Advancing always calls removeolddata before init.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;
using System;
using System.Collections.Generic;

public class Tampet_GameController : MonoBehaviour
{
    public GameObject[] animal;
	public GameObject dirty;
	public GameObject game;
	public bool isplay = true;
	/// <summary>
	/// True until PlayAnimation first runs in a round, so scoring and the repeating playanim start
	/// once per round; removeolddata sets it back to true.
	/// </summary>
	private bool isrepeat = true;
	private int index;
	public Game2_Audiocontroller audiocontroller;
	public bool iswest = false;
	public int totaldirty;
	public bool isnextlevel = true;
	public bool iswin = false;
	/// <summary>
	/// Animal names in play order, indexed by index; Start appends them in uppercase, and they are
	/// lowercased for resource paths.
	/// </summary>
	public List<string> resuft;
	private Sequence mySequence;
	public Transform Cloud;
	public bool issuggest = false;
	public float startTime;
	public float time;
	private float time2;
	/// <summary>
	/// Start of a second timer, separate from startTime, that drives the smile pulse in Update.
	/// </summary>
	private float staTime2;
	private bool istween = false;
	private  Sequence menuchoiseSequence;
	public GameObject cusor;
	/// <summary>
	/// Counts loopAnim calls made while iswin is set; only the first three play the win sequence.
	/// </summary>
	private int countrepeat = 0;
	private int score = 0;
	public Sprite[] sourcesmile;
	public GameObject smile_light;
	private SpriteRenderer smilerender;
	public GameObject smile;
	public GameObject gift;
	private GameObject tf_gift;
	/// <summary>
	/// Container for falling paper; destroying it removes every paper parented to it.
	/// </summary>
	private GameObject destroyparen;
	private Sequence mySequence2;
	private GameObject gift_recive;
	public GameObject gifticon;
	private Vector2 position;
	private GameObject[] listbuttonrefuft;
	public Sprite[] sourceResuft;
	public GameObject button;
	public Transform tf_makepaper;
	public Sprite[] sourcepaper;
	public GameObject paper;
	public GameObject destroy;
	public Sequence mySequence3;
	public GameObject shower;
	public GameObject soap;
	public GameObject wiper;
	public GameObject control;
	public Sprite[] source_useicon;
	void Awake(){
	}
    void Start()
    {
		// The audio controller is looked up in the scene, so one must exist there before Start
		// runs.
		audiocontroller = (Game2_Audiocontroller)GameObject.FindObjectOfType(typeof(Game2_Audiocontroller));
		audiocontroller.playBackgroundaudio("game2_background");
		// resuft must be filled before init, which indexes it.
		addResuft ();
		init ();
		PlayerPrefs.SetInt ("Total", resuft.Count);
		Sequence sequence = DOTween.Sequence();
		// Cloud drifts to x = -20 over 100 seconds, then jumps back and repeats forever.
		sequence.Append(Cloud.DOMoveX(-20, 100));
		sequence.SetLoops(-1, LoopType.Restart);
    }

	public void init(){
		Resources.UnloadUnusedAssets ();
		smilerender = smile.GetComponent<SpriteRenderer> ();
		if (PlayerPrefs.HasKey ("score")) {
			score = PlayerPrefs.GetInt ("score");
		}
		iswin = false;
		// The saved Game2_Index must lie in 0..resuft.Count-1 because it indexes resuft directly;
		// for example, index 2 loads animal_game2/cat.
		index = PlayerPrefs.GetInt ("Game2_Index");
		game=Instantiate(Resources.Load("animal_game2/"+resuft[index].ToLower()) as GameObject,new Vector2(0,-2),Quaternion.identity);
		makeresuft ();
		animationcharacter ();
		// Letter buttons start hidden; loopAnim shows them once the round is played.
		for (int i = 0; i < listbuttonrefuft.Length; i++) {
			listbuttonrefuft [i].SetActive (false);
		}
		staTime2 = Time.time;
		startTime = Time.time;
	}
    // Update is called once per frame
	void Update () {
		// A click that hits a collider tagged animal replays that animal's sound.
		if(Input.GetMouseButtonUp(0)){
			Vector2 mousePos = Camera.main.ScreenToWorldPoint (Input.mousePosition);
			RaycastHit2D hit = Physics2D.Raycast (mousePos, Vector2.zero);  
			if (hit.collider != null) {
				GameObject g = hit.collider.gameObject;
				if (g.tag.Equals ("animal")) {
					string animalname = resuft [index].ToLower ();
					audiocontroller.playSound ("sound_"+animalname);
				}
			}
		}
		// Update sets the sprite for scores 0 to 3 on every frame; the score-4 sprite is set only
		// in PlayAnimation.
		if (score == 0) {
			smilerender.sprite = sourcesmile[0];
		}
		if (score == 1) {
			smilerender.sprite = sourcesmile[1];
		}else if(score == 2){
			smilerender.sprite = sourcesmile[2];
		}else if(score == 3){
			smilerender.sprite = sourcesmile[3];
		}
		time = Time.time - startTime;
		// After 5 seconds without a win, one hint is chosen by priority: dirt first, then soap
		// bubbles of either tag, then water. If none of these exist, no hint is made, but
		// issuggest still stays true.
		if (time >= 5 && !issuggest && !iswin) {
			issuggest = true;
			GameObject[] water = GameObject.FindGameObjectsWithTag ("water");
			GameObject[] dirt = GameObject.FindGameObjectsWithTag ("dirty");
			GameObject[] bubbles = GameObject.FindGameObjectsWithTag ("soapbubbles");
			GameObject[] bubblesdestroy = GameObject.FindGameObjectsWithTag ("soapbublesdestroy");
			if (dirt.Length != 0) {
				suggest1 ();
			} else if (bubbles.Length != 0 || bubblesdestroy.Length != 0) {
				suggest2 ();
			} else if (water.Length != 0) {
				suggest3 ();
			}
		}
		time2 = Time.time - staTime2;
		// After 3 idle seconds, four 0.5-second scale steps (2 seconds in all) run. Completion
		// restarts the timer, so a pulse starts about every 5 seconds.
		if (time2 > 3 && !istween) {
			istween = true;
			menuchoiseSequence = DOTween.Sequence();
			menuchoiseSequence.Append(smile.transform.DOScale(0.6f, 0.5f));
			menuchoiseSequence.Append(smile.transform.DOScale(0.5f, 0.5f));
			menuchoiseSequence.Append(smile.transform.DOScale(0.6f, 0.5f));
			menuchoiseSequence.Append(smile.transform.DOScale(0.5f, 0.5f));
			menuchoiseSequence.OnComplete(()=>{
				staTime2 = Time.time;
				istween = false;
			});
		}
	}

	public void PlayAnimation(){
		// With the collider off, Update's raycast no longer hits the animal during the
		// celebration.
		game.GetComponent<Collider2D> ().enabled = false;
		loopAnim();
		if (isrepeat) {
			isrepeat = false;
			InvokeRepeating ("playanim", 0, 1.2f);
			// Example: entering with score 3 gives 4, which shows sourcesmile[4] and spawns the
			// light; nextlevel then takes the gift path.
			score += 1;
			if (score == 1) {
				smilerender.sprite = sourcesmile[1];
			}else if(score == 2){
				smilerender.sprite = sourcesmile[2];
			}else if(score == 3){
				smilerender.sprite = sourcesmile[3];
			}else if(score == 4){
				smilerender.sprite = sourcesmile[4];
				GameObject lights = Instantiate(smile_light,smile.transform.position,Quaternion.identity);
				// Parented to game, so the light goes away when game is destroyed.
				lights.transform.SetParent(game.transform);
			}
		}
	}

	IEnumerator recivegift(){
		// The earlier paper container is removed and a new one is made at the origin for makepaper
		// to fill.
		Destroy(destroyparen);
		destroyparen = Instantiate (destroy, new Vector2 (0, 0), Quaternion.identity);
		yield return new WaitForSeconds(3.5f);
		CancelInvoke ("playanim");
		InvokeRepeating ("makepaper", 0, 0.1f);
		for (int i = 0; i < listbuttonrefuft.Length; i++) {
			listbuttonrefuft [i].SetActive (false);
		}
		game.SetActive (false);
		Destroy(tf_gift);
		// The previous gift is destroyed, and a new one drops from y = 10 to y = -5 in 0.5
		// seconds.
		tf_gift =Instantiate(gift,new Vector2(0,10),Quaternion.identity);
		Sequence mySequence1 = DOTween.Sequence();
		mySequence1.Append(tf_gift.transform.DOMoveY(-5f, 0.5f));
	}

	public void destroygift(){
		GameObject name = GameObject.Find("name");
		// Cancels every Invoke on this component, which includes the makepaper started by
		// recivegift.
		CancelInvoke ();
		// Needs an object named gift_ricive in the scene; it flies to the gifticon position.
		gift_recive = GameObject.Find ("gift_ricive");
		Sequence mySequence = DOTween.Sequence ();
		mySequence.Append (gift_recive.transform.DOMove (gifticon.transform.position, 0.5f));
		// The shrink steps are appended before the sequence starts, so they run after the move.
		if(name!=null){
			mySequence.Append(name.transform.DOScale(0.1f,0.5f));
		}
		mySequence.Append (gift_recive.transform.DOScale (0.001f, 0.5f));
		mySequence.OnComplete (()=>{
			if(name!=null){
				Destroy(name);		
			}
			// Resetting the saved score to 0 starts the count toward the gift again. The empty
			// placeholder objects keep tf_gift and destroyparen non-null for later Destroy and
			// SetParent calls.
			Destroy(destroyparen);
			score = 0;
			PlayerPrefs.SetInt("score", score);
			mySequence2.Kill(false);
			Destroy(tf_gift);
			tf_gift = new GameObject();
			StartCoroutine(click_next());
			destroyparen = new GameObject();
		});
	}

	void loopAnim(){
		for (int i = 0; i < listbuttonrefuft.Length; i++) {
			listbuttonrefuft [i].SetActive (true);
		}
		// With iswin set, only the first three calls play Animationwin; removeolddata resets
		// countrepeat.
		if (iswin) {
			countrepeat++;
			if (countrepeat < 4) {
				StartCoroutine (Animationwin ());
			}
		}
	}

	void sound_animalname(){
		string animalname = resuft[index].ToLower();
		audiocontroller.playSound (animalname.ToUpper());
	}

	/// <summary>
	/// The win sequence spans 2.5 seconds: the name at 0.5 s, a clap at 1.5 s, and the name again
	/// at 2.5 s.
	/// </summary>
	IEnumerator Animationwin(){
		string animalname = resuft[index].ToLower();
		yield return new WaitForSeconds (0.5f);
		audiocontroller.playSound (animalname.ToUpper());
		yield return new WaitForSeconds (1f);
		audiocontroller.playSound ("clap");
		yield return new WaitForSeconds (1f);
		audiocontroller.playSound (animalname.ToUpper());
	}

	void playanim(){
		string animalname = resuft[index].ToLower();
		Animator ani = game.GetComponent<Animator> ();
		ani.SetTrigger ("smile");
		ani.SetTrigger ("start");
		audiocontroller.playSound("sound_"+animalname);
	}

	void Backtomenu(){
		StartCoroutine (changescreen ("Menu"));
	}

	IEnumerator changescreen(string name){
		Resources.UnloadUnusedAssets ();
		// BeginFade(1) returns the fade duration, and the scene loads only after that wait.
		float fadeTime = gameObject.GetComponent<Fading>().BeginFade(1);
		yield return new WaitForSeconds(fadeTime);
		Application.LoadLevel (name);
	}

	public void removeolddata(){
		isrepeat = true;
		countrepeat = 0;
		// Destroy takes effect at the end of the frame, so game can still be used below to
		// re-enable its collider.
		Destroy (game);
		iswest = false;
		totaldirty = 0;
		for (int i = 0; i < listbuttonrefuft.Length; i++) {
			Destroy (listbuttonrefuft [i]);
		}
		CancelInvoke ();
		game.GetComponent<Collider2D> ().enabled = true;
		isplay = true;
	}

	public void nextlevel(){
		// Score 4 saves the IsGame flag and runs the gift flow instead of the plain advance.
		if (score == 4) {
			PlayerPrefs.SetInt ("IsGame", 1);
			StartCoroutine (recivegift ());
		} else {
			StartCoroutine (next ());
		}
	}

	IEnumerator click_next(){
		float fadeTime = gameObject.GetComponent<Fading>().BeginFade(1);
		yield return new WaitForSeconds(fadeTime);
		// isnextlevel is cleared after one advance, so later calls do nothing until it is set true
		// again.
		if (isnextlevel) {
			index += 1;
			// Wraps past the last name: with 30 names, index 29 becomes 30, which exceeds 29, so
			// it returns to 0.
			if (index > resuft.Count - 1) {
				index = 0;
			}
			PlayerPrefs.SetInt ("Game2_Index", index);
			// The old round is torn down before init builds the next one, because both use game
			// and listbuttonrefuft.
			removeolddata ();
			gameObject.GetComponent<Fading>().BeginFade(-1);
			init ();
			isnextlevel = false;
		}
	}

	IEnumerator next(){
		yield return new WaitForSeconds (5.5f);
		float fadeTime = gameObject.GetComponent<Fading>().BeginFade(1);
		yield return new WaitForSeconds(fadeTime);
		if (isnextlevel) {
			index += 1;
			if (index > resuft.Count - 1) {
				index = 0;
			}
			PlayerPrefs.SetInt ("Game2_Index", index);
			// Unlike click_next, this path saves the running score so init reloads it.
			PlayerPrefs.SetInt ("score", score);
			removeolddata ();
			gameObject.GetComponent<Fading>().BeginFade(-1);
			init ();
			isnextlevel = false;
		}
	}

	void addResuft(){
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

	void makeresuft(){
		// The start x depends on name length: lengths 4 to 9 start at -3 to -8, and any other
		// length keeps -1.5. Example: CAT starts at -1.5 and its letters land at -1.5, 0.7 and
		// 2.9.
		position = new Vector2 (-1.5f, 3);
		switch (resuft [index].Length) {
		case 4:
			position = new Vector2 (-3, 3);
			break;
		case 5:
			position = new Vector2 (-4, 3);
			break;
		case 6:
			position = new Vector2 (-5, 3);
			break;
		case 7:
			position = new Vector2 (-6, 3);
			break;
		case 8:
			position = new Vector2 (-7, 3);
			break;
		case 9:
			position = new Vector2 (-8, 3);
			break;
		default:
			break;
		}
		listbuttonrefuft = new GameObject[resuft [index].Length];
		for (int i = 0; i < resuft[index].Length;i++) {
			// The prefab's own sprite is changed before each Instantiate, so each copy takes the
			// letter set just before it; for BEAR that is B, E, A, then R.
			SpriteRenderer buttonSprite = button.GetComponent<SpriteRenderer> ();
			getSprite (buttonSprite, resuft [index][i].ToString(), sourceResuft);
			listbuttonrefuft [i] = Instantiate (button,new Vector2(position.x,position.y),transform.rotation);
			position = new Vector2 (position.x + 2.2f, position.y);
		}
	}

	void getSprite(SpriteRenderer gamesprite,string name,Sprite[] source){
		// Every sprite is checked and the last name match wins; with no match, the sprite keeps
		// its previous letter.
		foreach (Sprite sprite in source) {
			if (sprite.name == name) {
				gamesprite.sprite = sprite;	
			}
		}
	}

	void animationcharacter(){
		for (int i = 0; i < listbuttonrefuft.Length; i++) {
			// Each letter loops from scale 3 to 2.2, one second per cycle; mySequence keeps only
			// the last letter's sequence.
			mySequence = DOTween.Sequence();
			mySequence.Append(listbuttonrefuft[i].transform.DOScale(3f, 0.5f));
			mySequence.Append(listbuttonrefuft[i].transform.DOScale(2.2f, 0.5f));
			mySequence.SetLoops(-1, LoopType.Restart);
		}
	}

	public void makepaper(){
		// Random x within 10 units either side of tf_makepaper; the integer Random.Range(0, 15)
		// excludes 15, so sourcepaper needs at least 15 sprites.
		float posx = UnityEngine.Random.Range (tf_makepaper.position.x - 10, tf_makepaper.position.x + 10);
		int indexpaper = UnityEngine.Random.Range (0, 15);
		paper.GetComponent<SpriteRenderer>().sprite = sourcepaper[indexpaper];
		GameObject paper_ran = Instantiate(paper,new Vector2(posx,tf_makepaper.position.y),Quaternion.identity);
		// Parenting under destroyparen lets recivegift and destroygift clear all papers at once.
		paper_ran.transform.SetParent (destroyparen.transform);
	}


	private void load_collection(){
		PlayerPrefs.SetInt ("Comefrom", 2);
		StartCoroutine (changescreen ("Collection"));
	}

	private void suggest1(){
		GameObject posdirty = GameObject.FindGameObjectWithTag ("dirty");
		// The cursor spawns at the soap with icon 0 and moves to the first dirt object every 2
		// seconds, in a loop; parenting it to game removes it when game is destroyed.
		control = Instantiate (cusor, soap.transform.position, Quaternion.identity);
		control.transform.GetChild (0).GetComponent <SpriteRenderer> ().sprite = source_useicon [0];
		control.transform.SetParent (game.transform);
		mySequence3 = DOTween.Sequence();
		mySequence3.Append(control.transform.DOMove(posdirty.transform.position, 2f));
		mySequence3.SetLoops(-1, LoopType.Restart);
	}

	private void suggest2(){
		GameObject posbubble = GameObject.FindGameObjectWithTag ("soapbubbles");
		// Falls back to the other bubble tag, since Update picks this hint when either tag exists.
		if (posbubble == null) {
			posbubble = GameObject.FindGameObjectWithTag ("soapbublesdestroy");
		}
		control = Instantiate (cusor, shower.transform.position, Quaternion.identity);
		control.transform.GetChild (0).GetComponent <SpriteRenderer> ().sprite = source_useicon [1];
		control.transform.SetParent (game.transform);
		mySequence3 = DOTween.Sequence();
		mySequence3.Append(control.transform.DOMove(posbubble.transform.position, 2f));
		mySequence3.SetLoops(-1, LoopType.Restart);
	}

	private void suggest3(){
		GameObject poswater = GameObject.FindGameObjectWithTag ("water");
		// The water hint starts at the wiper and uses icon 2.
		control = Instantiate (cusor, wiper.transform.position, Quaternion.identity);
		control.transform.GetChild (0).GetComponent <SpriteRenderer> ().sprite = source_useicon [2];
		control.transform.SetParent (game.transform);
		mySequence3 = DOTween.Sequence();
		mySequence3.Append(control.transform.DOMove(poswater.transform.position, 2f));
		mySequence3.SetLoops(-1, LoopType.Restart);
	}
}
