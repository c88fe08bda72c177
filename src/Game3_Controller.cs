/*
 * Builds and tears down rounds in which copies of one item prefab are scattered over a randomly
 * chosen background. Init picks one of three backgrounds, each with its own list of candidate
 * points, and places copies of test[index] at ten of those points. It also builds a hidden row of
 * letter sprites spelling that prefab's name. active_listbuttonresuft reveals the letters together
 * with a swaying enlarged copy of the item. removeOldData advances and saves index and destroys
 * what the round made, after which addnewdata runs Init again.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using UnityEngine.U2D;


public class Game3_Controller : MonoBehaviour
{
    public GameObject[] test;
    public int totalcount;

    public GameObject[] masks;

    public List<Vector2> Listmaskposition;
    public List<Vector2> Listrdpositon;

    private List<Vector2> listrd = new List<Vector2>();
    public List<GameObject> listgame;
    private Game3_Audiocontroller audiocontroller;

    private Vector2 position;
    public GameObject[] listbuttonrefuft;
    public Sprite[] sourceResuft;
    public GameObject button;

    private Sequence mySequence;

    private int count;
    private int index;

    public SpriteRenderer totalnumber;

    public GameObject bg1;
    public GameObject bg2;
    public GameObject bg3;

    private GameObject background;
    public Transform backgrounparent;
    private Game3_ClickObeject game3_click;

    public GameObject light;
    private GameObject gamewin;

    private GameObject go_light;

   

    // Start is called before the first frame update
    void Start()
    {
        // GetInt returns 0 when the key is missing, so a first run starts with test[0];
        // removeOldData stores the next index under this key.
        index = PlayerPrefs.GetInt("Game3_Index");
        // Must be found before Init, which writes the saved score into it.
        game3_click = FindObjectOfType<Game3_ClickObeject>();
        Init();

        audiocontroller = FindObjectOfType<Game3_Audiocontroller>();
        audiocontroller.playBackgroundaudio("background");
    }

    // Update is called once per frame
    void Update()
    {
       
    }

    private void Init () {
        if (PlayerPrefs.HasKey("score"))
        {
            game3_click.score = PlayerPrefs.GetInt("score");
        }
        Resources.UnloadUnusedAssets();
        // The upper bound is exclusive, so this yields 0, 1 or 2, and each background is paired
        // with its own point list.
        switch (Random.Range(0, 3)) {
            case 0:
                background = Instantiate(bg1, new Vector2(0, 0), Quaternion.identity);
                addMaskPosition();
                break;
            case 1:
                background = Instantiate(bg2, new Vector2(0, 0), Quaternion.identity);
                addMaskPosition1();
                break;
            case 2:
                background = Instantiate(bg3, new Vector2(0, 0), Quaternion.identity);
                addMaskPosition2();
                break;
        }
        // Needs at least ten candidates; the three lists hold 19, 23 and 23 points.
        getRandompositon();
        Vector2 target = new Vector2(0, 0);
        for (int i = 0; i < Listrdpositon.Count; i ++) {
            target = Listrdpositon[i];
            // Copies sit half a unit left of their sampled point and are parented under
            // backgrounparent.
            GameObject game = Instantiate(test[index], new Vector2(target.x - 0.5f, target.y), Quaternion.identity);
            game.transform.SetParent(backgrounparent);
            listgame.Add(game);
        }
        // An extra copy two units left of totalnumber, tagged done with its collider off so it
        // gets no mouse or trigger events, drawn at order 8; adding it to listgame lets
        // removeOldData destroy it.
        GameObject game1 = Instantiate(test[index], new Vector2(totalnumber.transform.position.x - 2, totalnumber.transform.position.y), Quaternion.identity);
        game1.tag = "done";
        game1.transform.SetParent(backgrounparent);
        game1.GetComponent<Collider2D>().enabled = false;
        game1.GetComponentInChildren<SpriteRenderer>().sortingOrder = 8;
        listgame.Add(game1);
        makeresuft();
        animationcharacter();
        // The letters start hidden until active_listbuttonresuft turns them on.
        for (int j = 0; j < listbuttonrefuft.Length; j ++) {
            listbuttonrefuft[j].SetActive(false);
        }
    }

    private void Backtomenu () {
        StartCoroutine(changescreen("Menu"));
    }

    /// <summary>
    /// Fades out through the Fading component, waits the duration BeginFade returns, then loads the
    /// named scene.
    /// </summary>
    IEnumerator changescreen(string name) {
        Resources.UnloadUnusedAssets();
        float fadeTime = gameObject.GetComponent<Fading>().BeginFade(1);
        yield return new WaitForSeconds(fadeTime);
        Application.LoadLevel(name);
    }


    /// <summary>
    /// Appends the candidate points for bg1; the next two methods do the same for bg2 and bg3.
    /// </summary>
    private void addMaskPosition () {
        Listmaskposition.Add(new Vector2(-8.0f, -2.0f));
        Listmaskposition.Add(new Vector2(1.0f, 2.8f));
        Listmaskposition.Add(new Vector2(-7.0f, -5.0f));
        Listmaskposition.Add(new Vector2(-4.0f, -4.0f));
        Listmaskposition.Add(new Vector2(-1.0f, -2.0f));
        Listmaskposition.Add(new Vector2(8.0f, -2.0f));
        Listmaskposition.Add(new Vector2(5.5f, -5.0f));
        Listmaskposition.Add(new Vector2(8.0f, -4.0f));
        Listmaskposition.Add(new Vector2(6.7f, 2.8f));
        Listmaskposition.Add(new Vector2(-2.3f, 4.65f));
        Listmaskposition.Add(new Vector2(4.73f, 5.49f));
        Listmaskposition.Add(new Vector2(-3.39f, 4.5f));
        Listmaskposition.Add(new Vector2(7f, -5.3f));
        Listmaskposition.Add(new Vector2(4f, -2f));
        Listmaskposition.Add(new Vector2(-3.7f,-1.4f));
        Listmaskposition.Add(new Vector2(-7f, -4.22f));
        Listmaskposition.Add(new Vector2(2.82f, 4.8f));
        Listmaskposition.Add(new Vector2(3.9f, 1.94f));
        Listmaskposition.Add(new Vector2(-6f, -2f));
    }

    private void addMaskPosition1() {
        Listmaskposition.Add(new Vector2(-8.0f, -5.0f));
        Listmaskposition.Add(new Vector2(0f, -4.5f));
        Listmaskposition.Add(new Vector2(8.0f, -5.0f));
        Listmaskposition.Add(new Vector2(8.0f, -3.0f));
        Listmaskposition.Add(new Vector2(-8f, -1.0f));
        Listmaskposition.Add(new Vector2(-8f, -5.0f));
        Listmaskposition.Add(new Vector2(6f, -4));
        Listmaskposition.Add(new Vector2(6f, 3));
        Listmaskposition.Add(new Vector2(-5f, 0));
        Listmaskposition.Add(new Vector2(-7f, 2));
        Listmaskposition.Add(new Vector2(4.73f, 5.49f));
        Listmaskposition.Add(new Vector2(-4f, 4));
        Listmaskposition.Add(new Vector2(4f, 2));
        Listmaskposition.Add(new Vector2(4f, -2f));
        Listmaskposition.Add(new Vector2(-5f, -4));
        Listmaskposition.Add(new Vector2(-7f, -4.22f));
        Listmaskposition.Add(new Vector2(4, 5f));
        Listmaskposition.Add(new Vector2(8, 0));
        Listmaskposition.Add(new Vector2(-7, 0));
        Listmaskposition.Add(new Vector2(8, 3));
        Listmaskposition.Add(new Vector2(-8, 2));
        Listmaskposition.Add(new Vector2(3, 5));
        Listmaskposition.Add(new Vector2(-4, 5));
    }

    private void addMaskPosition2()
    {
        Listmaskposition.Add(new Vector2(-5.0f, 5.0f));
        Listmaskposition.Add(new Vector2(8f, -5f));
        Listmaskposition.Add(new Vector2(1.0f, -4.0f));
        Listmaskposition.Add(new Vector2(4.0f, 1.0f));
        Listmaskposition.Add(new Vector2(-2, -1));
        Listmaskposition.Add(new Vector2(7f, -2.0f));
        Listmaskposition.Add(new Vector2(5f, 2f));
        Listmaskposition.Add(new Vector2(1f, 6f));
        Listmaskposition.Add(new Vector2(-1.0f, 5.0f));
        Listmaskposition.Add(new Vector2(2f, -2f));
        Listmaskposition.Add(new Vector2(0f, 0f));
        Listmaskposition.Add(new Vector2(8f, 3f));
        Listmaskposition.Add(new Vector2(8f, 0f));
        Listmaskposition.Add(new Vector2(4f, -2f));
        Listmaskposition.Add(new Vector2(8f, -2f));
        Listmaskposition.Add(new Vector2(-5f, 0f));
        Listmaskposition.Add(new Vector2(4f, 5f));
        Listmaskposition.Add(new Vector2(2f, 3f));
        Listmaskposition.Add(new Vector2(-4f, -4));
        Listmaskposition.Add(new Vector2(-8f, 0f));
        Listmaskposition.Add(new Vector2(-1f, 2));
        Listmaskposition.Add(new Vector2(-8, 2));
        Listmaskposition.Add(new Vector2(2, 0));
    }

    /// <summary>
    /// Samples ten points without replacement: each pick is copied to Listrdpositon and removed
    /// from Listmaskposition so it cannot be drawn again. With 19 candidates, 9 are left over, and
    /// removeOldData clears them.
    /// </summary>
    private void getRandompositon () {
        for (int i = 0; i < 10; i++) { 
            int rd = Random.Range(0, Listmaskposition.Count);
            Listrdpositon.Add(Listmaskposition[rd]);
            Listmaskposition.RemoveAt(rd);
        }
    }

    /// <summary>
    /// Every list here only grows in Init, so this must run before the next Init.
    /// </summary>
    public void removeOldData () {
        totalcount = 0;
        index = index + 1;
        // Wraps past the last prefab: with five prefabs, index 4 becomes 5, which exceeds 4, so it
        // resets to 0.
        if (index > test.Length - 1) {
            index = 0;
        }
        PlayerPrefs.SetInt("Game3_Index", index);
        // Walks backwards so RemoveAt never shifts an entry that has not been visited yet.
        for (int c = listgame.Count - 1; c >= 0; c--) {
            Destroy(listgame[c]);
            listgame.RemoveAt(c);
        }

        for (int d = Listmaskposition.Count - 1; d >= 0; d--) {
            Listmaskposition.RemoveAt(d);
        }

        for (int k = Listrdpositon.Count - 1; k >= 0; k--) {
            Listrdpositon.RemoveAt(k);
        }

        // Destroys only the letter objects; the array itself is replaced when makeresuft runs in
        // the next Init.
        for (int m = 0; m < listbuttonrefuft.Length; m++)
        {
            Destroy(listbuttonrefuft[m]);
        }

        Destroy(background);
    }

    /// <summary>
    /// Call only after removeOldData, since Init appends to the lists and spawns a new background.
    /// </summary>
    public void addnewdata () {
        Init();
    }


    public void playitemssound() {
        StartCoroutine(playItem());
    }

    /// <summary>
    /// Plays the item's name clip and clap after half a second, then the name clip again two
    /// seconds later; clips are looked up by the prefab name in upper case.
    /// </summary>
    IEnumerator playItem() {
        yield return new WaitForSeconds(0.5f);
        audiocontroller.playSound(test[index].name.ToUpper());
        audiocontroller.playSound("clap");
        yield return new WaitForSeconds(2);
        audiocontroller.playSound(test[index].name.ToUpper());
    }

    private void makeresuft () {
        position = new Vector2(-1.5f, 2f);
      
                
        // Longer names start further left: four letters start at x = -3, and each extra letter
        // moves the start one unit left, up to eleven letters at -10; other lengths start at -1.5.
        switch (test[index].name.Length) { 
            case 4:
                position = new Vector2(-3.0f, 2f);
                break;
            case 5:
                position = new Vector2(-4.0f, 2f);
                break;
            case 6:
                position = new Vector2(-5.0f, 2f);
                break;
            case 7:
                position = new Vector2(-6.0f, 2f);
                break;
            case 8:
                position = new Vector2(-7.0f, 2f);
                break;
            case 9:
                position = new Vector2(-8.0f, 2f);
                break;
            case 10:
                position = new Vector2(-9.0f, 2f);
                break;
            case 11:
                position = new Vector2(-10.0f, 2f);
                break;
            default:
                break;

        }
        listbuttonrefuft = new GameObject[test[index].name.Length];
        // Letters are spaced 2.2 units apart, so a five-letter name gives x = -4, -1.8, 0.4, 2.6
        // and 4.8.
        for (int i = 0; i < test[index].name.Length; i++) {
            // The sprite is set on the button prefab itself just before each Instantiate, so each
            // copy takes the letter assigned at that moment.
            SpriteRenderer gamesprite = button.GetComponent<SpriteRenderer>();
            // Each character is upper-cased to find its sprite, e.g. 'a' looks up a sprite named
            // 'A'.
            getSprite(gamesprite, test[index].name[i].ToString().ToUpper(), sourceResuft);
            listbuttonrefuft[i] = Instantiate(button, new Vector2(position.x, position.y), transform.rotation);
            position = new Vector2(position.x + 2.2f, position.y);

        }
    }

    /// <summary>
    /// Assigns the sprite whose name matches. If several match, the last one wins; if none match,
    /// the renderer keeps its current sprite.
    /// </summary>
    private void getSprite(SpriteRenderer gamesprite, string name, Sprite[] source)
    {
        foreach (Sprite temp in source)
        {
            if (temp.name == name)
            {
                gamesprite.sprite = temp;
            }
        }
    }

    /// <summary>
    /// Shows the letter row and spawns a double-size copy of the item at (0, -2) with a light drawn
    /// just behind it; both go into listgame so removeOldData cleans them up.
    /// </summary>
    public void active_listbuttonresuft () {
        for (int i = 0; i < listbuttonrefuft.Length; i++) {
            listbuttonrefuft[i].SetActive(true);
        }
        gamewin = Instantiate(test[index], new Vector2(0, -2), Quaternion.identity);
        gamewin.transform.localScale = new Vector3(2, 2, 1);
        gamewin.GetComponent<SpriteRenderer>().sortingOrder = 8;
        go_light = Instantiate(light, new Vector2(0, -2), Quaternion.identity);
        go_light.GetComponent<SpriteRenderer>().sortingOrder = 7;
        listgame.Add(go_light);
        mySequence = DOTween.Sequence();
        mySequence.Append(gamewin.transform.DORotate(new Vector3(0, 0, 10), 0.5f));
        mySequence.Append(gamewin.transform.DORotate(new Vector3(0, 0, -10), 0.5f));
        // A loop count of -1 repeats without end, so the copy keeps swinging between +10 and -10
        // degrees.
        mySequence.SetLoops(-1, LoopType.Yoyo);
        listgame.Add(gamewin);
    }

    
    /// <summary>
    /// Gives every letter its own endless pulse between scale 3 and 2.2; mySequence ends up holding
    /// only the last letter's sequence.
    /// </summary>
    private void animationcharacter () {
        for (int i = 0; i < listbuttonrefuft.Length; i ++)
        {
            mySequence = DOTween.Sequence();
            mySequence.Append(listbuttonrefuft[i].transform.DOScale(3.0f, 0.5f));
            mySequence.Append(listbuttonrefuft[i].transform.DOScale(2.2f, 0.5f));
            mySequence.SetLoops(-1, LoopType.Restart);
        }
    }

    private void load_collection () {
        PlayerPrefs.SetInt("Comefrom", 3);
        StartCoroutine(changescreen("Collection"));
    }


    /// <summary>
    /// Needs active_listbuttonresuft to have run this round, since gamewin and go_light are only
    /// assigned there.
    /// </summary>
    public void hidengameob() {
        go_light.SetActive(false);
        gamewin.SetActive(false);
    }
}
