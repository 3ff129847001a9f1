/*
 * Shows three random numbers below 32768 in binary, and the player writes each one in hexadecimal
 * by dragging digit tiles onto twelve slot colliders, four per number. Clicking a palette tile
 * tagged "basic" spawns a copy from Resources and drags it, while clicking a "number" tile drags
 * that object itself. On release a tile snaps to a free slot, goes back to its palette position if
 * the slot is taken, or is destroyed if it is off every slot. The occupied table gates the check,
 * and at least one correct number adds points to the total kept in PlayerPrefs.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using UnityEngine.SceneManagement;
using System.Collections.Generic;

public class DragDropManagerHandler : MonoBehaviour
{
    public float transitionTime = 1f;
    public Animator transition;
    public Button preveri;
    public Button naslednjaScena;
    public Button popravi;
    /// <summary>
    /// Total read from PlayerPrefs in Start; it is copied into heartsText and afterwards only
    /// logged.
    /// </summary>
    private string prejsnjeTocke;

    public Text heartsText;


    /// <summary>
    /// Every spawned tile still alive. Occupancy, grading and locking loop only over this list, and
    /// the one Destroy call is paired with Remove, so those loops never reach a destroyed tile.
    /// </summary>
    [SerializeField]
    private List<GameObject> prefabi = new List<GameObject>();

    /// <summary>
    /// Counter that makes each spawned tile's name unique; the for loops below declare their own i
    /// and leave it unchanged.
    /// </summary>
    int i = 1;

    /// <summary>
    /// While true, Update moves currentObjectDragged to the mouse every frame. It is set on mouse
    /// down over a tile and cleared on mouse up.
    /// </summary>
    bool isDrag = false;
    GameObject currentObjectDragged;

    /// <summary>
    /// Twelve slots: indices 0-3 hold the first number's hex digits, 4-7 the second's and 8-11 the
    /// third's, with the most significant digit first in each group.
    /// </summary>
    public Collider2D[] colliders;
    /// <summary>
    /// occupied[k] is true when some tile in prefabi touches colliders[k]; Start allocates it with
    /// 12 entries.
    /// </summary>
    public bool[] occupied;
    /// <summary>
    /// Palette tiles, of which Start reads the first 16. Entry k must be the tile for hex digit k,
    /// because startPositions is indexed by the digit value from getGameObjectID.
    /// </summary>
    public GameObject[] dragItems;

    Vector2[] startPositions;
    Vector2 startDragPosition;

    SpriteRenderer rend;

    //na koncu jih bomo uspoedili z userjevimi
    GameObject[] resitev;

    //kljukice oz. krizci
    public GameObject Checkmark1;
    public GameObject Checkmark2;
    public GameObject Checkmark3;
    public GameObject krizec1;
    public GameObject krizec2;
    public GameObject krizec3;

    //stevilke za pretvorbo
    int st1;
    int st2;
    int st3;


    /// <summary>
    /// Count of numbers answered correctly in the current check, each worth one point.
    /// </summary>
    int tocke = 0;
    int sestevek;

    //stevilke v keyboardu usera
    public Text bookText1;
    public Text bookText2;
    public Text bookText3;

    public Text opozoriloZasedenost;
    public Text opozoriloPravilnost;

    string kateric;
    // Start is called before the first frame update
    void Start()
    {
        // heartsText must hold an integer by the time a check adds points, since int.Parse throws
        // otherwise.
        prejsnjeTocke = PlayerPrefs.GetString("skupneTocke");
        heartsText.text = prejsnjeTocke;

        // Read only so LoadNextLevel can write the same value back before the scene changes.
        kateric = PlayerPrefs.GetString("katericIgram");
        //gumb za naslednjo sceno in popravilo odgovorov na default neaktivna ob zacetku
        naslednjaScena.gameObject.SetActive(false);
        popravi.gameObject.SetActive(false);
        //kljukice in krizci pa na default neaktivni
        Checkmark1.gameObject.SetActive(false);
        Checkmark2.gameObject.SetActive(false);
        Checkmark3.gameObject.SetActive(false);
        krizec1.gameObject.SetActive(false);
        krizec2.gameObject.SetActive(false);
        krizec3.gameObject.SetActive(false);

        //knjizne stevilke generirane pompjutersko
        st1 = Random.Range(0, 32768);
        bookText1.text = PretvoriStevilo(st1);
        print(st1);
        st2 = Random.Range(0, 32768);
        bookText2.text = PretvoriStevilo(st2);
        print(st2);
        st3 = Random.Range(0, 32768);
        bookText3.text = PretvoriStevilo(st3);
        print(st3);

        //opozorila za izpis na zacetku izklopljena
        opozoriloZasedenost.gameObject.SetActive(false);
        opozoriloPravilnost.gameObject.SetActive(false);
        //unnassigned colliders
        occupied = new bool[12];

        //v tabelo za vsako sliko shranimo njene starting position
        startPositions = new Vector2[16];
        // Records each palette tile's starting position so a tile dropped on a taken slot can be
        // sent back there.
        for (int i = 0; i < 16; i++)
        {
            startPositions[i] = dragItems[i].transform.position;
        }

    }

    // Update is called once per frame
    void Update()
    {
        //quitaj igro, tako ker drugae ne dela
        if (Input.GetKey("escape"))
        {
            Application.Quit();
            Debug.Log("Igra se je zaprla");
        }

        if (isDrag)
        {
            Vector3 mousePosition = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            // Assigning a Vector2 sets z to 0, so the dragged tile stays on the 2D plane whatever
            // z the world point had.
            currentObjectDragged.transform.position = new Vector2(mousePosition.x, mousePosition.y);
        }

        if (Input.GetMouseButtonDown(0))
        {
            // raycast from mouse position
            Vector3 wp = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            Vector2 touchPos = new Vector2(wp.x, wp.y);
            // A raycast with zero direction returns the collider under the point, which turns the
            // click into a hit test.
            RaycastHit2D hit2D = Physics2D.Raycast(touchPos, Vector2.zero);

            //narejeni prefabi se dodjajo v tabelo zaradi undestroya ob koncu igre
            if (hit2D.collider != null && hit2D.collider.gameObject.CompareTag("basic"))
            {
                // Occupancy is refreshed before spawning. The copy is loaded by the clicked tile's
                // exact name, so a prefab with that name must exist under Resources.
                updateOccupiedTable();
                GameObject prefab = Instantiate (Resources.Load(hit2D.collider.gameObject.name, typeof(GameObject))) as GameObject;
                
                prefab.transform.position = touchPos;
                // The source name stays as a suffix, so the last character is still the hex digit;
                // for example, source "B" with i at 3 gives "prefab_3_B".
                prefab.name = "prefab_" + i++.ToString() + "_" + hit2D.collider.gameObject.name;
                isDrag = true;
                prefabi.Add(prefab);
                currentObjectDragged = prefab;

                // Picking up a tile frees the slot it touches, so the tile can be dropped back
                // into that slot.
                if (getOccupiedCollider() != -1)
                {
                    occupied[getOccupiedCollider()] = false;
                }
               

                rend = currentObjectDragged.GetComponent<SpriteRenderer>();
                // Sorting order 99 draws the dragged tile above the others; on release it returns
                // to 2.
                rend.sortingOrder = 99;
                
                startDragPosition = hit2D.collider.gameObject.transform.position;
            }
            //prvotni pogled, ko drag okno s stevilkami
            else if (hit2D.collider != null && hit2D.collider.gameObject.CompareTag("number"))
            {
                // Tiles tagged "number" are moved themselves instead of being copied.
                isDrag = true;
                currentObjectDragged = hit2D.collider.gameObject;

                if (getOccupiedCollider() != -1)
                {
                    occupied[getOccupiedCollider()] = false;
                }


                rend = currentObjectDragged.GetComponent<SpriteRenderer>();
                rend.sortingOrder = 99;
            }
            else
            {
                // Clearing the reference makes the release handler ignore clicks that hit no tile.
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
                //ko je pustis, se objekt premakne na svojo tocko
                if (getOccupiedCollider() != -1)
                {
                    // On a free slot the tile snaps to the slot's centre, and the table is rebuilt
                    // to mark the slot taken.
                    int colliderID = getOccupiedCollider();
                    if (!occupied[colliderID])
                    {
                        currentObjectDragged.transform.position = colliders[colliderID].gameObject.transform.position;
                        updateOccupiedTable();
                    }
                    ////ce je zasedena se sj vrneta na prejsnje meso
                    else
                    {
                        // The slot is still marked as taken by another tile, so this tile returns
                        // to the palette position for its digit; for example, "prefab_7_E" goes to
                        // startPositions[14].
                        currentObjectDragged.gameObject.transform.position = startPositions[getGameObjectID()];
                        updateOccupiedTable();
                    }
                }
                //drugace se destroyata
                else
                {
                    //remove in destroy zato da se ne spopada na koncu ne know why
                    prefabi.Remove(currentObjectDragged);
                    // Destroy takes effect at the end of the frame, but the tile is already out of
                    // prefabi, so the rebuild below does not count it.
                    Destroy(currentObjectDragged);
                    updateOccupiedTable();
                }
            }
        }
    }

    //iterira preko kolajderjev n vrednosti in prefabov n vrednosti, nasteje koikrat se dodata to je k sum 
    //ce je 1 touchi, ce je 0 sta razlicna tko da false
    void updateOccupiedTable()
    {
        // Rebuilds every slot from scratch: a slot is taken when any tile in prefabi touches it,
        // and the break stops at the first such tile. Tiles in dragItems are not counted.
        for (int i = 0; i < 12; i++)
        {
            occupied[i] = false;
            for (int j = 0; j < prefabi.Count; j++)
            {
                if (prefabi[j].gameObject.GetComponent<Collider2D>().IsTouching(colliders[i]))
                {
                    occupied[i] = true;
                    break;
                }
            }
        }
    }
    //mogoce ravno ni treba, sam da iz multiarraya ne naredim so spremenljivk
    void updateOccupiedTableResitev()
    {
        for (int i = 0; i < 12; i++)
        {
            for (int j = 0; j < prefabi.Count; j++)
            {
                if (prefabi[j].gameObject.GetComponent<Collider2D>().IsTouching(colliders[i]))
                {
                    resitev[i] = prefabi[j];
                    break;
                }

            }

        }
    }
    /// <summary>
    /// Maps the last character of the dragged tile's name to its hex value. Uppercase A-F give
    /// 10-15, and anything else goes through int.Parse, which throws unless the character is a
    /// digit 0-9.
    /// </summary>
    int getGameObjectID()
    {
        //ime zadnjega char-a dragItema (so imena A,B,C itd), in tista zadnja ime ki je 0-9
        string end = currentObjectDragged.gameObject.name.Substring(currentObjectDragged.gameObject.name.Length - 1);
        if (end.Equals("A"))
        {
            return 10;
        }
        if (end.Equals("B"))
        {
            return 11;
        }
        if (end.Equals("C"))
        {
            return 12;
        }
        if (end.Equals("D"))
        {
            return 13;
        }
        if (end.Equals("E"))
        {
            return 14;
        }
        if (end.Equals("F"))
        {
            return 15;
        }
        return int.Parse(end);
    }

    //vsako iteracijo true false
    //prvo pa cekira enga preko vseh n vrednosti, 
    //touchas se collidera in true
    int getOccupiedCollider()
    {
        // Returns the lowest slot index the dragged tile touches, or -1, so a tile straddling two
        // slots counts as being in the lower one. IsTouching reads contacts from the last physics
        // step.
        for (int i = 0; i < 12; i++)
        {
            if (currentObjectDragged.gameObject.GetComponent<Collider2D>().IsTouching(colliders[i]))
            {
                return i;
            }
        }
        return -1;
    }
    //metoda za pretvorbo stevila v dvojisko obliko
    //modulo spet za pretvorbo n/2 in za ostanek
    private string PretvoriStevilo(int st)
    {
        // Prepends each remainder of division by 2, building the digits from least significant
        // upward. For example, 6 gives remainder 0 with 3 left, then 1 with 1 left, then 1, which
        // yields "110". An input of 0 skips the loop and yields an empty string.
        string stevilo = string.Empty;
        while (st > 0)
        {
            // modulo postopek za pretvorbo decimal v binarno
            stevilo = (st % 2).ToString() + stevilo;
            st = st / 2;
        }
        return stevilo;
    }
    /// <summary>
    /// Shows only a warning unless all 12 slots are taken. Otherwise it reads each group of four
    /// slots as a hex number and compares it with its target.
    /// </summary>
    public void PreveriRezultat()
    {
        //prvo cekiramo ce so vsi prekrivajo
        if (VsaZasedena() == 0)
        {
            opozoriloZasedenost.gameObject.SetActive(true);
        }
        else if (VsaZasedena() == 1)
        {
            opozoriloZasedenost.gameObject.SetActive(false);
       //prva stevilka
            float suma = 0;
            // Slot i adds digit × 16^(3-i); for example, tiles 1, A, 0, F give 4096 + 2560 + 0 +
            // 15 = 6671. If several tiles touch a slot, the first one found in prefabi is used.
            for (int i = 0; i <= 3; i++)
            {
                for (int j = 0; j < prefabi.Count; j++)
                {
                    if (prefabi[j].gameObject.GetComponent<Collider2D>().IsTouching(colliders[i]))
                    {

                        suma += PrevediCrkoVStevilko(prefabi[j]) * Mathf.Pow(16, 3 - i);

                        break;
                    }
                }
            }
            // suma is a float compared with an int, and four-digit hex sums up to 65535 are exact
            // in a float, so a correct answer matches.
            if (suma == st1)
            {
                Checkmark1.gameObject.SetActive(true);
                Debug.Log("Primer 1 je pravilen");
                tocke++;
            }
            else
            {
                krizec1.gameObject.SetActive(true);
            }

            //druga stevilka
            float suma2 = 0;
            // Slots 4-7 are read the same way, with exponent 7-i keeping slot 4 as the most
            // significant digit.
            for (int i =4; i <= 7; i++)
            {
                for (int j = 0; j < prefabi.Count; j++)
                {
                    if (prefabi[j].gameObject.GetComponent<Collider2D>().IsTouching(colliders[i]))
                    {

                        suma2 += PrevediCrkoVStevilko(prefabi[j]) * Mathf.Pow(16, 7 - i);

                        break;
                    }
                }
            }
            if (suma2 == st2)
            {
                Checkmark2.gameObject.SetActive(true);
                Debug.Log("Primer 2 je pravilen");
                tocke++;
            }
            else
            {
                krizec2.gameObject.SetActive(true);
            }

            //tretja stevilka
            float suma3 = 0;
            // Slots 8-11 form the third number, with slot 8 as the most significant digit.
            for (int i =8; i<= 11; i++)
            {
                for (int j = 0; j < prefabi.Count; j++)
                {
                    if (prefabi[j].gameObject.GetComponent<Collider2D>().IsTouching(colliders[i]))
                    {

                        suma3 += PrevediCrkoVStevilko(prefabi[j]) * Mathf.Pow(16, 11 - i);

                        break;
                    }
                }
            }
            if (suma3 == st3)
            {
                Checkmark3.gameObject.SetActive(true);
                Debug.Log("Primer 3 je pravilen");
                tocke++;
            }
            else
            {
                krizec3.gameObject.SetActive(true);
            }

            // One correct number out of three is enough to pass; the tiles are locked and the new
            // total is saved by NadaljujSceno.
            if (tocke >= 1)
            {


                opozoriloPravilnost.gameObject.SetActive(false);
                opozoriloZasedenost.gameObject.SetActive(false);
                ZakleniObjekte();
                Debug.Log("Število točk zbranih iz prejšnjih nalog: " + prejsnjeTocke);
                Debug.Log("Število doseženih točk pri tej nalogi: " + tocke + ".");
                // Adds to the displayed total, and that displayed value is what NadaljujSceno
                // stores.
                sestevek = int.Parse(heartsText.text) + tocke;
                heartsText.text = sestevek.ToString();
                Debug.Log("Skupno število zbranih srčkov je sedaj: " + heartsText.text);
                NadaljujSceno();

            }
            else
            {
                opozoriloZasedenost.gameObject.SetActive(false);
                opozoriloPravilnost.gameObject.SetActive(true);
                ZakleniObjekte();
                // With no correct answers, the tiles stay locked until PopraviOdgovore re-enables
                // them, and the check button is swapped for the fix button.
                tocke = 0;
                preveri.gameObject.SetActive(false);
                popravi.gameObject.SetActive(true);
            }





        }
    }

    //pretvori crko v stevilko
    int PrevediCrkoVStevilko(GameObject crka)
    {
        // Same digit mapping as getGameObjectID but for a given tile: A-F give 10-15, digits are
        // parsed, and any other character throws.
        string konec = crka.gameObject.name.Substring(crka.gameObject.name.Length - 1);
        if (konec.Equals("A"))
        {
            return 10;
        }
        if (konec.Equals("B"))
        {
            return 11;
        }
        if (konec.Equals("C"))
        {
            return 12;
        }
        if (konec.Equals("D"))
        {
            return 13;
        }
        if (konec.Equals("E"))
        {
            return 14;
        }
        if (konec.Equals("F"))
        {
            return 15;
        }
        return int.Parse(konec);
    }

    /// <summary>
    /// With every tile collider disabled, the click raycast misses all tiles, so nothing can be
    /// dragged after a check.
    /// </summary>
    public void ZakleniObjekte()
    {
        //cekira dragitems colliderje
        for (int i = 0; i < dragItems.Length; i++)
        {
            dragItems[i].gameObject.GetComponent<Collider2D>().enabled = false;
        }
        //se preveri vsak prefab ki je nastal v prvo samo dragItem
        for(int i = 0; i < prefabi.Count; i++)
        {
            prefabi[i].gameObject.GetComponent<Collider2D>().enabled = false;
        }
    }
    /// <summary>
    /// Returns 0 as soon as one slot is free and 1 only when all twelve are taken. It reads the
    /// stored table without rebuilding it.
    /// </summary>
    int VsaZasedena()
    {
        for(int i = 0; i < occupied.Length; i++)
        {
            if(occupied[i] == false)
            {
                return 0;
            }
        }

        return 1;
    }

    /// <summary>
    /// Undoes ZakleniObjekte and hides every mark so the player can rearrange tiles and check
    /// again.
    /// </summary>
    public void PopraviOdgovore()
    {
        //ponovno seti collider v dragItems oz. vseh okenceljev
        for (int i = 0; i < dragItems.Length; i++)
        {
            dragItems[i].gameObject.GetComponent<Collider2D>().enabled = true;
        }
        //se preveri vsak prefab ki je nastal v prvo samo dragItem
        for (int i = 0; i < prefabi.Count; i++)
        {
            prefabi[i].gameObject.GetComponent<Collider2D>().enabled = true;
        }

        popravi.gameObject.SetActive(false);
        preveri.gameObject.SetActive(true);
        opozoriloPravilnost.gameObject.SetActive(false);
        Checkmark1.gameObject.SetActive(false);
        Checkmark2.gameObject.SetActive(false);
        Checkmark3.gameObject.SetActive(false);
        krizec1.gameObject.SetActive(false);
        krizec2.gameObject.SetActive(false);
        krizec3.gameObject.SetActive(false);
    }

    public void NadaljujSceno()
    {
        // Storing the new total under the shared key lets the next scene read it in Start.
        PlayerPrefs.SetString("skupneTocke", heartsText.text);

        preveri.gameObject.SetActive(false);
        naslednjaScena.gameObject.SetActive(true);
    }

    public void LoadNextLevel()
    {
        PlayerPrefs.SetString("katericIgram", kateric);
        // Writes the mode value back, then loads the next scene by build index after the
        // transition.
        StartCoroutine(LoadLevel(SceneManager.GetActiveScene().buildIndex + 1));

    }
    IEnumerator LoadLevel(int levelIndex)
    {
        transition.SetTrigger("Start");
        // Waits so the transition animation triggered above can play before the scene is replaced.
        yield return new WaitForSeconds(transitionTime);

        SceneManager.LoadScene(levelIndex);
    }
}
