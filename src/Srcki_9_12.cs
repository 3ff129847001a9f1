/*
 * Plays a video in nine timed stretches. Each call of ContinueVideo resumes the video and waits
 * the time listed for the current stevec value. It then pauses, advances stevec and shows
 * pausePlay. On reaching 10 the video runs on to its end, where loopPointReached reveals
 * zamenjajSceno. Unlike the other two video scenes, LoadNextLevel here moves only to the next
 * build index while keeping katericIgram.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.Video;
using System.Collections;


public class Srcki_9_12 : MonoBehaviour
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
        // A counter of 1 selects the opening 3-second wait.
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
        // For example, step 2 lets 7.5 seconds play before the pause and moves stevec to 3. Any
        // value past 9 matches no branch and pauses immediately.
        if(stevec == 1)
            yield return new WaitForSeconds(3f);
        else if (stevec == 2)
            yield return new WaitForSeconds(7.5f);
        else if (stevec == 3)
            yield return new WaitForSeconds(8f);
        else if (stevec == 4)
            yield return new WaitForSeconds(6.5f);
        else if (stevec == 5)
            yield return new WaitForSeconds(4f);
        else if (stevec == 6)
            yield return new WaitForSeconds(3.5f);
        else if (stevec == 7)
            yield return new WaitForSeconds(5f);
        else if (stevec == 8)
            yield return new WaitForSeconds(4f);
        else if (stevec == 9)
            yield return new WaitForSeconds(1f);
        animacija.Pause();//ustavi se, ikrati se kot da cakas na interakcijo
        stevec++;
        // After the ninth 1-second stretch stevec becomes 10, so playback continues without a
        // pause and the button is kept hidden.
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
        // With the offset of 1, a scene at build index 6 loads index 7.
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
