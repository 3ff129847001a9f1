/*
 * Marks a sign as the exit of this scene. When an object tagged Player enters its 2D trigger, the
 * sprite switches to the outlined version. Pressing Space while the player is still inside saves
 * state and loads the next scene in build order. Start reads the running total and the replay flag
 * from PlayerPrefs and shows the total in stSrckov. LoadNextLevel writes both values back before
 * the transition starts, so the next scene reads the same values. Escape quits at any time.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine;
using UnityEngine.SceneManagement;

public class DrugicPredPekarno : MonoBehaviour
{
    public Animator transition;
    public float transitionTime = 1f;
    //Izpisi skupaj zbranih tock
    private string prejsnjeTocke;
    public Text stSrckov;
    SpriteRenderer rend;
    // Menjanje slike ob premiku nanjo
    private Sprite smerokaz1;
    private Sprite smerokaz2;
    private bool alisedotika;
    //Prestavitev na drugo sceno
    private string kateric;

    void Start()
    {
        //Pridobi ze zbrane tocke ter jih izpisi
        prejsnjeTocke = PlayerPrefs.GetString("skupneTocke");
        // The label holds the stored string unchanged, and LoadNextLevel later saves this label
        // text back, so whatever it shows is carried forward.
        stSrckov.text = "" + prejsnjeTocke;
        //Pogleda ce je igra ze bila predvajana
        kateric = PlayerPrefs.GetString("katericIgram");

        //Animacija
        rend = GetComponent<SpriteRenderer>();
        smerokaz1 = Resources.Load<Sprite>("smerokaz_kov");
        smerokaz2 = Resources.Load<Sprite>("smerokaz_kov_obroba");
        rend.sprite = smerokaz1;
        alisedotika = false;
    }

    void Update()
    {
        if (Input.GetKey("escape"))
        {
            Application.Quit();
            Debug.Log("Igra se je zaprla!");
        }
        if (Input.GetKeyDown(KeyCode.Space))
        {
            // Space only acts while alisedotika is true, which the trigger callbacks below keep in
            // step with the player being inside.
            if (alisedotika)
            {
                LoadNextLevel();
            }
        }
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.tag == "Player")
        {
            rend.sprite = smerokaz2;
            alisedotika = true;
        }
    }

    private void OnTriggerExit2D(Collider2D collision)
    {
        if (collision.gameObject.tag == "Player")
        {
            rend.sprite = smerokaz1;
            alisedotika = false;
        }
    }

    #region "Nalaganje animacij"
    public void LoadNextLevel()
    {
        PlayerPrefs.SetString("skupneTocke", stSrckov.text);
        PlayerPrefs.SetString("katericIgram", kateric);
        // The target is the current build index plus one, so the order in the build settings
        // decides where this exit leads.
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
