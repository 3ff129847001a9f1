/*
 * Makes a scene exit that highlights by toggling a separate GameObject, pekarna_obroba, instead of
 * swapping sprites. The outline is hidden in Start, shown when a Player-tagged collider enters the
 * trigger and hidden again when it leaves. Space while the player is inside saves the replay flag
 * and loads the next scene in build order after the transition animation. Escape quits.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class PredPekarno : MonoBehaviour
{
    public Animator transition;
    public float transitionTime = 1f;
    //Menjanje slik
    SpriteRenderer rend;
    public GameObject pekarna_obroba;
    private bool alisedotika;
    //Prestavitev med sceni
    private string kateric;

    void Start()
    {
        //preveri, ce se je scena ze drugic predvajala
        kateric = PlayerPrefs.GetString("katericIgram");

        //izklop objekta pekarna_obroba
        alisedotika = false;
        // Starting hidden keeps the outline in step with alisedotika being false.
        pekarna_obroba.gameObject.SetActive(false);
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
            // Space only acts while the player is inside the trigger.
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
            alisedotika = true;
            pekarna_obroba.gameObject.SetActive(true);
        }
    }

    private void OnTriggerExit2D(Collider2D collision)
    {
        if (collision.gameObject.tag == "Player")
        {
            alisedotika = false;
            pekarna_obroba.gameObject.SetActive(false);
        }
    }

    #region "Nalaganje animacij"
    public void LoadNextLevel()
    {
        PlayerPrefs.SetString("katericIgram", kateric);
        // The scene one place later in the build order is loaded once transitionTime has passed.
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
