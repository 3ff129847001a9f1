/*
 * Runs a short intro before the puzzle. Start is a coroutine: it shows the saved total, hides both
 * buttons, then reveals the pogovor button after 1.5 seconds. LoadNextLevel is public and has no
 * caller in this class, so it runs only when something outside, such as a UI event, invokes it. It
 * saves the total and the replay flag before loading the next scene in build order.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class PredSestavljanko : MonoBehaviour
{
    public Button zamenjavaScene;
    public Button pogovor;
    public Animator transition;
    public float transitionTime = 1f;
    public Text stSrckov;
    private string prejsnjeTocke;
    private string kateric;

    void Update()
    {
        if (Input.GetKey("escape"))
        {
            Application.Quit();
            Debug.Log("Igra se je zaprla!");
        }
    }

    IEnumerator Start()
    {
        //Izpisi zbrane tocke
        //Prepoznaj, ce je igra ze bila predvajana
        prejsnjeTocke = PlayerPrefs.GetString("skupneTocke");
        stSrckov.text = "" + prejsnjeTocke;
        kateric = PlayerPrefs.GetString("katericIgram");

        //Skrij obe tipki, pogovor prikazi po kratkem zamiku
        zamenjavaScene.gameObject.SetActive(false);
        pogovor.gameObject.SetActive(false);
        // Unity runs an IEnumerator Start as a coroutine, so this wait delays only the button
        // reveal and blocks no other code.
        yield return new WaitForSeconds(1.5f);
        pogovor.gameObject.SetActive(true);
    }

    #region "Nalaganje animacij"
    public void LoadNextLevel()
    {
        PlayerPrefs.SetString("skupneTocke", stSrckov.text);
        PlayerPrefs.SetString("katericIgram", kateric);
        // Saving both keys first lets the next scene read the same total and flag.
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
