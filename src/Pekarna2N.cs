/*
 * Runs a binary-reading task. Three rows of six lamp sprites each show a number, and the player
 * types its decimal value into three input fields. PreveriRezultat adds the place values of lit
 * lamps, weighted 32 down to 1, to get each expected answer. It compares each with the parsed
 * input and adds the points to the running total read from PlayerPrefs. It locks the fields while
 * graded and hands the total on under "skupneTocke".
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Pekarna2N : MonoBehaviour
{
    public Button preveri;

    public Button naslednjaScena;

    public Button popravi;

    public Animator transition;
    public float transitionTime = 1f;

    public InputField pecica1;

    public InputField pecica2;

    public InputField pecica3;

    int odgovor1;
    int odgovor2;
    int odgovor3;
    int tocke;

    /// <summary>
    /// Previous total plus this task's points; computed only when the task passes.
    /// </summary>
    int sestevek;
    public Text stSrckov;

    public Text opozoriloZasedenost;

    public Text opozoriloPravilnost;

    /// <summary>
    /// Total carried over from the previous task via PlayerPrefs.
    /// </summary>
    private string prejsnjeTocke;

    /// <summary>
    /// Eighteen lamps: lucka0-5 form row one, 6-11 row two, 12-17 row three, each ordered from
    /// weight 32 to weight 1.
    /// </summary>
    public GameObject lucka0;
    public GameObject lucka1;
    public GameObject lucka2;
    public GameObject lucka3;
    public GameObject lucka4;
    public GameObject lucka5;
    public GameObject lucka6;
    public GameObject lucka7;
    public GameObject lucka8;
    public GameObject lucka9;
    public GameObject lucka10;
    public GameObject lucka11;
    public GameObject lucka12;
    public GameObject lucka13;
    public GameObject lucka14;
    public GameObject lucka15;
    public GameObject lucka16;
    public GameObject lucka17;

    public GameObject check1;
    public GameObject check2;
    public GameObject check3;

    public GameObject x1;
    public GameObject x2;
    public GameObject x3;

    string kateric;

    void Start()
    {
      prejsnjeTocke = PlayerPrefs.GetString("skupneTocke");
      // The heart counter starts from the stored total, and PreveriRezultat later parses this text
      // to add new points.
      stSrckov.text = prejsnjeTocke;

      kateric = PlayerPrefs.GetString("katericIgram");

      naslednjaScena.gameObject.SetActive(false);
      popravi.gameObject.SetActive(false);

      check1.gameObject.SetActive(false);
      check2.gameObject.SetActive(false);
      check3.gameObject.SetActive(false);

      x1.gameObject.SetActive(false);
      x2.gameObject.SetActive(false);
      x3.gameObject.SetActive(false);

      opozoriloZasedenost.gameObject.SetActive(false);
      opozoriloPravilnost.gameObject.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {

        if (Input.GetKey("escape"))
        {
            Application.Quit();
            Debug.Log("Igra se je zaprla!");
        }

    }


    /// <summary>
    /// Grades only when all three fields have text; otherwise it shows the warning and stops.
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

        // Fields are locked before grading and stay locked on both outcomes; only PopraviOdgovore
        // reopens them.
        ZakleniVnosnaPolja();

        // TryParse sets the out value to 0 when the text is not an integer, so such an entry
        // counts as the answer 0.
        int.TryParse(pecica1.text, out odgovor1);
        int.TryParse(pecica2.text, out odgovor2);
        int.TryParse(pecica3.text, out odgovor3);


        // A lamp counts as lit only when its current sprite is named "on_lucka". Example: lucka1,
        // lucka3 and lucka5 lit give 16 + 4 + 1 = 21.
        int upanje1 = 0;

        if (lucka0.gameObject.GetComponent<SpriteRenderer>().sprite.name == "on_lucka")
        {
            upanje1 = upanje1 + 32;
        }
        if (lucka1.gameObject.GetComponent<SpriteRenderer>().sprite.name == "on_lucka")
        {
            upanje1 = upanje1 + 16;
        }
        if (lucka2.gameObject.GetComponent<SpriteRenderer>().sprite.name == "on_lucka")
        {
            upanje1 = upanje1 + 8;
        }
        if (lucka3.gameObject.GetComponent<SpriteRenderer>().sprite.name == "on_lucka")
        {
            upanje1 = upanje1 + 4;
        }
        if (lucka4.gameObject.GetComponent<SpriteRenderer>().sprite.name == "on_lucka")
        {
            upanje1 = upanje1 + 2;

        }
        if (lucka5.gameObject.GetComponent<SpriteRenderer>().sprite.name == "on_lucka")
        {
            upanje1 = upanje1 + 1;
        }
        

        if (odgovor1 == upanje1)
        {
            Debug.Log("Primer 1 je pravilen :)");
            check1.gameObject.SetActive(true);
            tocke = tocke+1;
        }
        else
        {
            x1.gameObject.SetActive(true);
            Debug.Log("Napačno :(");
        }

        int upanje2 = 0;

        if (lucka6.gameObject.GetComponent<SpriteRenderer>().sprite.name == "on_lucka")
        {
            upanje2 = upanje2 + 32;
        }
        if (lucka7.gameObject.GetComponent<SpriteRenderer>().sprite.name == "on_lucka")
        {
            upanje2 = upanje2 + 16;
        }
        if (lucka8.gameObject.GetComponent<SpriteRenderer>().sprite.name == "on_lucka")
        {
            upanje2 = upanje2 + 8;
        }
        if (lucka9.gameObject.GetComponent<SpriteRenderer>().sprite.name == "on_lucka")
        {
            upanje2 = upanje2 + 4;
        }
        if (lucka10.gameObject.GetComponent<SpriteRenderer>().sprite.name == "on_lucka")
        {
            upanje2 = upanje2 + 2;

        }
        if (lucka11.gameObject.GetComponent<SpriteRenderer>().sprite.name == "on_lucka")
        {
            upanje2 = upanje2 + 1;
        }


        if (odgovor2 == upanje2)
        {
            Debug.Log("Primer 2 je pravilen :)");
            check2.gameObject.SetActive(true);
            tocke = tocke+1;
        }

      else
      {
          x2.gameObject.SetActive(true);
          Debug.Log("Napačno :(");
      }

      int upanje3 = 0;

      if (lucka12.gameObject.GetComponent<SpriteRenderer>().sprite.name == "on_lucka")
      {
        upanje3 = upanje3 + 32;
      }
      if (lucka13.gameObject.GetComponent<SpriteRenderer>().sprite.name == "on_lucka")
      {
        upanje3 = upanje3 + 16;
      }
      if (lucka14.gameObject.GetComponent<SpriteRenderer>().sprite.name == "on_lucka")
      {
        upanje3 = upanje3 + 8;
      }
      if (lucka15.gameObject.GetComponent<SpriteRenderer>().sprite.name == "on_lucka")
      {
        upanje3 = upanje3 + 4;
      }
      if (lucka16.gameObject.GetComponent<SpriteRenderer>().sprite.name == "on_lucka")
      {
        upanje3 = upanje3 + 2;
      }
      if (lucka17.gameObject.GetComponent<SpriteRenderer>().sprite.name == "on_lucka")
      {
        upanje3 = upanje3 + 1;
      }


      if (odgovor3 == upanje3)
      {
          Debug.Log("Primer 3 je pravilen :)");
          check3.gameObject.SetActive(true);
          tocke = tocke+1;
      }
      else
      {
          x3.gameObject.SetActive(true);
          Debug.Log("Napačno :(");
      }

      // Passing needs at least one correct row, as in the previous task.
      if (tocke >=1){

          opozoriloPravilnost.gameObject.SetActive(false);
          opozoriloZasedenost.gameObject.SetActive(false);

          Debug.Log("Število točk zbranih iz prejšnjih nalog: " + prejsnjeTocke);

          Debug.Log("Število doseženih točk pri tej nalogi: "+ tocke + ".");

          // Relies on stSrckov holding integer text, which it does when the previous task stored
          // its score.
          sestevek = int.Parse(stSrckov.text) + tocke;

          stSrckov.text = sestevek.ToString();

          Debug.Log("Skupno število zbranih srčkov je sedaj: " + stSrckov.text);

          NadaljujSceno();
        }

      else{

        opozoriloZasedenost.gameObject.SetActive(false);
        opozoriloPravilnost.gameObject.SetActive(true);
        // The failed attempt is discarded so the next try counts from zero.
        tocke = 0;



        preveri.gameObject.SetActive(false);
        popravi.gameObject.SetActive(true);

      }
    }

   }

   public void ZakleniVnosnaPolja()
   {
      pecica1.interactable = false;
      pecica2.interactable = false;
      pecica3.interactable = false;
   }

   /// <summary>
   /// Returns 0 if any field is empty, else 1; whitespace alone counts as filled.
   /// </summary>
   int VsaZasedena()
   {
       if(pecica1.text =="" || pecica2.text==""|| pecica3.text=="")
       {
          return 0;
       }

      return 1;
   }

    /// <summary>
    /// Reopens the fields and resets the buttons and marks, so the player can edit and press check
    /// again.
    /// </summary>
    public void PopraviOdgovore()
    {
      pecica1.interactable = true;
      pecica2.interactable = true;
      pecica3.interactable = true;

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
    /// Saves the updated total for the next scene and replaces the check button with the next-scene
    /// button.
    /// </summary>
    public void NadaljujSceno()
    {

      PlayerPrefs.SetString("skupneTocke", stSrckov.text);
      preveri.gameObject.SetActive(false);
      naslednjaScena.gameObject.SetActive(true);

    }

    /// <summary>
    /// Writes back the value read at Start, then loads the next scene in build order after the
    /// transition.
    /// </summary>
    public void LoadNextLevel()
    {
      PlayerPrefs.SetString("katericIgram", kateric);

      StartCoroutine(LoadLevel(SceneManager.GetActiveScene().buildIndex + 1));

    }

    IEnumerator LoadLevel(int levelIndex)
    {
      transition.SetTrigger("Start");
      yield return new WaitForSeconds(transitionTime);
      SceneManager.LoadScene(levelIndex);
    }

}
