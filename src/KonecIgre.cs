/*
 * Runs the end screen: one button quits the application, and the other stores "drugic" under
 * katericIgram and, after the transition animation, loads the scene at build index 4.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class KonecIgre : MonoBehaviour
{
    public Button konec;
    public Button PlayAgainButton;
    public Animator transition;
    public float transitionTime = 1f;
    private string kateric;


    // Start is called before the first frame update
    void Start()
    {
        kateric = PlayerPrefs.GetString("katericIgram");
        konec.gameObject.SetActive(true);
        PlayAgainButton.gameObject.SetActive(true);
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKey("escape"))
        {
            Application.Quit();
            Debug.Log("Igra se je zaprla!");
        }
    }

    public void ZapriIgro()
    {
        Application.Quit();
        Debug.Log("Igre je konec!");
    }

    public void RestartFromBeginning()
    {
        kateric = "drugic";
        PlayerPrefs.SetString("katericIgram", kateric);
        // Build index 4 is fixed, unlike the other screens, which step to the next index, so
        // reordering scenes in Build Settings changes where a restart lands.
        StartCoroutine(LoadLevel(4));

    }

    IEnumerator LoadLevel(int levelIndex)
    {
        transition.SetTrigger("Start");
        yield return new WaitForSeconds(transitionTime);

        SceneManager.LoadScene(levelIndex);
    }
}
