/*
 * Intro scene controller: hides the scene-change and dialogue buttons on start and shows the
 * dialogue button after 2.5 seconds. Its LoadNextLevel passes "katericIgram" through and loads the
 * next build-index scene after the transition animation.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;


public class VPekarniNextScene : MonoBehaviour
{
    public Button zamenjavaScene;

    public Button pogovor;

    public Animator transition;
    public float transitionTime = 1f;

    string kateric;

    void Update()
    {

        if (Input.GetKey("escape"))
        {
            Application.Quit();
            Debug.Log("Igra se je zaprla!");
        }

    }

    /// <summary>
    /// Running Start as a coroutine lets the delay happen without blocking Update.
    /// </summary>
    IEnumerator Start()
    {

        kateric = PlayerPrefs.GetString("katericIgram");

        zamenjavaScene.gameObject.SetActive(false);
        pogovor.gameObject.SetActive(false);
        yield return new WaitForSeconds(2.5f);
        pogovor.gameObject.SetActive(true);
    }

    public void LoadNextLevel()
    {

      PlayerPrefs.SetString("katericIgram", kateric);

    StartCoroutine(LoadLevel(SceneManager.GetActiveScene().buildIndex + 1));

    }

    /// <summary>
    /// Triggers "Start", waits transitionTime, then loads the scene.
    /// </summary>
    IEnumerator LoadLevel(int levelIndex)
    {
      transition.SetTrigger("Start");
      yield return new WaitForSeconds(transitionTime);
      SceneManager.LoadScene(levelIndex);
    }

}
