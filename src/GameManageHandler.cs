/*
 * Reverses the exercise: three random numbers are shown in hexadecimal, and the player types each
 * one in binary into an input field. OnGUI strips every character other than 0 and 1 as the player
 * types. The check requires all three fields to be filled, locks them, converts each entry back to
 * a value and compares it with its target. At least one match adds points to the total kept in
 * PlayerPrefs and reveals the next-scene button; no match reveals a fix button that unlocks the
 * fields.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Text.RegularExpressions;
using System.Collections;
using UnityEngine.SceneManagement;

public class GameManageHandler : MonoBehaviour
{
    public float transitionTime = 1f;
    public Animator transition;
    public Button preveri;
    public Button naslednjaScena;
    public Button popravi;
    private string prejsnjeTocke;

    public Text heartsText;


    int st1;
    int st2;
    int st3;

    /// <summary>
    /// Count of correct entries in the current check, each worth one point.
    /// </summary>
    int tocke = 0;
    int sestevek;

    string odgovor1;
    string odgovor2;
    string odgovor3;

    public Text bookText1;
    public Text bookText2;
    public Text bookText3;

    public Text opozoriloZasedenost;
    public Text opozoriloPravilnost;

    public InputField VnosnoPolje1;
    public InputField VnosnoPolje2;
    public InputField VnosnoPolje3;

    public GameObject Checkmark1;
    public GameObject Checkmark2;
    public GameObject Checkmark3;
    public GameObject krizec1;
    public GameObject krizec2;
    public GameObject krizec3;

    string kateric;


    // Start is called before the first frame update
    void Start()
    {
        prejsnjeTocke = PlayerPrefs.GetString("skupneTocke");
        heartsText.text = prejsnjeTocke;
        kateric = PlayerPrefs.GetString("katericIgram");
        naslednjaScena.gameObject.SetActive(false);
        popravi.gameObject.SetActive(false);
        Checkmark1.gameObject.SetActive(false);
        Checkmark2.gameObject.SetActive(false);
        Checkmark3.gameObject.SetActive(false);
        krizec1.gameObject.SetActive(false);
        krizec2.gameObject.SetActive(false);
        krizec3.gameObject.SetActive(false);

        opozoriloZasedenost.gameObject.SetActive(false);
        opozoriloPravilnost.gameObject.SetActive(false);

        // The exclusive upper bound gives targets 0 to 65534, which need at most 16 binary digits,
        // matching the character limit set below.
        st1 = Random.Range(0, 65535);
        bookText1.text = decToHexa(st1);
        print(st1);
        st2 = Random.Range(0, 65535);
        bookText2.text = decToHexa(st2);
        print(st2);
        st3 = Random.Range(0, 65535);
        bookText3.text = decToHexa(st3);
        print(st3);

        VnosnoPolje1.characterLimit = 16;
        VnosnoPolje2.characterLimit = 16;
        VnosnoPolje3.characterLimit = 16;


    }

   
    void Update()
    {
        if (Input.GetKey("escape"))
        {
            Application.Quit();
            Debug.Log("Igra se je zaprla!");
        }
    }

    /// <summary>
    /// Converts to uppercase hex by repeated division by 16. A remainder below 10 becomes '0'-'9'
    /// by adding 48, and 10-15 become 'A'-'F' by adding 55. Digits are collected least significant
    /// first and then read in reverse; for example, 300 gives remainders 12, 2, 1, so "12C". Zero
    /// skips the loop and yields an empty string.
    /// </summary>
    static string decToHexa(int n)
    {
       
        string s = "";
        char[] charArray = new char[100];
        int i = 0;
        while (n != 0)
        {
            int temp = 0;
            temp = n % 16;

            if (temp < 10)
            {
                charArray[i] = (char)(temp + 48);
                i++;
            }
            else
            {
                charArray[i] = (char)(temp + 55);
                i++;
            }
            n = n / 16;
        }
        for (int j = i - 1; j >= 0; j--)
        {
            s = s + charArray[j];
        }
        return s;

    }

    public void PreveriPravilnost()
    {
        //prvo cekiramo ce so vsa polja izpolnjena
        if (VsaZasedena() == 0)
        {
            // With any field empty, only the warning is shown and nothing is graded.
            opozoriloZasedenost.gameObject.SetActive(true);
        }
        else if (VsaZasedena() == 1)
        {
            opozoriloZasedenost.gameObject.SetActive(false);
            // Fields are locked before grading and stay locked until PopraviOdgovore.
            ZakleniVnosnaPolja();
            odgovor1 = VnosnoPolje1.text;
            odgovor2 = VnosnoPolje2.text;
            odgovor3 = VnosnoPolje3.text;

            // The int target is compared with the float from VrednostResitve; sums up to 65535 are
            // exact in a float.
            if (st1 == VrednostResitve(odgovor1))
            {
                Checkmark1.gameObject.SetActive(true);
                Debug.Log("Primer 1 je pravilen");
                tocke++;
            }
            else
            {
                krizec1.gameObject.SetActive(true);
            }



            if (st2 == VrednostResitve(odgovor2))
            {
                Checkmark2.gameObject.SetActive(true);
                Debug.Log("Primer 2 je pravilen");
                tocke++;
            }
            else
            {
                krizec2.gameObject.SetActive(true);
            }

            if (st3 == VrednostResitve(odgovor3))
            {
                Checkmark3.gameObject.SetActive(true);
                Debug.Log("Primer 3 je pravilen");
                tocke++;
            }
            else
            {
                krizec3.gameObject.SetActive(true);
            }


            // One correct entry is enough to pass; the total is updated and then saved by
            // NadaljujSceno.
            if (tocke >= 1)
            {
                

                opozoriloPravilnost.gameObject.SetActive(false);
                opozoriloZasedenost.gameObject.SetActive(false);
                Debug.Log("Število točk zbranih iz prejšnjih nalog: " + prejsnjeTocke);
                Debug.Log("Število doseženih točk pri tej nalogi: " + tocke + ".");
                // int.Parse throws if heartsText does not hold an integer, for example when no
                // total was stored earlier.
                sestevek = int.Parse(heartsText.text) + tocke;
                heartsText.text = sestevek.ToString();
                Debug.Log("Skupno število zbranih srčkov je sedaj: " + heartsText.text);
                NadaljujSceno();

            }
            else
            {
                opozoriloZasedenost.gameObject.SetActive(false);
                opozoriloPravilnost.gameObject.SetActive(true);
                // The reset makes the next check after corrections count only its own results.
                tocke = 0;
                preveri.gameObject.SetActive(false);
                popravi.gameObject.SetActive(true);
            }
        }
    }

    //metoda za pretvorbo inputa userja iz inputfielda v float vrednost
    public float VrednostResitve(string odgovor)
    {
        int conversion;

        float suma = 0;

        // Reads the string as binary, most significant digit first: position k of n adds 2^(n-1-k)
        // when it holds '1'. For example, "1011" gives 8 + 2 + 1 = 11. TryParse leaves 0 when it
        // fails, so any character other than '1' adds nothing.
        for (int iteracija = 0; iteracija < odgovor.Length; iteracija++)
        {
            //ce conversion failed je 0
            int.TryParse(odgovor[iteracija].ToString(), out conversion);
            if (conversion == 1)
            {
                suma += Mathf.Pow(2, odgovor.Length - iteracija - 1);
            }

        }
            
         
        
        Debug.Log("neki");
        Debug.Log(suma);
        return suma;
        
    }

    public void ZakleniVnosnaPolja()
    {
        VnosnoPolje1.interactable = false;
        VnosnoPolje2.interactable = false;
        VnosnoPolje3.interactable = false;
    }

    int VsaZasedena()
    {
        // Returns 0 if any of the three fields is empty and 1 when all hold text.
        if(VnosnoPolje1.text == "" || VnosnoPolje2.text == "" || VnosnoPolje3.text == "")
        {
            return 0;
        }
        return 1;
    }

    /// <summary>
    /// Unlocks the fields and hides every mark so the answers can be edited and checked again.
    /// </summary>
    public void PopraviOdgovore()
    {
        VnosnoPolje1.interactable = true;
        VnosnoPolje2.interactable = true;
        VnosnoPolje3.interactable = true;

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

    //tako da ne moreta vnesti noben drug znak kot 0ali1
    private void OnGUI()    
    {       
        // OnGUI can run several times per frame, and each run removes every character that is not
        // 0 or 1; for example, typing or pasting "10a1" leaves "101".
        VnosnoPolje1.text = Regex.Replace(VnosnoPolje1.text, "[^01]", "");        
        VnosnoPolje2.text = System.Text.RegularExpressions.Regex.Replace(VnosnoPolje2.text, "[^01]", "");       
        VnosnoPolje3.text = System.Text.RegularExpressions.Regex.Replace(VnosnoPolje3.text, "[^01]", "");    
    } 

     
    
    public void NadaljujSceno()
    {
        // Storing the total under the shared key lets the next scene read it in Start.
        PlayerPrefs.SetString("skupneTocke", heartsText.text);

        preveri.gameObject.SetActive(false);
        naslednjaScena.gameObject.SetActive(true);
    }

    public void LoadNextLevel()
    {
        // Writes the mode value back before the scene changes.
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
