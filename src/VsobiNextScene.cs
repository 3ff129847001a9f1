/*
 * Scene controller: hides two buttons on start, shows the dialogue button after three seconds, and
 * on LoadNextLevel preserves "katericIgram" and moves to the next build-index scene after the
 * transition animation.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class VsobiNextScene : MonoBehaviour
{
    public Button gumb;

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
    /// A coroutine Start, so the three-second wait does not stall the frame loop.
    /// </summary>
    IEnumerator Start()
    {

        kateric = PlayerPrefs.GetString("katericIgram");

        gumb.gameObject.SetActive(false);
        pogovor.gameObject.SetActive(false);
        yield return new WaitForSeconds(3);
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
