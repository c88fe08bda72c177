/*
 * The box's idle bounce is held in giftTween so that opening can kill it. Opening squeezes the
 * box, lifts and fades the lid, and then destroys it. The reveal picks one of 18 collectibles,
 * shows its sprite on the scene object "gift_ricive", and adds one to the same "gift" plus index
 * counter that the collection grid reads. The four game controllers are looked up once in Start so
 * that Update can hand control back to one of them.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using UnityEngine.UIElements;

/// <summary>
/// Reward screen: the box bounces, the first tap opens it and saves a random collectible, and the
/// first tap after the reveal hands control back to the game stored in "IsGame".
/// </summary>
public class gift : MonoBehaviour
{
    [SerializeField]
    public GameObject giftbox;
    /// <summary>
    /// Kept so that opengift can stop the idle bounce before the opening tweens take over the box.
    /// </summary>
    Sequence giftTween;
    public GameObject anim;
    public GameObject animlight;

    public static gift instance = null;
    /// <summary>
    /// The controller chosen by "IsGame" must be in the scene when Start runs, because Update calls
    /// it without a null check.
    /// </summary>
    OpengiftBox opengiftbox_controller;
    Tampet_GameController tampet_controller;
    Game3_ClickObeject game3controller;
    Game4_GameController game4controller;
    bool isrecivegift=false;
    public Transform lidgift;

    float x;
    public GameObject gift_recive;
    public GameObject light;
    /// <summary>
    /// Ensures the first release starts the opening only once.
    /// </summary>
    bool isrun=true;
   
    public GameObject name;
    /// <summary>
    /// Starts opaque and loses 0.2 each time the lid sequence begins playing.
    /// </summary>
    float lidalpha = 1;

    public Sprite[] sourcegift;
    // Start is called before the first frame update
    void Start()
    {
        giftanim();
        opengiftbox_controller = FindObjectOfType<OpengiftBox>();
        tampet_controller = FindObjectOfType<Tampet_GameController>();
        game3controller=FindObjectOfType<Game3_ClickObeject>();
        game4controller = FindObjectOfType<Game4_GameController>();


    }

    // Update is called once per frame
    void Update()
    {
        // isrecivegift is still false on this first release, so the same tap cannot also trigger
        // the hand-off.
        if (Input.GetMouseButtonUp(0))
        {
            if (isrun)
            {
                StartCoroutine(test());
                isrun = false;
            }
            
                // isrecivegift turns true only once the reveal has finished, so taps during the
                // animation do nothing more; it is cleared on the hand-off, so that happens once.
                if (isrecivegift)
                {
                    isrecivegift = false;
                    // Values 0 to 3 select a controller; any other value matches no case, and
                    // because the flag is already cleared, later taps do nothing.
                    switch (PlayerPrefs.GetInt("IsGame"))
                    {
                        case 0:
                            opengiftbox_controller.nextlevel();
                            break;
                        case 1:
                            tampet_controller.destroygift();
                            break;
                    case 2: game3controller.destroygift();break;
                    case 3: game4controller.clicknext();break;
                    }
               
            }

           
        }
    

        


    }

    void opengiftbox() 
    {
        
    
    }
    /// <summary>
    /// Starts the same opening coroutine without clearing isrun, so a later first tap would still
    /// start it again.
    /// </summary>
    public void OpenGift()
    {
        StartCoroutine(test());
    }
    /// <summary>
    /// Opening takes 0.1 + 0.3 + 0.5 + 0.2 = 1.1 s, so the reveal starts after the 1 s wait while
    /// the lid makes its last turn.
    /// </summary>
    IEnumerator test()
    {
        opengift();
        yield return new WaitForSeconds(1f);
        recivegift();

    }
    /// <summary>
    /// Idle loop that nudges the lid's world Y to 0.001 and back to 0, one cycle per second.
    /// </summary>
    void giftanim1()
    {
        giftTween = DOTween.Sequence();
        
        giftTween.Append(lidgift.transform.DOMoveY(0.001f, 0.95f));
        giftTween.Append(lidgift.transform.DOMoveY(0f, 0.05f));
        giftTween.SetLoops(-1);

    }
    void giftanim()
    {

        giftTween = DOTween.Sequence();


        // One bounce cycle lasts 1 s (0.5 s up to a Y scale of 1.2 and 0.5 s back to 1); the loop
        // count of -1 repeats it without end.
        giftTween.Append(giftbox.transform.DOScaleY(1.2f, 0.5f));
        giftTween.Append(giftbox.transform.DOScaleY(1, 0.5f));
        
    
       


        giftTween.SetLoops(-1);
    }
    void opengift()
    {
        // Killed without completing, so the squeeze starts from whatever Y scale the bounce had
        // reached.
        giftTween.Kill(false);
         Sequence sequence =DOTween.Sequence();
        
        sequence.Append(giftbox.transform.DOScale(0.7f, 0.1f));
        sequence.Append(giftbox.transform.DOScale(1.2f, 0.3f));
       
        // The lid moves only after the squeeze and grow finish, 0.4 s after opening starts.
        sequence.OnComplete(() => {

            Sequence mySequence1 = DOTween.Sequence();
            
                mySequence1.Append(lidgift.DOLocalMove(new Vector2(-4,5), 0.5f));
                mySequence1.Append(lidgift.DORotate(new Vector3(0, 0, 70), 0.2f));
                mySequence1.OnPlay(() =>
                {

                    // The effect and glow are parented to this object, 1.5 and 2 units above it,
                    // and the lid drops from alpha 1 to 0.8.
                    GameObject animObject = Instantiate(anim, new Vector2(transform.position.x, transform.position.y + 1.5f), Quaternion.identity);
                    animObject.transform.SetParent(transform);
                    GameObject animlightObject = Instantiate(animlight, new Vector2(transform.position.x, transform.position.y + 2), Quaternion.identity);
                    animlightObject.transform.SetParent(transform);
                    lidalpha = lidalpha - 0.2f;
                lidgift.gameObject.GetComponent<SpriteRenderer>().color= new Color(1, 1, 1, lidalpha);

               
                });

                mySequence1.OnComplete(() =>
                {
                    Destroy(lidgift.gameObject);

            });

               

            });
        

    }
    void recivegift() {
        // Needs a scene object named "gift_ricive"; the integer Random.Range excludes its upper
        // bound, so rd is 0 to 17 and sourcegift needs at least 18 sprites.
        GameObject gift_recive_soure = GameObject.Find("gift_ricive");
        int rd = Random.Range(0,18);
        gift_recive_soure.GetComponent<SpriteRenderer>().sprite = sourcegift[rd];
        // A missing key reads as 0, so the first copy of a gift saves 1.
        int demsoluong = PlayerPrefs.GetInt("gift" + rd);
        demsoluong++;
        PlayerPrefs.SetInt("gift" + rd, demsoluong);
      
        Sequence sequence = DOTween.Sequence();
        // The item rises to y 2.5 over 0.2 s while its scale snaps to 1.4 in the first 0.05 s.
        sequence.Append(gift_recive.transform.DOMoveY(2.5f, 0.2f)).OnPlay(() => {
            Sequence scaleSequence = DOTween.Sequence();
            scaleSequence.Append(gift_recive.transform.DOScale(1.4f, 0.05f));             
        }).OnComplete(() =>
        {
            Sequence scaleSequence = DOTween.Sequence();
            scaleSequence.Append(gift_recive.transform.DOScale(2f, 0.3f));
            giftbox.SetActive(false);
            scaleSequence.Append(gift_recive.transform.DOScale(1.5f, 0.05f));
            gift_recive.transform.localScale = new Vector3(1.5f, 1.5f, 1f);
            
            GameObject light2=Instantiate(light, gift_recive.transform.position, Quaternion.identity);
            light2.transform.SetParent(gift_recive.transform);

            // The label prefab is loaded from Resources at "name/" plus the chosen index and
            // replaces the object held in the name field.
            name = Instantiate(Resources.Load("name/"+rd.ToString()), new Vector2(0,-1f), Quaternion.identity)as GameObject;

            name.gameObject.name = "name";

            
            // Only from here on does a release hand control back to the game.
            isrecivegift = true;
            Sequence loopsequence = DOTween.Sequence();
            loopsequence.Append(gift_recive.transform.DOScale(1.6f, 0.5f));            
            loopsequence.Append(gift_recive.transform.DOScale(1.5f, 0.5f));
           
            // Pulses between 1.5 and 1.6 every second, forever, once scaleSequence has popped it to 2
            // and back.
            loopsequence.SetLoops(-1);
            // The 0.35 s delay equals the pop's 0.3 + 0.05 s.
            loopsequence.SetDelay(0.35f);
            
       
        });
    }
   
  
}
