/*
 * Makes the bookshop front act as a scene exit. It shows the saved heart total in stSrckov and
 * swaps to an outlined sprite while an object tagged Player is inside its 2D trigger. Space then
 * saves the total and the replay flag and loads the next scene in build order after the transition
 * animation. Both PlayerPrefs keys are read in Start, so LoadNextLevel writes back the same flag
 * it found. Escape quits.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class PredKnjigarno : MonoBehaviour
{
    public Animator transition;
    public float transitionTime = 1f;
    // Izpisi skupaj zbrane tocke
    private string prejsnjeTocke;
    public Text stSrckov;
    // Menjanje slike ob premiku nanjo
    SpriteRenderer rend;
    private Sprite knjigarna1;
    private Sprite knjigarna2;
    private bool alisedotika;
    //Prestavitev na drugo sceno
    private string kateric;
    void Start()
    {
        prejsnjeTocke = PlayerPrefs.GetString("skupneTocke");
        stSrckov.text = "" + prejsnjeTocke;
        kateric = PlayerPrefs.GetString("katericIgram");

        rend = GetComponent<SpriteRenderer>();
        // Both sprites are loaded by name from a Resources folder, and the plain one stays visible
        // until the player enters the trigger.
        knjigarna1 = Resources.Load<Sprite>("knjigarna_objekt_zunanjost");
        knjigarna2 = Resources.Load<Sprite>("knjigarna_objekt_zunanjost_obroba");
        rend.sprite = knjigarna1;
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
            // The log lines only trace the highlight switching on and off.
            Debug.Log("Z obrobo");
            rend.sprite = knjigarna2;
            alisedotika = true;
        }
    }

    private void OnTriggerExit2D(Collider2D collision)
    {
        if (collision.gameObject.tag == "Player")
        {
            Debug.Log("Brez obrobe");
            rend.sprite = knjigarna1;
            alisedotika = false;
        }
    }

    #region "Nalaganje animacij"
    public void LoadNextLevel()
    {
        // The label text is saved rather than a parsed number, so the next scene receives exactly
        // the string read in Start.
        PlayerPrefs.SetString("skupneTocke", stSrckov.text);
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
