/*
 * Sets up the second bookshop scene in the same way as the first, with a shorter delay. Start
 * loads the score and katericIgram, hides both buttons and shows pogovor after 1.5 seconds.
 * LoadNextLevel writes both values back and loads the next build index once the transition has
 * played.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.Video;
using System.Collections;

public class VKnjigarni_2 : MonoBehaviour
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
        // Start is an IEnumerator, so Unity runs it as a coroutine and this pause only holds back
        // the button while Update keeps running.
        yield return new WaitForSeconds(1.5f);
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
