/*
 * Runs the instructions screen, whose back button plays the transition animation and, after
 * transitionTime seconds, loads build index 0; Escape quits the application.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Navodila_opis_igre : MonoBehaviour
{
    public Button BackButton;
    public Animator transition;
    public float transitionTime = 1f;

    // Start is called before the first frame update
    void Start()
    {
        BackButton.gameObject.SetActive(true);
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

    public void NazajNaMeni()
    {
        // Index 0 is whichever scene comes first in Build Settings, so the return target depends
        // on that order.
        StartCoroutine(LoadLevel(0));
    }

    IEnumerator LoadLevel(int levelIndex)
    {
        transition.SetTrigger("Start");
        yield return new WaitForSeconds(transitionTime);

        SceneManager.LoadScene(levelIndex);
    }
}
