/*
 * Runs a sign-choosing scene. Each left click looks for a 2D collider under the cursor: the
 * napis_gasilski_dom tag shows an error text, and the napis_pekarna tag moves to the next scene in
 * build order. The katericIgram value read in Start is written back before the scene changes, so
 * it carries on to later scenes.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using System.Collections;

public class Smerokaz1 : MonoBehaviour
{
    public Text napacniNapisGasilskiDom;
    private string kateric;
    public Animator transition;

    public float transitionTime = 1f;

    // Start is called before the first frame update
    void Start()
    {
        kateric = PlayerPrefs.GetString("katericIgram");
        // The error text starts hidden and only a click on the wrong sign turns it on.
        napacniNapisGasilskiDom.gameObject.SetActive(false);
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
            Vector3 mousePosition = Camera.main.ScreenToWorldPoint(Input.mousePosition); //koordinate klika
            // A ray of zero length from the click point works as a point test, so only a collider
            // lying under the cursor is hit.
            RaycastHit2D hit = Physics2D.Raycast(new Vector2(mousePosition.x, mousePosition.y),Vector2.zero);
            if(hit.collider != null)
            {
                if (hit.collider.gameObject.CompareTag("napis_gasilski_dom"))
                {
                    Debug.Log("Kliknil si na gasilski dom");
                    napacniNapisGasilskiDom.gameObject.SetActive(true);
                }
                if (hit.collider.gameObject.CompareTag("napis_pekarna"))
                {
                    Debug.Log("Kliknil si na pekarno");
                    LoadNextLevel();
                }
            }
        }
    }
    //Loada naslednjo sceno
    public void LoadNextLevel()
    {
        PlayerPrefs.SetString("katericIgram", kateric);
        StartCoroutine(LoadLevel(SceneManager.GetActiveScene().buildIndex + 1));
    }

    /// <summary>
    /// Fires the Start trigger, then waits transitionTime seconds (1 by default) so the animation
    /// can play before the scene is replaced.
    /// </summary>
    IEnumerator LoadLevel(int levelIndex)
    {
        //Preda vrednosti + animacija
        transition.SetTrigger("Start");
        yield return new WaitForSeconds(transitionTime);//ustavi

        SceneManager.LoadScene(levelIndex);
    }
}
