/*
 * Sets up a bookshop scene. Start runs as a coroutine: it shows the saved score, reads
 * katericIgram, hides both buttons and reveals pogovor after 2.5 seconds. LoadNextLevel saves both
 * values back to PlayerPrefs and, after the transition animation, loads the next build index.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.Video;
using System.Collections;

public class VKnjigarni : MonoBehaviour
{
    public Button zamenjavaScene;
    public Button pogovor;
    public Animator transition;

    public float transitionTime = 1f;
    
    public Text stSrckov;
    private string prejsnjeTocke;
    private string kateric;

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKey("escape"))
        {
            Application.Quit(); //izhod iz igre
			Debug.Log("Igra se je zaprla!");
        }
    }

    IEnumerator Start()
    {
		prejsnjeTocke = PlayerPrefs.GetString("skupneTocke");
		stSrckov.text = prejsnjeTocke;
        kateric = PlayerPrefs.GetString("katericIgram");
        zamenjavaScene.gameObject.SetActive(false);
        pogovor.gameObject.SetActive(false);
        // Because Start returns IEnumerator, Unity runs it as a coroutine, so this wait delays the
        // button without blocking Update.
        yield return new WaitForSeconds(2.5f);
        pogovor.gameObject.SetActive(true);
    }

    //Loada naslednjo sceno
    public void LoadNextLevel()
    {
        PlayerPrefs.SetString("skupneTocke", stSrckov.text);
        PlayerPrefs.SetString("katericIgram", kateric);
        StartCoroutine(LoadLevel(SceneManager.GetActiveScene().buildIndex + 1));
    }

    IEnumerator LoadLevel(int levelIndex)
    {
        //Preda vrednosti + animacija
        transition.SetTrigger("Start");
        yield return new WaitForSeconds(transitionTime);

        SceneManager.LoadScene(levelIndex);
    }
}
