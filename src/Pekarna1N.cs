/*
 * Runs a drag-and-drop binary task: Start draws three numbers from 0 to 31 and shows one on each
 * of three shelves. The player fills fifteen slot colliders, five per shelf, with items cloned
 * from two baskets, and Update moves, snaps or discards them on mouse down and mouse up.
 * PreveriRezultat reads each shelf's items as a five-digit binary number and compares it with its
 * target. The `occupied` table and the `dragItems` list are shared by dragging and grading. The
 * score goes to PlayerPrefs under "skupneTocke" for the next scene.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Pekarna1N : MonoBehaviour
{
    public Text stSrckov;

    public Button preveri;

    public Button naslednjaScena;

    public Button popravi;

    public Animator transition;
    public float transitionTime = 1f;

    /// <summary>
    /// The three target numbers, one per shelf, in the same order as polica1..polica3 and the
    /// collider rows 0-4, 5-9 and 10-14.
    /// </summary>
    int st1;
    int st2;
    int st3;
    /// <summary>
    /// Count of shelves graded correct. Only the failing branch of PreveriRezultat resets it.
    /// </summary>
    int tocke;

    public Text polica1;

    public Text polica2;

    public Text polica3;

    public Text opozoriloZasedenost;
    public Text opozoriloPravilnost;

    public GameObject pereca;
    public GameObject slanik;

    public GameObject check1;
    public GameObject check2;
    public GameObject check3;

    public GameObject x1;
    public GameObject x2;
    public GameObject x3;

    /// <summary>
    /// The two baskets. ZakleniObjekte and PopraviOdgovore switch their colliders off and on, which
    /// stops or allows spawning new items by click.
    /// </summary>
    public GameObject BasketZero;
    public GameObject BasketOne;

    /// <summary>
    /// Every spawned item still in play. An item is removed here whenever it is destroyed, so
    /// occupancy and grading only look at items that exist.
    /// </summary>
    [SerializeField]
    private List<GameObject> dragItems = new List<GameObject>();

    /// <summary>
    /// True from a successful mouse down until mouse up; while set, Update moves
    /// currentObjectDragged to the cursor every frame.
    /// </summary>
    bool isDrag = false;
    GameObject currentObjectDragged;

    /// <summary>
    /// Slot colliders indexed 0-14. Start sizes `occupied` to 15 to run parallel to them, and every
    /// loop here assumes at least 15 colliders.
    /// </summary>
    public Collider2D[] colliders;
    public bool[] occupied;

    private Vector2[] startPositions;
    private Vector2 startDragPosition;

    private SpriteRenderer rend;

    /// <summary>
    /// Value read from PlayerPrefs in Start and written back unchanged in LoadNextLevel.
    /// </summary>
    private string kateric;


    void Start()
    {
        kateric = PlayerPrefs.GetString("katericIgram");

        naslednjaScena.gameObject.SetActive(false);
        popravi.gameObject.SetActive(false);

        check1.gameObject.SetActive(false);
        check2.gameObject.SetActive(false);
        check3.gameObject.SetActive(false);

        x1.gameObject.SetActive(false);
        x2.gameObject.SetActive(false);
        x3.gameObject.SetActive(false);

        // The integer overload of Random.Range excludes the maximum, so each target lies in 0..31
        // and fits the five digits PretvoriStevilo produces.
        st1 = Random.Range(0, 32);
        polica1.text = st1.ToString();

        st2 = Random.Range(0, 32);
        polica2.text = st2.ToString();

        st3 = Random.Range(0, 32);
        polica3.text = st3.ToString();

        opozoriloZasedenost.gameObject.SetActive(false);
        opozoriloPravilnost.gameObject.SetActive(false);

        // Replaces any inspector-set array with 15 false entries, so every slot starts empty.
        occupied = new bool[15];
    }

    void Update()
    {

        if (Input.GetKey("escape"))
        {
            Application.Quit();
            Debug.Log("Igra se je zaprla!");
        }

        if (isDrag == true)
        {
            // ScreenToWorldPoint's z is dropped because only the 2D position is used.
            Vector3 mousePosition = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            currentObjectDragged.transform.position = new Vector2(mousePosition.x, mousePosition.y);
        }

        if (Input.GetMouseButtonDown(0))
        {
            Vector3 mousePosition = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            // A raycast with a zero direction acts as a point test: it reports the collider under
            // the cursor, if any.
            RaycastHit2D hitInfo = Physics2D.Raycast(new Vector2(mousePosition.x, mousePosition.y), Vector2.zero);

            if (hitInfo.collider != null)
            {
                if (hitInfo.collider.gameObject.CompareTag("kosara_perece"))
                {
                    // Refreshes occupancy from the items already placed before a new clone is
                    // added to dragItems.
                    updateOccupiedTable();

                    GameObject dragAbleObject = Instantiate(pereca);
                    dragItems.Add(dragAbleObject);
                    isDrag = true;

                    currentObjectDragged = dragAbleObject;

                    // Frees any slot the grabbed object is touching, so it can be dropped back
                    // onto its own slot. getOccupiedCollider is evaluated twice and must return
                    // the same index both times.
                    if (getOccupiedCollider() != -1)
                    {
                        occupied[getOccupiedCollider()] = false;
                    }

                    rend = currentObjectDragged.GetComponent<SpriteRenderer>();
                    // Draws the dragged sprite above everything else; mouse up drops it back to
                    // order 2.
                    rend.sortingOrder = 99;

                    startDragPosition = hitInfo.collider.gameObject.transform.position;
                }
                else if (hitInfo.collider.gameObject.CompareTag("kosara_slaniki"))
                {

                     updateOccupiedTable();

                     GameObject dragAbleObject = Instantiate(slanik);
                     dragItems.Add(dragAbleObject);
                     isDrag = true;

                     currentObjectDragged = dragAbleObject;

                     if (getOccupiedCollider() != -1)
                     {
                         occupied[getOccupiedCollider()] = false;
                     }

                     rend = currentObjectDragged.GetComponent<SpriteRenderer>();
                     rend.sortingOrder = 99;

                     startDragPosition = hitInfo.collider.gameObject.transform.position;
                }
                else if (hitInfo.collider.gameObject.CompareTag("pereca_nicla"))
                {

                    isDrag = true;
                    currentObjectDragged = hitInfo.collider.gameObject;

                    if (getOccupiedCollider() != -1)
                    {
                        occupied[getOccupiedCollider()] = false;
                    }

                    rend = currentObjectDragged.GetComponent<SpriteRenderer>();
                    rend.sortingOrder = 99;
                }
                else if (hitInfo.collider.gameObject.CompareTag("slanik_enka"))
                {

                    isDrag = true;
                    currentObjectDragged = hitInfo.collider.gameObject;

                    if (getOccupiedCollider() != -1)
                    {
                        occupied[getOccupiedCollider()] = false;
                    }

                    rend = currentObjectDragged.GetComponent<SpriteRenderer>();
                    rend.sortingOrder = 99;
                }
                else
                {
                    // Clearing the reference makes the following mouse up do nothing beyond ending
                    // the drag.
                    currentObjectDragged = null;
                }
            }
            else
            {
                currentObjectDragged = null;
            }
        }

        if (Input.GetMouseButtonUp(0))
        {
            isDrag = false;

            if (currentObjectDragged != null)
            {
                rend = currentObjectDragged.GetComponent<SpriteRenderer>();
                rend.sortingOrder = 2;

                if (getOccupiedCollider() != -1)
                {
                    int currentOccupiedCollider = getOccupiedCollider();

                    // Snaps onto the slot only if no other item holds it. The slot was freed on
                    // pickup, so returning an item to its own slot succeeds.
                    if (occupied[currentOccupiedCollider] == false)
                    {
                        currentObjectDragged.transform.position = colliders[currentOccupiedCollider].gameObject.transform.position;
                        updateOccupiedTable();
                    }
                    else
                    {
                        // Dropping onto a taken slot discards the dragged item instead of stacking
                        // two items.
                        dragItems.Remove(currentObjectDragged);
                        Destroy(currentObjectDragged);

                        updateOccupiedTable();
                    }
                }
                else
                {
                    // Releasing away from every slot discards the item, so a basket click released
                    // elsewhere leaves nothing behind.
                    dragItems.Remove(currentObjectDragged);
                    Destroy(currentObjectDragged);

                    updateOccupiedTable();

                }
            }
        }
    }

    /// <summary>
    /// Rebuilds `occupied` from scratch: slot i is true if any item in dragItems touches
    /// colliders[i]. Each item needs a Collider2D.
    /// </summary>
    void updateOccupiedTable()
    {
        for (int i = 0; i < 15; i++)
        {
            occupied[i] = false;

            for (int j = 0; j < dragItems.Count; j++)
            {
                if (dragItems[j].gameObject.GetComponent<Collider2D>().IsTouching(colliders[i]))
                {
                    occupied[i] = true;
                    break;
                }
            }
        }
    }

    /// <summary>
    /// Returns the lowest slot index whose collider touches currentObjectDragged, or -1 if none
    /// does; currentObjectDragged must be non-null.
    /// </summary>
    int getOccupiedCollider()
    {
        for (int i = 0; i < 15; i++)
        {
            if (currentObjectDragged.gameObject.GetComponent<Collider2D>().IsTouching(colliders[i]))
            {
                return i;
            }
        }

        return -1;
    }

        /// <summary>
        /// Grades only when every slot is occupied; otherwise it shows the occupancy warning and
        /// returns. For each shelf it builds the expected digits with PretvoriStevilo and the
        /// placed digits from the items, then compares them.
        /// </summary>
        public void PreveriRezultat()
    {

        if(VsaZasedena() == 0)
        {
           opozoriloZasedenost.gameObject.SetActive(true);
        }

        if(VsaZasedena() == 1)
        {

            opozoriloZasedenost.gameObject.SetActive(false);


            // Example: st1 = 13 gives {0,1,1,0,1}. The shelf must hold non-1 items in slots 0 and
            // 3 and "slanik_enka" items in slots 1, 2 and 4.
            int[] seznam1 = PretvoriStevilo(st1);
            // Untouched positions keep the value 2, which matches no binary digit, so a gap fails
            // the shelf.
            int[] seznam2 = new int[5] { 2, 2, 2, 2, 2};

            for (int i =0; i < dragItems.Count; i++)
            {
                for (int j = 0; j < 5; j++)
                {
                    if (dragItems[i].gameObject.GetComponent<Collider2D>().IsTouching(colliders[j]))
                    {
                        // Only items tagged "slanik_enka" count as 1; any other item touching the
                        // slot counts as 0.
                        if (dragItems[i].gameObject.CompareTag("slanik_enka"))
                        {

                                seznam2[j] = 1;

                        }
                        else
                        {
                               seznam2[j] = 0;
    
        		        }
                    }

        	    }

    	     }



    	     if (PreveriUjemanje(seznam1, seznam2))
            {
    	           check1.gameObject.SetActive(true);
    	           tocke = tocke + 1;
    	           Debug.Log("1. primer je pravilen.");
    	     }
            else
            {
    	           x1.gameObject.SetActive(true);
    	           Debug.Log("Napačno :(");
            }


            int[] seznam3 = PretvoriStevilo(st2);
            int[] seznam4 = new int[5] { 2, 2, 2, 2, 2 };

            for (int i = 0; i < dragItems.Count; i++)
            {
                for (int j = 5; j < 10; j++)
                {
                    if (dragItems[i].gameObject.GetComponent<Collider2D>().IsTouching(colliders[j]))
                    {
                        // Maps a slot index to its digit position within the shelf, e.g. collider
                        // 7 becomes digit 2 of the second number.
                        int mod = j % 5;

                        if (dragItems[i].gameObject.CompareTag("slanik_enka"))
                        {

                            seznam4[mod] = 1;

                        }
                        else
                        {
                            seznam4[mod] = 0;

                        }
                    }

                }

            }

            if (PreveriUjemanje(seznam3, seznam4))
            {
                check2.gameObject.SetActive(true);
                tocke = tocke + 1;
                Debug.Log("2. primer je pravilen.");
            }
            else
            {
                x2.gameObject.SetActive(true);
                Debug.Log("Napačno :(");
            }

            int[] seznam5 = PretvoriStevilo(st3);
            int[] seznam6 = new int[5] { 2, 2, 2, 2, 2 };

            for (int i = 0; i < dragItems.Count; i++)
            {
                for (int j = 10; j < 15; j++)
                {
                    if (dragItems[i].gameObject.GetComponent<Collider2D>().IsTouching(colliders[j]))
                    {
                        int mod = j % 5;

                        if (dragItems[i].gameObject.CompareTag("slanik_enka"))
                        {
                            seznam6[mod] = 1;

                        }
                        else
                        {
                            seznam6[mod] = 0;

                        }
                    }

                }

            }

            if (PreveriUjemanje(seznam5, seznam6))
            {
                check3.gameObject.SetActive(true);
                tocke = tocke + 1;
                Debug.Log("3. primer je pravilen.");
            }
            else
            {
                x3.gameObject.SetActive(true);
                Debug.Log("Napačno :(");
            }

            // The task passes if at least one of the three shelves is correct.
            if (tocke >=1){

                opozoriloPravilnost.gameObject.SetActive(false);
                opozoriloZasedenost.gameObject.SetActive(false);

                // Locks the board before recording the score, so the graded layout can no longer
                // change.
                ZakleniObjekte();
           	    NadaljujSceno();
            }

            else{

                opozoriloZasedenost.gameObject.SetActive(false);
                opozoriloPravilnost.gameObject.SetActive(true);
                // Locks the board so the marks stay consistent with it until PopraviOdgovore
                // unlocks it.
                ZakleniObjekte();
                tocke = 0;

                preveri.gameObject.SetActive(false);
                popravi.gameObject.SetActive(true);
            }
        }


    }

    /// <summary>
    /// Writes the binary digits of stevilo into a five-element array, most significant first,
    /// filling from index 4 leftwards. Example: 6 → index 4 gets 0 and the value becomes 3; index 3
    /// gets 1, value 1; index 2 gets 1, value 0; result {0,0,1,1,0}. An input of 0 gives all zeros.
    /// </summary>
    int[] PretvoriStevilo(int stevilo)
    {
        int[] seznam1 = new int[5];
        int i = 4;

        while(stevilo>0)
        {
            if (stevilo%2==1)
            {
                seznam1[i] = 1;
            }

            stevilo = stevilo/2;
            i--;



        }

        return seznam1;
    }

    /// <summary>
    /// Compares element by element over the length of the first array. Both arrays here have five
    /// elements.
    /// </summary>
    bool PreveriUjemanje(int[] seznam1, int[] seznam2)
    {
        for (int i=0; i<seznam1.Length; i++)
        {
            if (seznam1[i] != seznam2[i])
            {
                Debug.Log("Napačno :(");
                return false;
            }


        }

        return true;
    }

    /// <summary>
    /// Disables the basket colliders and every item's collider, so raycasts can no longer spawn or
    /// pick up anything.
    /// </summary>
    public void ZakleniObjekte()
    {
      BasketZero.gameObject.GetComponent<Collider2D>().enabled = false;
      BasketOne.gameObject.GetComponent<Collider2D>().enabled = false;

        for (int i = 0; i < dragItems.Count; i++)
        {
            dragItems[i].gameObject.GetComponent<Collider2D>().enabled = false;
        }
    }

    /// <summary>
    /// Returns 1 only when every entry of `occupied` is true, as last refreshed after the most
    /// recent drop or pickup.
    /// </summary>
    int VsaZasedena()
    {
        for (int i = 0; i < occupied.Length; i++)
        {
            if (occupied[i] == false)
            {
                return 0;
            }
        }

        return 1;
    }

    /// <summary>
    /// Undoes ZakleniObjekte and clears the marks and the correctness warning, so the player can
    /// rearrange the items and grade again.
    /// </summary>
    public void PopraviOdgovore()
    {


      BasketZero.gameObject.GetComponent<Collider2D>().enabled = true;
      BasketOne.gameObject.GetComponent<Collider2D>().enabled = true;

        for (int i = 0; i < dragItems.Count; i++)
        {
          dragItems[i].gameObject.GetComponent<Collider2D>().enabled = true;
        }


      popravi.gameObject.SetActive(false);
      preveri.gameObject.SetActive(true);

      opozoriloPravilnost.gameObject.SetActive(false);

      check1.gameObject.SetActive(false);
      check2.gameObject.SetActive(false);
      check3.gameObject.SetActive(false);

      x1.gameObject.SetActive(false);
      x2.gameObject.SetActive(false);
      x3.gameObject.SetActive(false);
    }



    /// <summary>
    /// Shows the score and stores it as text under "skupneTocke"; Pekarna2N reads it back in its
    /// Start as the running total.
    /// </summary>
    public void NadaljujSceno()
    {
                stSrckov.text = tocke.ToString();

                PlayerPrefs.SetString("skupneTocke", stSrckov.text);

                Debug.Log("Število točk pridobljenih pri 1.nalogi v pekarni: " + tocke);

                preveri.gameObject.SetActive(false);
                naslednjaScena.gameObject.SetActive(true);

    }

    /// <summary>
    /// Loads the scene after this one in build order once the transition finishes.
    /// </summary>
    public void LoadNextLevel()
    {

      PlayerPrefs.SetString("katericIgram", kateric);

      StartCoroutine(LoadLevel(SceneManager.GetActiveScene().buildIndex + 1));

    }

    /// <summary>
    /// Fires the animator's "Start" trigger, waits transitionTime seconds so the animation can
    /// play, then loads the scene.
    /// </summary>
    IEnumerator LoadLevel(int levelIndex)
    {
      transition.SetTrigger("Start");
      yield return new WaitForSeconds(transitionTime);
      SceneManager.LoadScene(levelIndex);
    }
}
