/*
 * Lets the player pick one of two buttons, which store "prvic" or "drugic" under the PlayerPrefs
 * key katericIgram. Either choice then plays the transition animation and loads the next scene in
 * build order; Escape quits.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class IgrasPrvic : MonoBehaviour
{
    public Button prvic;
    public Button drugic;
    public Animator transition;
    public float transitionTime = 1f;
    private string kateric;


    // Start is called before the first frame update
    void Start()
    {
        kateric = "";
        prvic.gameObject.SetActive(true);
        drugic.gameObject.SetActive(true);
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

    public void PrvicIgram()
    {
        kateric = "prvic";
        PlayerPrefs.SetString("katericIgram", kateric);
        LoadNextLevel();
    }

    public void DrugicIgram()
    {
        kateric = "drugic";
        PlayerPrefs.SetString("katericIgram", kateric);
        LoadNextLevel();
    }

    public void LoadNextLevel()
    {
        StartCoroutine(LoadLevel(SceneManager.GetActiveScene().buildIndex + 1));

    }
    /// <summary>
    /// Fires the animator's Start trigger and waits transitionTime seconds so the animation can
    /// play. It then loads the scene by build index, which is the current index plus one.
    /// </summary>
    IEnumerator LoadLevel(int levelIndex)
    {
        transition.SetTrigger("Start");
        yield return new WaitForSeconds(transitionTime);

        SceneManager.LoadScene(levelIndex);
    }
}
