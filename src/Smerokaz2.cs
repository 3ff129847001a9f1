/*
 * Works like the first sign scene but also carries the score. The skupneTocke string from
 * PlayerPrefs is shown in stSrckov on start and saved back from that label before the next scene
 * loads. A click on the napis_pekarna tag shows an error text, while a click on napis_knjigarna
 * moves on to the next build index.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;

public class Smerokaz2 : MonoBehaviour
{
    public Text napacniNapisPekarna;
    public Text stSrckov;
    private string prejsnjeTocke;
    private string kateric;
    public Animator transition;

    public float transitionTime = 1f;

    // Start is called before the first frame update
    void Start()
    {
        prejsnjeTocke = PlayerPrefs.GetString("skupneTocke");
        // The score is kept and shown only as a string; an unset key gives an empty string and so
        // an empty label.
        stSrckov.text = prejsnjeTocke;
        kateric = PlayerPrefs.GetString("katericIgram");
        napacniNapisPekarna.gameObject.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKey("escape"))
        {
            Application.Quit(); //izhod iz igre
			Debug.Log("Igra se je zaprla!");
        }
        if(Input.GetMouseButtonDown(0))
        {
            Vector3 mousePosition = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            // A point raycast at the click returns only a collider that lies under the cursor.
            RaycastHit2D hit = Physics2D.Raycast(new Vector2(mousePosition.x, mousePosition.y),Vector2.zero);
            if(hit.collider != null)
            {
                if (hit.collider.gameObject.CompareTag("napis_pekarna"))
                {
                    Debug.Log("Kliknil si na pekarno");
                    napacniNapisPekarna.gameObject.SetActive(true);
                }
                if (hit.collider.gameObject.CompareTag("napis_knjigarna"))
                {
                    Debug.Log("Kliknil si na knjigarno");
                    LoadNextLevel();
                }
            }
        }
    }

    //Loada naslednjo sceno
    public void LoadNextLevel()
    {
        // The score is saved from the label text, so whatever the label shows is what the next
        // scene reads.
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
