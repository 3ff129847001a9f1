using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.Video;
using System.Collections;

/// <summary>
/// Tutorial video; the continue button appears only at the end, and a skip button shows for
/// returning players.
/// </summary>
public class Tutoriali : MonoBehaviour
{
    public Button zamenjajSceno;
    public Button preskoci;
    public VideoPlayer videoTutorial; //video
    private string kateric;
    public Animator transition;

    public float transitionTime = 1f;

    // Start is called before the first frame update
    void Start()
    {
        kateric = PlayerPrefs.GetString("katericIgram");
        // Any value other than these two leaves the skip button in its scene default state.
        if(kateric == "prvic")
            preskoci.gameObject.SetActive(false);
		if(kateric == "drugic")
            preskoci.gameObject.SetActive(true);
        zamenjajSceno.gameObject.SetActive(false); //gumb mora biti za zacetek nevidna, ker se ne da skocit iz tutoriala
        // With looping on, this event fires every time the video wraps around, which just shows
        // the button again.
        videoTutorial.loopPointReached += EndReached;
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKey("escape"))
        {
            Application.Quit(); //izhod iz igre
			Debug.Log("Igra se je zaprla!");
        }
    }
    
    void EndReached(VideoPlayer vp)
    {
        zamenjajSceno.gameObject.SetActive(true); //ko je video konca pokaze gumb okjer se da prid naprej
    }

    //Loada naslednjo sceno
    public void LoadNextLevel()
    {
        PlayerPrefs.SetString("katericIgram", kateric);
        // Passes the value on unchanged to the next scene.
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
