/*
 * Plays a video in nine timed stretches. Each run of ContinueVideo plays the video, waits a time
 * chosen by the stevec step counter, pauses it, shows the pausePlay button and moves stevec on.
 * After the ninth stretch the video plays to its end, and the loopPointReached handler then
 * reveals zamenjajSceno. LoadNextLevel keeps katericIgram and jumps three scenes ahead in build
 * order.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.Video;
using System.Collections;


public class Srcki_0_4 : MonoBehaviour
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
        // The counter starts at 1 so the first stretch uses the 3-second wait.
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
        // For example, with stevec at 2 the video runs 6.5 seconds, then pauses and stevec becomes
        // 3. A value above 9 matches no branch, so the video pauses without waiting.
        if(stevec == 1)
            yield return new WaitForSeconds(3f);
        else if (stevec == 2)
            yield return new WaitForSeconds(6.5f);
        else if (stevec == 3)
            yield return new WaitForSeconds(3f);
        else if (stevec == 4)
            yield return new WaitForSeconds(4.5f);
        else if (stevec == 5)
            yield return new WaitForSeconds(8f);
        else if (stevec == 6)
            yield return new WaitForSeconds(5f);
        else if (stevec == 7)
            yield return new WaitForSeconds(3f);
        else if (stevec == 8)
            yield return new WaitForSeconds(5f);
        else if (stevec == 9)
            yield return new WaitForSeconds(1f);
        animacija.Pause();//ustavi se, ikrati se kot da cakas na interakcijo
        stevec++;
        // After the ninth stretch of 1 second, stevec reaches 10. The button stays hidden and the
        // video resumes to run to its end.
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
        // From a scene at build index 4 this loads index 7, passing over the two scenes after it.
        StartCoroutine(LoadLevel(SceneManager.GetActiveScene().buildIndex + 3));
    }

    IEnumerator LoadLevel(int levelIndex)
    {
        //Preda vrednosti + animacija
        transition.SetTrigger("Start");
        yield return new WaitForSeconds(transitionTime);

        SceneManager.LoadScene(levelIndex);
    }
}
