/*
 * Turns this object into a scene exit. While an object tagged Player is inside its 2D trigger, the
 * sign shows its outlined sprite, and Space then starts the transition to the next scene in build
 * order. Only the replay flag katericIgram is read in Start and written back in LoadNextLevel; the
 * running total is not handled here. Escape quits the application.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class PredHisoNextScene : MonoBehaviour
{
    public Animator transition;
    public float transitionTime = 1f;
    SpriteRenderer rend;
    private Sprite smerokaz1;
    private Sprite smerokaz2;
    private bool alisedotika;
    private string kateric;
    void Start()
    {

        kateric = PlayerPrefs.GetString("katericIgram");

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
            // alisedotika is true only between OnTriggerEnter2D and OnTriggerExit2D for a
            // Player-tagged collider.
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
        PlayerPrefs.SetString("katericIgram", kateric);
        StartCoroutine(LoadLevel(SceneManager.GetActiveScene().buildIndex + 1));
    }

    /// <summary>
    /// Setting the Start trigger first and then waiting transitionTime seconds lets the transition
    /// animation play before LoadScene replaces this scene.
    /// </summary>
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
