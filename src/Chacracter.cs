/*
 * Lets the player drag a piece with the mouse and drop it onto its matching slot. OnMouseDown
 * records the distance to the camera, and Update then moves the piece along the mouse ray at that
 * distance each frame, raising its sorting order and spawning a star at each step. Trigger events
 * arm istrue only for a slot tagged characterresuft with the same name. On release, a matched
 * piece snaps into place, locks, and reports to the shared Game4_GameController.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.U2D;
using UnityEngine.UI;

public class Chacracter : MonoBehaviour {
    private bool dragging;
    private float distance;
    private bool istrue;
    public GameObject mutile;

    private Game4_GameController gamecontroller;
    private Game4_AudioController audiocontroller;

    public GameObject[] character;
    public GameObject[] characterresuft;
    private Vector2 position = new Vector2(0, 0);
    private Vector2 oldposition = new Vector2(0, 0);
    private bool win = true;
    public Vector2 positionx = new Vector2(0, 0);

    public GameObject star;

    void Start()
    {

        audiocontroller = (Game4_AudioController)FindObjectOfType(typeof(Game4_AudioController));
        gamecontroller = (Game4_GameController)FindObjectOfType(typeof(Game4_GameController));

    }

    void OnMouseEnter()
    {

    }

    void OnMouseExit()
    {
        
    }

    void OnMouseDown()
    {
        // Kept so Update can place the piece at this same distance along the mouse ray while it is
        // dragged.
        distance = Vector3.Distance(transform.position, Camera.main.transform.position);
        dragging = true;
        oldposition = transform.position;
    }

    void OnMouseUp()
    {
        dragging = false;
        this.gameObject.GetComponentInChildren<SpriteRenderer>().sortingOrder = 3;
        // Only a piece still overlapping its matching slot is accepted; otherwise it keeps the
        // position it was released at.
        if (istrue)
        {
            // Clears the controller's hint: destroys its control object, kills the suggestion
            // tween and restarts its idle clock from now.
            Destroy(gamecontroller.control);
            gamecontroller.suggestSequen.Kill();
            gamecontroller.startTime = Time.time;
            gamecontroller.issuggest = false;

            this.gameObject.GetComponentInChildren<SpriteRenderer>().sortingOrder = 2;
            transform.position = position;
            // With the collider off and the tag set to done, the piece gets no further mouse or
            // trigger events.
            this.gameObject.GetComponent<Collider2D>().enabled = false;
            this.gameObject.tag = "done";
            // When islastindex is set, the piece still snaps and locks, but no effect, sound or
            // food_correct call follows.
            if (!gamecontroller.islastindex) {
                Instantiate(mutile, position, Quaternion.identity);
                audiocontroller.playSound("wink");
                gamecontroller.food_correct();
            }
        }
    }

    void OnTriggerEnter2D(Collider2D coll)
    {
        if (coll.gameObject.tag == "characterresuft" && this.gameObject.name == coll.gameObject.name)
        {
            position = coll.gameObject.transform.position;
            istrue = true;
        }
    }

    void OnTriggerStay2D(Collider2D coll)
    {

    }

    void OnTriggerExit2D(Collider2D coll)
    {
        if (coll.gameObject.tag == "characterresuft"  && coll.gameObject.name == this.gameObject.name)
        {
            istrue = false;
        }
    }

    /// <summary>
    /// Returns false as soon as targetPos lies inside the collider of any object tagged
    /// characterresuft, and true when none contains it or none exist.
    /// </summary>
    public bool checkIfPosEmpty(Vector3 targetPos)
    {
        GameObject[] gos;
        gos = GameObject.FindGameObjectsWithTag("characterresuft");
        foreach (GameObject go in gos)
        {
            if (go.transform.GetComponent<Collider2D>().OverlapPoint(targetPos))
                return false;
        }
        return true;
    }

    void Update()
    {
        if (dragging)
        {
            Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            Vector3 target = ray.GetPoint(distance);
            transform.position = target;
            this.gameObject.GetComponentInChildren<SpriteRenderer>().sortingOrder = 10;
            Instantiate(star, target, Quaternion.identity);
        }
    }
}
