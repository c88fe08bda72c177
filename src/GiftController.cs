/*
 * Builds the gift collection grid from the per-gift counters saved in PlayerPrefs under "gift"
 * plus the index, showing a shadow prefab for uncollected gifts and the real prefab plus a count
 * label otherwise. Update treats a press and release at the same world point as a tap: tapping a
 * "gift"-tagged item tweens it to the centre at double size with a light and a name label, and the
 * next release sends it back to its grid slot. isclick blocks input while a tween runs, ishow
 * records whether an item is enlarged, and the scroll area is disabled for that time. Scene
 * changes go through Loadlevel, which fades before loading asynchronously.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using DG.Tweening;

public class GiftController : MonoBehaviour
{

   
    /// <summary>
    /// World positions of the last press and release; when they match, the release counts as a tap
    /// rather than a scroll drag.
    /// </summary>
    Vector2 oldposition;
    Vector2 newposition;

    public List<GameObject> listgift;
   public  GameObject textsoluong;
    public Transform parent;
    public GameObject done;

    public GameObject[] gift_shadow;
    GameObject gift;

    public GameObject giftlight;
    GameObject light;
    
    /// <summary>
    /// Cleared while a move tween runs and set again in its OnComplete, so releases during an
    /// animation are ignored.
    /// </summary>
    bool isclick = true;
    public GameObject scorebar;

    GameObject objectHit;
    /// <summary>
    /// The enlarged gift and its grid position, kept so the return tween can move it back to the
    /// same slot.
    /// </summary>
    GameObject gameobejecttoshow;
    Vector2 postion;
    bool ishow=false;
    GameObject gift_name;
    // Start is called before the first frame update
    void Start()
    {
        
        Vector2 possition = new Vector2(-10, 0.75f);
        for (int i = 0; i < listgift.Count; i++)
        {
            // A missing key reads as 0, so a gift never received shows its shadow; gift_shadow
            // needs at least as many entries as listgift.
            int count = PlayerPrefs.GetInt("gift" + i);         
            if (count == 0) {
                gift = Instantiate(gift_shadow[i], possition, Quaternion.identity);

                gift.transform.localScale = new Vector2(1, 1);
                gift.transform.SetParent(parent);
            }
            if (count != 0)
            {
                gift = Instantiate(listgift[i], possition, Quaternion.identity);

                gift.transform.localScale = new Vector2(1, 1);
                gift.transform.SetParent(parent);
                // The index becomes the object's name so that the reveal can later load its label
                // from Resources at "name/" plus that index.
                gift.name = i.ToString();


            }
           


            if (count > 99)
            {
                // The template's text is changed before it is cloned, so each clone keeps the
                // count current at the moment it was made.
                textsoluong.GetComponent<tk2dTextMesh>().text = "99+";
            }
            else { textsoluong.GetComponent<tk2dTextMesh>().text = count.ToString(); }
            GameObject soluongeffect = Instantiate(textsoluong, new Vector2(possition.x, possition.y-1.5f),Quaternion.identity);
            soluongeffect.transform.SetParent(gift.transform);
            // Items sit 5 units apart from x = -10, which gives 12 per row (-10 up to 45); the
            // next step reaches 50, which is past 45, so x resets to -10 and y drops by 4, from
            // 0.75 to -3.25.
            possition.x = possition.x + 5f;
            if (possition.x >45)
            {
                possition.y = possition.y - 4;
                possition.x = -10;
            }
     
        }
       
    }
    IEnumerator loadcollection()
    {
       
        yield return new WaitForSeconds(0.5f);
        gameObject.GetComponent<Fading>().BeginFade(1);
    }
    /// <summary>
    /// Returns to the scene index saved under "Comefrom".
    /// </summary>
    void backtomenu() {
        int i = PlayerPrefs.GetInt("Comefrom");
        Loadlevel(i);
       
    }
    void menu() {
        Loadlevel(0);
       
    }

    IEnumerator changescreen(string name) {
        gameObject.GetComponent<Fading>().BeginFade(1);
        yield return new WaitForSeconds(0.6f);
        Application.LoadLevel(name);
    }
        /// <summary>
        /// Unused assets are released before the fade and load begin.
        /// </summary>
        public void Loadlevel(int screenindex)
    {
  Resources.UnloadUnusedAssets();
        StartCoroutine(LoadAsynchronously(screenindex));

    }

    IEnumerator LoadAsynchronously(int screenindex)
    {
        // BeginFade's return value is used as the wait, so the new scene starts loading only after
        // the fade.
        float fadeTime = gameObject.GetComponent<Fading>().BeginFade(1);
        yield return new WaitForSeconds(fadeTime);

        AsyncOperation operation = SceneManager.LoadSceneAsync(screenindex);
        
        while (!operation.isDone)
        {
            yield return null;
        }
     
    }
    // Update is called once per frame
    void Update()
    {
        if (Input.GetMouseButtonDown(0))
        {
            oldposition = Camera.main.ScreenToWorldPoint(Input.mousePosition);
        }
        if (Input.GetMouseButtonUp(0))
        {
            newposition = Camera.main.ScreenToWorldPoint(Input.mousePosition);


            if (isclick)
            {
                if (!ishow)
                {
                    Vector2 vt1 = Camera.main.ScreenToWorldPoint(Input.mousePosition);
                    RaycastHit2D hit = Physics2D.Raycast(vt1, Vector2.zero);

                    // Unity's Vector2 equality tolerates tiny differences, so only a drag that
                    // moves the pointer, such as a scroll, fails this test.
                    if (hit.collider != null && oldposition == newposition)
                    {
                        objectHit = hit.collider.gameObject;

                        if (objectHit.tag == "gift" && !ishow)
                        {
                            isclick = false;
                            // Scrolling is turned off so the grid cannot move under the enlarged
                            // gift.
                            scorebar.gameObject.GetComponent<tk2dUIScrollableArea>().enabled = false;

                            gameobejecttoshow = objectHit;

                            // Drawn above the grid, with its collider off so the raycast from the
                            // next tap does not pick it up again.
                            gameobejecttoshow.GetComponent<SpriteRenderer>().sortingOrder = 20;
                            gameobejecttoshow.GetComponent<Collider2D>().enabled = false;
                            postion = objectHit.transform.position;
                            Sequence moveSequence = DOTween.Sequence();
                            

                            moveSequence.Append((gameobejecttoshow.transform.DOMove(new Vector2(0, 0), 0.5f)));
                            // The scale to 2 starts together with the 0.5 s move, so both finish
                            // at the same time.
                            moveSequence.OnPlay(() =>
                            {
                                Sequence scaleSequence = DOTween.Sequence();
                                scaleSequence.Append(gameobejecttoshow.transform.DOScale(2, 0.5f));
                               
                            });
                            moveSequence.OnComplete(() =>
                            {
                                installlight();

                                gift_name = Instantiate(Resources.Load("name/" + gameobejecttoshow.name), new Vector2(0, 3), Quaternion.identity)as GameObject;
                                isclick = true;
                                ishow = true;

                            });
                        }
                    }
                }
               
                    else
                    {
                        // Reached on any release while a gift is shown, whether it is a tap or a
                        // drag, and the gift is sent back.
                        isclick = false;
                        Destroy(light);
                        Destroy(gift_name);
                        
                        Sequence moveSequence = DOTween.Sequence();
                        moveSequence.Append((gameobejecttoshow.transform.DOMove(postion, 0.5f)));
                        moveSequence.OnPlay(() =>
                        {
                            Sequence scaleSequence = DOTween.Sequence();
                            scaleSequence.Append(gameobejecttoshow.transform.DOScale(1, 0.5f));
                            
                        });

                    moveSequence.OnComplete(() =>
                    {
                       
                        // The sorting order, scrolling, collider and flags are restored only once
                        // the gift is back in its slot.
                        gameobejecttoshow.GetComponent<SpriteRenderer>().sortingOrder = 2;
                        scorebar.gameObject.GetComponent<tk2dUIScrollableArea>().enabled = true;
                        ishow = false;
                        gameobejecttoshow.GetComponent<Collider2D>().enabled = true;
                        isclick = true;
                          


                            });



                }

              

            }

         
        }
    }
    void installlight() {

        light = Instantiate(giftlight, new Vector2(0, 0), Quaternion.identity);    
    }
    /// <summary>
    /// Records press and release positions and reports true when they are equal, which includes the
    /// case where neither has changed since the last check.
    /// </summary>
    bool IsClickChosie()
    {

  
            if (Input.GetMouseButtonDown(0))  
            {
                oldposition = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            }
            if (Input.GetMouseButtonUp(0))
            {
                newposition = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            }
            if(oldposition.x == newposition.x && oldposition.y == newposition.y)
            {

                return true;
            }
            return false;
    }
    
    

}
