/*
 * Plays a video in nine timed stretches set by the stevec counter. Each ContinueVideo run starts
 * playback, waits for the current step's time, pauses, increments stevec and shows pausePlay. Once
 * stevec reaches 10, the video continues without a pause, and its loopPointReached event makes
 * zamenjajSceno visible. LoadNextLevel keeps katericIgram and skips one scene in build order.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.Video;
using System.Collections;

public class Srcki_5_8 : MonoBehaviour
{
    public Button zamenjajSceno;
    public Button pausePlay;
    public int stevec;
    public VideoPlayer animacija;
    private string kateric;
    public Animator transition;
    
    public float transitionTime = 1f;

    private void Start()
    {
        kateric = PlayerPrefs.GetString("katericIgram");
        // Starting at 1 picks the 3-second wait for the opening stretch.
        stevec = 1;
        zamenjajSceno.gameObject.SetActive(false);
        NadaljujVideo(); //zaceta video
        animacija.loopPointReached += EndReached;
    }
    

    private void Update()
    {
        if (Input.GetKey("escape"))
        {
            Application.Quit(); //izhod iz igre
			Debug.Log("Igra se je zaprla!");
        }
    }
    public void NadaljujVideo(){
        StartCoroutine(ContinueVideo());
	}
	//Nadaljuje in zaustavlja animacije
	IEnumerator ContinueVideo () {
        pausePlay.gameObject.SetActive(false);
        animacija.Play();//zaceta se prvic
        // For example, step 3 plays 8 seconds before pausing and leaves stevec at 4. A counter
        // above 9 hits no branch, so the video pauses at once.
        if(stevec == 1)
            yield return new WaitForSeconds(3f);
        else if (stevec == 2)
            yield return new WaitForSeconds(5f);
        else if (stevec == 3)
            yield return new WaitForSeconds(8f);
        else if (stevec == 4)
            yield return new WaitForSeconds(5f);
        else if (stevec == 5)
            yield return new WaitForSeconds(3.5f);
        else if (stevec == 6)
            yield return new WaitForSeconds(4.5f);
        else if (stevec == 7)
            yield return new WaitForSeconds(5f);
        else if (stevec == 8)
            yield return new WaitForSeconds(4f);
        else if (stevec == 9)
            yield return new WaitForSeconds(1f);
        animacija.Pause();//ustavi se, ikrati se kot da cakas na interakcijo
        stevec++;
        // The last stretch waits only 1 second, then the counter hits 10. The video resumes
        // straight away and pausePlay stays hidden.
        if(stevec == 10){
            pausePlay.gameObject.SetActive(false);
            animacija.Play();
        }else{
            pausePlay.gameObject.SetActive(true);
        }
    }

    void EndReached(VideoPlayer vp) //ko je video konca
    {
        zamenjajSceno.gameObject.SetActive(true);
    }
    //Loada naslednjo sceno
    public void LoadNextLevel()
    {
        PlayerPrefs.SetString("katericIgram", kateric);
        // Adding 2 means a scene at build index 5 loads index 7, passing over the scene right
        // after it.
        StartCoroutine(LoadLevel(SceneManager.GetActiveScene().buildIndex + 2));
    }

    IEnumerator LoadLevel(int levelIndex)
    {
        //Preda vrednosti + animacija
        transition.SetTrigger("Start");
        yield return new WaitForSeconds(transitionTime);

        SceneManager.LoadScene(levelIndex);
    }
}
