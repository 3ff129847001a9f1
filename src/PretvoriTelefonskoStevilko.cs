/*
 * Runs a two-stage phone number task. Preveri checks four InputFields, marks each with a tick or a
 * cross, and locks every correct one. Once all four are locked, clicks on keypad objects are
 * accepted. Update turns those clicks into characters in besedilo, adding spaces after the third
 * and sixth digit. Poklici compares the typed text with a fixed number, and on a match
 * LoadNextLevel picks one of three following scenes from the saved heart total.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine;
using UnityEngine.SceneManagement;

public class PretvoriTelefonskoStevilko : MonoBehaviour
{
    public Animator transition;
    public float transitionTime = 1f;
    //Izpis pridobljenih tock
    private string prejsnjeTocke;
    public Text stSrckov;
    private int sestevekSrckov;
    //Prepoznavanje pitov
    public Text besedilo;
    public Text napacnaTelefonska;
    //Izpisi
    public Text navodilo;
    public InputField PrviDel;
    public InputField DrugiDel;
    public InputField TretjiDel;
    public InputField CetrtiDel;
    public GameObject kljukica1;
    public GameObject kljukica2;
    public GameObject kljukica3;
    public GameObject kljukica4;
    public GameObject krizec1;
    public GameObject krizec2;
    public GameObject krizec3;
    public GameObject krizec4;
    public GameObject preveri;
    public GameObject poklici;
    //Izpis vseh cetrtin stevil
    private string prvi;
    private string drugi;
    private string tretji;
    //Omogoci interakcijo
    private bool vpisi_telefonsko;
    //Dotik miske
    private RaycastHit2D hit;
    //Ponovna igra
    private string kateric;
    //Zvok
    public AudioSource tipka;

    void Start()
    {
        prejsnjeTocke = PlayerPrefs.GetString("skupneTocke");
        stSrckov.text = "" + prejsnjeTocke;
        kateric = PlayerPrefs.GetString("katericIgram");

        //Skrij kljukice, krizce in objekt poklici
        kljukica1.gameObject.SetActive(false);
        kljukica2.gameObject.SetActive(false);
        kljukica3.gameObject.SetActive(false);
        kljukica4.gameObject.SetActive(false);
        krizec1.gameObject.SetActive(false);
        krizec2.gameObject.SetActive(false);
        krizec3.gameObject.SetActive(false);
        krizec4.gameObject.SetActive(false);
        poklici.gameObject.SetActive(false);
        
        //Skrij navodilo ter praznemo text napacnaTelefonska
        navodilo.gameObject.SetActive(false);
        napacnaTelefonska.text = "";
    }

    void Update()
    {
        if (Input.GetKey("escape"))
        {
            Application.Quit();
            Debug.Log("Igra se je zaprla");
        }

        //Ob zaznavanju miske
        if (Input.GetMouseButtonDown(0))
        {
            //Dotiknjeni objekt
            Vector3 mousePosition = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            Vector2 touchPosition = new Vector2(mousePosition.x, mousePosition.y);
            // A raycast with a zero direction returns the collider that lies under the clicked
            // point.
            hit = Physics2D.Raycast(touchPosition, Vector2.zero);

            if (vpisi_telefonsko)
            {
                if (hit.collider != null)
                {
                    // A collider named delete removes the last character. Any other collider
                    // appends the last character of its own name, so each keypad object's name
                    // must end with the digit it types.
                    if(hit.collider.gameObject.name == "delete")
                    {
                        if(besedilo.text.Length > 0)
                        {
                            besedilo.text = besedilo.text.Substring(0, besedilo.text.Length - 1);
                            tipka.Play();
                        }
                    }
                    //Omejitev vpisa stevilke na 11
                    else if (besedilo.text.Length < 11)
                    {
                        string vneseno = hit.collider.gameObject.name.Substring(hit.collider.gameObject.name.Length - 1);
                        besedilo.text = besedilo.text + vneseno;
                        tipka.Play();
                    }
                }
            } 
        }

        //Dodajanje presledka
        if (besedilo.text.Length == 3 && hit.collider.gameObject.name != "delete")
        {
            besedilo.text = besedilo.text.Insert(3, " ");
        }
        //Onemogoci odstranjevanje presledka
        if (besedilo.text.Length == 3 && hit.collider.gameObject.name == "delete")
        {
            besedilo.text = besedilo.text.Substring(0, besedilo.text.Length - 1);
        }
        if (besedilo.text.Length == 7 && hit.collider.gameObject.name != "delete")
        {
            besedilo.text = besedilo.text.Insert(7, " ");
        }
        if (besedilo.text.Length == 7 && hit.collider.gameObject.name == "delete")
        {
            besedilo.text = besedilo.text.Substring(0, besedilo.text.Length - 1);
        }
    }
    public void Preveri()
    {
        // Each field accepts its value with up to two leading zeros. A correct value is rewritten
        // without the zeros and locked, so later calls still find it correct.
        if (PrviDel.text == "11" || PrviDel.text == "011" || PrviDel.text == "0011")
        {
            kljukica1.gameObject.SetActive(true);
            krizec1.gameObject.SetActive(false);
            PrviDel.interactable = false;
            PrviDel.text = "11";
        }
        else
        {
            krizec1.gameObject.SetActive(true);
            kljukica1.gameObject.SetActive(false);
        }
        if (DrugiDel.text == "53" || DrugiDel.text == "053" || DrugiDel.text == "0053")
        {
            kljukica2.gameObject.SetActive(true);
            krizec2.gameObject.SetActive(false);
            DrugiDel.interactable = false;
            DrugiDel.text = "53";
        }
        else
        {
            krizec2.gameObject.SetActive(true);
            kljukica2.gameObject.SetActive(false);
        }
        if (TretjiDel.text == "9" || TretjiDel.text == "09" || TretjiDel.text == "009")
        {
            kljukica3.gameObject.SetActive(true);
            krizec3.gameObject.SetActive(false);
            TretjiDel.interactable = false;
            TretjiDel.text = "9";
        }
        else
        {
            krizec3.gameObject.SetActive(true);
            kljukica3.gameObject.SetActive(false);
        }
        if (CetrtiDel.text == "1010" || CetrtiDel.text == "01010" || CetrtiDel.text == "001010")
        {
            kljukica4.gameObject.SetActive(true);
            krizec4.gameObject.SetActive(false);
            CetrtiDel.interactable = false;
            CetrtiDel.text = "1010";
        }
        else
        {
            krizec4.gameObject.SetActive(true);
            kljukica4.gameObject.SetActive(false);
        }

        //Ugotovi ce so bili vsi inputFieldi zaklenjeni, kar pomeni da so bili 
        //vsi zapisi se pravilni.
        if(PrviDel.interactable == false && DrugiDel.interactable == false && TretjiDel.interactable == false && CetrtiDel.interactable == false)
        {
            vpisi_telefonsko = true;
            preveri.gameObject.SetActive(false);
            poklici.gameObject.SetActive(true);
            navodilo.gameObject.SetActive(true);
        }
    }

    public void Poklici()
    {
        // The match must be exact, including the spaces that Update inserts.
        if (besedilo.text == "115 391 010")
        {
            napacnaTelefonska.text = "";
            navodilo.gameObject.SetActive(false);
            poklici.gameObject.SetActive(false);
            vpisi_telefonsko = false;

            Debug.Log("Scena se prestavi na animacijo");
            LoadNextLevel();
        }
        else
        {
            navodilo.gameObject.SetActive(false);
            napacnaTelefonska.text = "Telefonsko številko si napačno prepisal, poskusi ponovno.";
            // Clearing the text makes the player type the whole number again from its first digit.
            besedilo.text = "";
        }
    }

    #region "Nalaganje drugih scen"
    public void LoadNextLevel()
    {
        PlayerPrefs.SetString("katericIgram", kateric);
        PlayerPrefs.SetString("skupneTocke", stSrckov.text);
        // int.Parse needs the label to hold an integer; any other text throws before a scene is
        // chosen.
        sestevekSrckov = int.Parse(stSrckov.text);
        // Example: a total of 6 falls in 5 to 8 and loads the scene two places ahead. Totals above
        // 8, and negative totals, take the else branch and go three ahead.
        if(0 <= sestevekSrckov && sestevekSrckov <= 4)
        {
            Debug.Log("Scena z 0-4 srčki");
           StartCoroutine(LoadLevel(SceneManager.GetActiveScene().buildIndex + 1));
        }
        else if(5 <= sestevekSrckov && sestevekSrckov <= 8)
        {
            Debug.Log("Scena s 5-8 srčki");
            StartCoroutine(LoadLevel(SceneManager.GetActiveScene().buildIndex + 2));
        }
        else
        {
            Debug.Log("Scena z 9-12 srčki");
            StartCoroutine(LoadLevel(SceneManager.GetActiveScene().buildIndex + 3));
        }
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
