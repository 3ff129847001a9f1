/*
 * Runs a drag-and-drop puzzle of twelve pieces and twelve target colliders. On mouse press, Update
 * picks up a piece tagged number and moves it with the cursor. On release it snaps the piece to a
 * free target it touches, or returns it to its start position. The occupied table is rebuilt from
 * collider contacts around each pick-up and drop. PreveriSestavljanko counts the puzzle solved
 * only if piece i touches target i for every i, then locks all pieces and reveals the next-scene
 * button.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Sestavljanka : MonoBehaviour
{
    public Text stSrckov;
    private string prejsnjeTocke;
    public Button preveri;
    public Button naslednjaScena;
    public Animator transition;
    public float transitionTime = 1f;
    private bool isDrag;
    private GameObject currentObjectDragged;
    /// <summary>
    /// dragItems and colliders are paired by index, so piece i belongs on colliders[i], and both
    /// need twelve entries for the loops below.
    /// </summary>
    [SerializeField] private List<GameObject> dragItems = new List<GameObject>();
    public Collider2D[] colliders;
    /// <summary>
    /// occupied[i] is true while any piece's collider touches target i.
    /// </summary>
    public bool[] occupied;
    /// <summary>
    /// Filled in dragItems order but read through getGameObjectID, so the last character of each
    /// piece's name must match its index in the list.
    /// </summary>
    private Vector2[] startPositions;
    private Vector2 startDragPosition;
    SpriteRenderer rend;
    public GameObject jernej_vesel;
    public GameObject jernej_zalosten;
    private string kateric;

    // Start is called before the first frame update
    void Start()
    {
        prejsnjeTocke = PlayerPrefs.GetString("skupneTocke");
        stSrckov.text = "" + prejsnjeTocke;
        kateric = PlayerPrefs.GetString("katericIgram");

        naslednjaScena.gameObject.SetActive(false);
        jernej_vesel.gameObject.SetActive(false);
        jernej_zalosten.gameObject.SetActive(false);
        occupied = new bool[12];

        startPositions = new Vector2[12];
       
        for (int i = 0; i < 12; i ++)
        {
            startPositions[i] = dragItems[i].transform.position;
        }
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKey("escape"))
        {
            Application.Quit();
            Debug.Log("Igra se je zaprla!");
        }

        if (isDrag)
        {
            Vector3 mousePosition = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            // Assigning a Vector2 to the position sets z to 0 while the piece follows the cursor.
            currentObjectDragged.transform.position = new Vector2(mousePosition.x, mousePosition.y); 
        }

        if (Input.GetMouseButtonDown(0))
        {
            Vector3 mousePosition = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            Vector2 touchPosition = new Vector2(mousePosition.x, mousePosition.y);
            RaycastHit2D hit = Physics2D.Raycast(touchPosition, Vector2.zero);

            if (hit.collider != null && hit.collider.gameObject.CompareTag("number"))
            {
                // The table is rebuilt while the piece still sits in its slot, and that slot is
                // then freed, so the piece may be dropped back there.
                updateOccupiedTable();
                isDrag = true;
                currentObjectDragged = hit.collider.gameObject;
                if(getOccupiedCollider() != -1)
                {
                    occupied[getOccupiedCollider()] = false;
                }
                rend = currentObjectDragged.GetComponent<SpriteRenderer>();
                // Sorting order 99 draws the dragged piece above the others; release sets it back
                // to 2.
                rend.sortingOrder = 99;
                startDragPosition = hit.collider.gameObject.transform.position;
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
                rend.sortingOrder = 2;
                if(getOccupiedCollider() != -1)
                {
                    int colliderID = getOccupiedCollider();
                    // occupied still holds the state from pick-up, so a target taken by a
                    // different piece rejects the drop and the piece goes back to its start.
                    if(!occupied[colliderID])
                    {
                        currentObjectDragged.transform.position = colliders[colliderID].gameObject.transform.position;
                        updateOccupiedTable();
                    }
                    else
                    {
                        currentObjectDragged.gameObject.transform.position = startPositions[getGameObjectID()];
                        updateOccupiedTable();
                    }
                }
                else
                {
                    currentObjectDragged.gameObject.transform.position = startPositions[getGameObjectID()];
                    updateOccupiedTable();
                }
            }
        }
    }

    void updateOccupiedTable()
    {
        for(int i = 0; i < 12; i++)
        {
            occupied[i] = false;
            for(int j = 0; j < 12; j ++)
            {
                // IsTouching reports contacts from the last physics step, so a piece moved this
                // frame is counted only after physics has updated.
                if (dragItems[j].gameObject.GetComponent<Collider2D>().IsTouching(colliders[i]))
                {
                    occupied[i] = true;
                    break;
                }
            }
        }
    }

    int getGameObjectID()
    {
        // The last character of the name gives the index: digits 0 to 9 map to themselves, A to 10
        // and B to 11, and any other character makes int.Parse throw.
        string valueOfAnswer = currentObjectDragged.gameObject.name.Substring(currentObjectDragged.gameObject.name.Length - 1);
        if (valueOfAnswer == "A")
            return 10;
        else if (valueOfAnswer == "B")
            return 11;
        return (int.Parse(valueOfAnswer));
    }

    int getOccupiedCollider()
    {
        // Returns the first touched target, or -1 when the piece touches none, so if targets
        // overlap the lowest index wins.
        for (int i = 0; i < 12; i++)
        {
            if (currentObjectDragged.gameObject.GetComponent<Collider2D>().IsTouching(colliders[i]))
            {
                return i;
            }
        }
        return -1;
    }

    public void PreveriSestavljanko()
    {
        int[] x = new int[12];
        for (var i = 0; i < dragItems.Count; i++)
        {
            // x[i] becomes 1 only when piece i touches its own target i, to be compared with an
            // all-ones array.
            if (dragItems[i].gameObject.GetComponent<Collider2D>().IsTouching(colliders[i]))
            {
                x[i] = 1;
            }
        }
        int[] result = { 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1 };
        if (PreveriUjemanje(x, result))
        {
            jernej_vesel.gameObject.SetActive(true);
            Debug.Log("Sestavljanka je pravilno sestavljena.");
        }
        // Locking and moving on happen whether or not the answer was right, so the puzzle can be
        // checked only once.
        ZakleniObjekte();
        NadaljujSceno();
    }

    bool PreveriUjemanje(int[] seznam1, int[] seznam2)
    {
        for (int i = 0; i < seznam1.Length; i++)
        {
            if (seznam1[i] != seznam2[i])
            {
                // The sad face is shown here on the first mismatch, and the caller shows the happy
                // face only when this returns true.
                jernej_zalosten.gameObject.SetActive(true);
                Debug.Log("Napačno :(");
                return false;
            }
        }
        return true;
    }

    public void ZakleniObjekte()
    {
        for (var i = 0; i < dragItems.Count; i++)
        {
            // With colliders disabled, the raycast in Update can no longer pick up any piece.
            dragItems[i].gameObject.GetComponent<Collider2D>().enabled = false;
        }
    }

    public void NadaljujSceno()
    {
        // The total is saved unchanged, since nothing in this class alters it.
        PlayerPrefs.SetString("skupneTocke", stSrckov.text);
        preveri.gameObject.SetActive(false);
        naslednjaScena.gameObject.SetActive(true);
    }

    #region "Nalaganje animacij"
    public void LoadNextLevel()
    {
        PlayerPrefs.SetString("katericIgram", kateric);
        StartCoroutine(LoadLevel(SceneManager.GetActiveScene().buildIndex + 1));
    }

    IEnumerator LoadLevel(int levelIndex)
    {
        //Predvajaj animacijo
        transition.SetTrigger("Start");
        //Počakaj dokler animacija ne konča
        yield return new WaitForSeconds(transitionTime);

        //Nalaganje naslednje scene
        SceneManager.LoadScene(levelIndex);
    }
    #endregion
}
