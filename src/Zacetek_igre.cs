/*
 * Title-screen controller: shows its three buttons and sends each to a scene at a fixed offset
 * from the current build index. The description, the teacher instructions and the game itself are
 * at +1, +2 and +3, so the build order must keep that layout.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Zacetek_igre : MonoBehaviour
{
    public Button igraj;

    public Button opis;

    public Button navodilo;

    public Animator transition;
    public float transitionTime = 1f;

    void Start()
    {

        igraj.gameObject.SetActive(true);
        opis.gameObject.SetActive(true);
        navodilo.gameObject.SetActive(true);
    }

    void Update()
    {

        if (Input.GetKey("escape"))
        {
            Application.Quit();
            Debug.Log("Igra se je zaprla!");
        }

    }

    public void OpisIgre()
    {

      // The description scene is assumed to be directly after this one in build order.
      StartCoroutine(LoadLevel(SceneManager.GetActiveScene().buildIndex + 1));

    }

    public void NavodiloZaUcitelje()
    {

      // Skips one scene to reach the teacher instructions.
      StartCoroutine(LoadLevel(SceneManager.GetActiveScene().buildIndex + 2));

    }

    public void LoadNextLevel()
    {

      // The game starts three scenes after this one.
      StartCoroutine(LoadLevel(SceneManager.GetActiveScene().buildIndex + 3));

    }

    /// <summary>
    /// Plays the "Start" transition for transitionTime seconds before loading.
    /// </summary>
    IEnumerator LoadLevel(int levelIndex)
    {
      transition.SetTrigger("Start");
      yield return new WaitForSeconds(transitionTime);
      SceneManager.LoadScene(levelIndex);
    }

}
