/*
 * A ten-item counting round. Each tap on a "pencil"-tagged collider moves that object into the
 * next slot of a row, raises Game3_Controller.totalcount, and plays the sound and shows the number
 * object that match the new count. Update does all the per-frame work: it sets the smile and
 * remaining-count sprites, shows an idle hint, handles taps and pulses the smile. When the count
 * hits 10, InitanimaionWin raises score and calls nextlevel. nextlevel either resets the round
 * through the controller's Fading and data calls or, at score 4, starts recivegift, whose confetti
 * and gift stay until destroygift resets score and the round.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
public class Game3_ClickObeject : MonoBehaviour
{
    /// <summary>
    /// Filled by addposition in Start and indexed by gamecontroller.totalcount, so slot order
    /// matches tap order.
    /// </summary>
    public List<Vector2> Listposition = new List<Vector2>();
    Game3_Controller gamecontroller;
    Game3_Audiocontroller audiocontroller;
    public GameObject[] sourcenumber;
    GameObject[] suggest;
    float startTime;
    float time;
    public List<GameObject> listgameobeject;
    Sequence mySequencex;
    bool iswin;
    public SpriteRenderer totalnumber;
    public Sprite[] sourcesprite;
    /// <summary>
    /// Counts down as pencils are taken; Update shows the sprite whose name equals its digits, e.g.
    /// after three taps total is 7 and the sprite named "7" is shown.
    /// </summary>
    int total = 10;
    GameObject shownumber;
    /// <summary>
    /// Makes the win fire once per round; the reset coroutines set it back to true.
    /// </summary>
    bool isplay=true;
    public int score;
    bool issuggest;
    GameObject numberpopup;
    GameObject suggestrd;
    float time2;
    float staTime2;
    bool istween;
    Sequence menuchoiseSequence;
    int z;
    public Sprite[] sourcesmile;
    public GameObject smile_light;
    SpriteRenderer smilerender;
    public GameObject smile;
    public GameObject gift;
    GameObject smileligt_destroy;
    GameObject destroyparen;
    public GameObject destroy;
    GameObject tf_gift;
    GameObject gift_recive ;
    public GameObject gifticon;
    public Transform tf_makepaper;
    public Sprite[] sourcepaper;
    public GameObject paper ;
    void Start()
    {
        gamecontroller = FindObjectOfType<Game3_Controller>();
        audiocontroller = FindObjectOfType<Game3_Audiocontroller>();
        addposition();
        startTime = Time.time;
        smilerender = smile.GetComponent<SpriteRenderer>();
        staTime2 = Time.time;
        
    }
    // Update is called once per frame
    void Update()
    {
        // Score 4 matches no branch here, so the sprite set by InitanimaionWin for score 4 stays
        // shown.
        if (score == 0)
        {
            smilerender.sprite = sourcesmile[0];
        }
        if (score == 1)
        {
            smilerender.sprite = sourcesmile[1];

        }
        else if (score == 2)
        {
            smilerender.sprite = sourcesmile[2];
        }
        else if (score == 3)
        {
            smilerender.sprite = sourcesmile[3];
        }
        getSprite(total.ToString(), sourcesprite);
        time = Time.time - startTime;
        // After 5 s with no tap, one random pencil pulses between scale 2 and 0.8 forever.
        // issuggest stops a new hint starting every frame; if no pencils remain it stays true
        // until a tap or a reset.
        if (time >= 5 && !issuggest)
        {
            issuggest = true;
            suggest = GameObject.FindGameObjectsWithTag("pencil");
            if (suggest.Length != 0)
            {
                int a = Random.Range(0, suggest.Length);
                suggestrd = suggest[a];
                mySequencex = DOTween.Sequence();
                mySequencex.Append(suggest[a].transform.DOScale(2, 0.5f));
                mySequencex.Append(suggest[a].transform.DOScale(0.8f, 0.5f));
                mySequencex.SetLoops(-1);
            }
        }
        if (Input.GetMouseButtonUp(0))
        {
            // A zero-direction raycast from the world point picks the collider under the pointer
            // at mouse release.
            Vector2 mousePos2D = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            RaycastHit2D hit = Physics2D.Raycast(mousePos2D, Vector2.zero);
            if (hit.collider != null)
            {
                // The looping hint is killed and the hinted pencil scales back to 0.8 on its own;
                // suggestrd is cleared so that later taps leave it alone.
                if (suggestrd!= null)
                {
                    suggestrd.transform.DOScale(0.8f, 0.5f);
                    mySequencex.Kill();
                    suggestrd = null;
                }
                // Any collider hit restarts the idle timer, pencil or not.
                issuggest = false;
                startTime = Time.time;
                GameObject obj = hit.collider.gameObject;

                if (obj.tag == "pencil")
                {
                    // Only one number popup exists at a time.
                    if (numberpopup != null)
                    {
                        Destroy(numberpopup);
                    }

                    // Retagging takes the pencil out of the hint search; its collider is disabled
                    // below so it can't be counted twice.
                    obj.tag = "nothing";
                    Sequence mySequence = DOTween.Sequence();
                    // The slot index is read before the increment. For the first tap, slot 0 at
                    // (-5, -6) is used, then the count becomes 1 and the sound and number object
                    // named "1" are chosen.
                    mySequence.Append(obj.transform.DOLocalMove(Listposition[gamecontroller.totalcount], 0.225f, false));
                    mySequence.Append(obj.transform.DOScale(0.5f, 0.5f));
                    gamecontroller.totalcount += 1;
                    audiocontroller.playSound(gamecontroller.totalcount.ToString());
                    obj.GetComponentInChildren<SpriteRenderer>().sortingOrder = 4;
                    getNumber(gamecontroller.totalcount.ToString());
                    numberpopup = Instantiate(shownumber, new Vector2(0, 0), Quaternion.identity);
                    listgameobeject.Add(obj);
                    total = total - 1;

                    obj.GetComponent<Collider2D>().enabled = false;
                }
            }
            // Checked on every mouse release, even with no hit; isplay keeps the win to one per
            // round.
            if (gamecontroller.totalcount == 10 && isplay)
            {
                iswin = true;
                isplay = false;
                animationwin();
            }
        }
        time2 = Time.time - staTime2;
        // The smile pulses 0.6/0.5 twice over 2 s. OnComplete restarts the 3 s timer, so pulses
        // start about 5 s apart.
        if (time2 > 3 && !istween)
        {
            istween = true;
            menuchoiseSequence = DOTween.Sequence();
            menuchoiseSequence.Append(smile.transform.DOScale(0.6f, 0.5f));
            menuchoiseSequence.Append(smile.transform.DOScale(0.5f, 0.5f));
            menuchoiseSequence.Append(smile.transform.DOScale(0.6f, 0.5f));
            menuchoiseSequence.Append(smile.transform.DOScale(0.5f, 0.5f));
            menuchoiseSequence.OnComplete(() => {
                staTime2 = Time.time;
                istween = false;
            });
        }
    }
    /// <summary>
    /// Searches by exact name; the last match wins, and with no match shownumber keeps its earlier
    /// value.
    /// </summary>
    void getNumber(string name)
    {
        foreach (var item in sourcenumber)
        {
            if (item.name == name)
            {
                shownumber = item;
            }
        }
    }
    void addposition()
    {
        Listposition.Add(new Vector2(-5f, -6f));
        Listposition.Add(new Vector2(-4, -6f));
        Listposition.Add(new Vector2(-3f, -6f));
        Listposition.Add(new Vector2(-2, -6f));
        Listposition.Add(new Vector2(-1f, -6f));
        Listposition.Add(new Vector2(0f, -6f));
        Listposition.Add(new Vector2(1f, -6f));
        Listposition.Add(new Vector2(2f, -6f));
        Listposition.Add(new Vector2(3f, -6f));
        Listposition.Add(new Vector2(4f, -6f));

    }
    /// <summary>
    /// Update sets iswin just before this call; InitanimaionWin clears it at once.
    /// </summary>
    void animationwin()
    {
        if (iswin)
        {
            PlayerPrefs.SetInt("IsGame", 2);
            StartCoroutine(InitanimaionWin());
        }
    }
    /// <summary>
    /// Waits 1 s, shows the controller's result buttons and sound, then raises score. At 4 it shows
    /// the last smile sprite and spawns a light on the smile, which recivegift destroys later.
    /// </summary>
    IEnumerator InitanimaionWin()
    {
        iswin = false;
        yield return new WaitForSeconds(1);
        gamecontroller.active_listbuttonresuft();
        gamecontroller.playitemssound();
        score += 1;
        if (score == 1)
        {
            smilerender.sprite = sourcesmile[1];
        }
        else if (score == 2)
        {
            smilerender.sprite = sourcesmile[2];
        }
        else if (score == 3)
        {
            smilerender.sprite = sourcesmile[3];
        }
        else if (score == 4)
        {
            smilerender.sprite = sourcesmile[4];
            smileligt_destroy = Instantiate(smile_light, smile.transform.position, Quaternion.identity);
        }
        StartCoroutine(nextlevel());
    }
    /// <summary>
    /// Hides the result buttons and controller objects and swaps the confetti parent for a fresh
    /// copy of destroy. It then starts confetti and drops a new gift from y 10 to y -5 in 0.5 s.
    /// </summary>
    IEnumerator recivegift()
    {
        for (int i = 0; i < gamecontroller.listbuttonrefuft.Length; i++)
        {
            gamecontroller.listbuttonrefuft[i].SetActive(false);
        }
        gamecontroller.hidengameob();
        Destroy(destroyparen);
        destroyparen = Instantiate(destroy, new Vector2(0, 0), Quaternion.identity);
        yield return new WaitForSeconds(0.0001f);
        // Confetti spawns every 0.1 s until destroygift calls CancelInvoke. Each piece is parented
        // under destroyparen, so destroying destroyparen clears all the pieces together.
        InvokeRepeating("makepaper", 0f, 0.1f);
        Destroy(tf_gift);
        tf_gift = Instantiate(gift, new Vector2(0,10), Quaternion.identity);
        Sequence mySequence1 = DOTween.Sequence();
        mySequence1.Append(tf_gift.transform.DOMoveY(-5, 0.5f));
        mySequence1.OnComplete(() =>{
            Sequence mySequence2 = DOTween.Sequence();
            mySequence2.SetLoops(-1, LoopType.Restart);
        });
        Destroy(smileligt_destroy);
        

    }
    /// <summary>
    /// Stops the confetti and finds objects by the names "name" and "gift_ricive". It flies the
    /// gift to gifticon and shrinks the pieces in turn; on completion it clears them, saves score 0
    /// and resets the round.
    /// </summary>
    public void destroygift()
    {
        CancelInvoke();
        GameObject obj = GameObject.Find("name");
        gift_recive = GameObject.Find("gift_ricive");
      
        Sequence mySequence5 = DOTween.Sequence();
        mySequence5.Append(gift_recive.transform.DOMove(gifticon.transform.position,0.5f));
        // These scale steps are added before the sequence starts playing, so they run after the
        // move.
        if (obj != null)
        {
            mySequence5.Append(obj.transform.DOScale(0.1f, 0.5f));
        }
        mySequence5.Append(gift_recive.transform.DOScale(0.001f, 0.5f));
        mySequence5.OnComplete(() =>
        {
            if (obj != null)
            {
                Destroy(obj);
            }
            Destroy(destroyparen);
            score = 0;
            PlayerPrefs.SetInt("score", score);
            Sequence mySequence6 = DOTween.Sequence();
            Destroy(tf_gift);
            // Gives tf_gift and destroyparen a live object again, which the next recivegift
            // destroys and replaces.
            tf_gift = new GameObject();
            StartCoroutine(click_next());
            destroyparen = new GameObject();

        });
    }
    /// <summary>
    /// The same reset as nextlevel's non-gift branch, but without the first 2 s wait or saving
    /// score. The data swap happens during the 1 s while the screen is faded out (BeginFade(1));
    /// BeginFade(-1) then fades back in.
    /// </summary>
    IEnumerator click_next()
    {
        for (int i = listgameobeject.Count - 1; i >= 0; i--)
        {
            Destroy(listgameobeject[i]);
            listgameobeject.RemoveAt(i);
        }
        gamecontroller.GetComponent<Fading>().BeginFade(1);
        yield return new WaitForSeconds(1);
        total = 10;
        totalnumber.gameObject.SetActive(true);
        gamecontroller.removeOldData();
        gamecontroller.addnewdata();
        gamecontroller.GetComponent<Fading>().BeginFade(-1);
        iswin = true;
        issuggest = false;
        startTime = Time.time;
        isplay = true;

    }
    /// <summary>
    /// Runs 2 s after a win; score 4 leads to the gift instead of a plain reset.
    /// </summary>
    IEnumerator nextlevel()
    {
        yield return new WaitForSeconds(2);
        if (score == 4)
        {
            StartCoroutine(recivegift());

        }
        else
        {
            // Removing from the end keeps RemoveAt from shifting entries not yet visited.
            for (int i = listgameobeject.Count - 1; i >= 0; i--)
            {
                Destroy(listgameobeject[i]);
                listgameobeject.RemoveAt(i);
            }
            yield return new WaitForSeconds(2);
            gamecontroller.GetComponent<Fading>().BeginFade(1);
            yield return new WaitForSeconds(1);
            total = 10;
            totalnumber.gameObject.SetActive(true);
            PlayerPrefs.SetInt("score", score);
            gamecontroller.removeOldData();
            gamecontroller.addnewdata();
            gamecontroller.GetComponent<Fading>().BeginFade(-1);
            // Reset before play resumes: the hint timer restarts and taps can win again.
            iswin = true;
            issuggest = false;
            startTime = Time.time;
            isplay = true;
        }
    }
    /// <summary>
    /// Sets totalnumber to the sprite named exactly like name; with no match the sprite is
    /// unchanged.
    /// </summary>
    void getSprite(string name, Sprite[] sourcesprite)
    {
        foreach (var item in sourcesprite)
        {
            if (item.name == name)
            {
                totalnumber.sprite = item;
            }
        }
    }
    /// <summary>
    /// Each call spawns one confetti piece at a random x within 10 units of tf_makepaper, at its y.
    /// The int Range gives a sprite index from 0 to 14; it is set on the paper prefab before
    /// Instantiate, so the copy takes it.
    /// </summary>
    public void makepaper()
    {
        float posx = Random.Range(tf_makepaper.position.x - 10, tf_makepaper.position.x + 10);
        int indexpaper = Random.Range(0,15);
        paper.GetComponent<SpriteRenderer>().sprite = sourcepaper[indexpaper];
        GameObject p = Instantiate(paper, new Vector2(posx, tf_makepaper.position.y), Quaternion.identity);
        // Parenting under destroyparen lets one Destroy clear all the confetti.
        p.transform.SetParent(destroyparen.transform);
    }
}
