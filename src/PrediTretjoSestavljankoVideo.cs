/*
 * Holds two components. LoadVideoResources assigns a clip, loaded from Resources, to the
 * VideoPlayer on its own object. NextScene plays its video in sixteen timed segments. Each
 * NadaljujVideo call plays the video, waits a time chosen by stevec, pauses, and shows pausePlay
 * so the player can resume. After the sixteenth segment the video runs to the end, and EndReached
 * then shows the zamenjajSceno button that leads to LoadNextLevel. When katericIgram is "drugic",
 * a skip button is also shown.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Video;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class LoadVideoResources : MonoBehaviour
{
    VideoPlayer MyVideoPlayer;

    void Start()
    {

        // GetComponent needs a VideoPlayer on the same GameObject, and the clip is looked up by
        // name in a Resources folder.
        MyVideoPlayer = GetComponent<VideoPlayer>();

        //objekt bom tu dobil.
        MyVideoPlayer.clip = Resources.Load<VideoClip>("VID_1088070711_145210_456");
    }
}
public class NextScene : MonoBehaviour
{
    //Tipka ob animaciji
    public Button zamenjajSceno;
    public Button pausePlay;
    public Button preskoci;
    //Stevec za predvajanje dialoga
    public int stevec;
    //Animacija
    public VideoPlayer animacija;
    //Animacija za spremembo scene
    public Animator transition;
    public float transitionTime = 1f;
    //Ce je se prvic ali ne
    private string kateric;
    void Start()
    {
        //Preveri katero sceno igra
        kateric = PlayerPrefs.GetString("katericIgram");
        // Only the values prvic and drugic change the skip button; any other value leaves it as
        // the scene set it.
        if (kateric == "prvic")
        {
            preskoci.gameObject.SetActive(false);
        } else if(kateric == "drugic")
        {
            preskoci.gameObject.SetActive(true);
        }
        PlayerPrefs.SetString("katericIgram", kateric);

        // stevec starts at 1, so the first ContinueVideo call uses the 6 second segment.
        stevec = 1;
        zamenjajSceno.gameObject.SetActive(false);
        NadaljujVideo();
        //Prepoznava konca video clipa
        animacija.loopPointReached += EndReached;
    }
    void Update()
    {
        if (Input.GetKey("escape"))
        {
            Application.Quit();
            Debug.Log("Igra se je zaprla!");
        }
    }
    public void NadaljujVideo()
    {
        StartCoroutine(ContinueVideo());
    }
    IEnumerator ContinueVideo()
    {
        // Hiding pausePlay while a segment plays means it cannot be pressed to start an
        // overlapping coroutine.
        pausePlay.gameObject.SetActive(false);
        animacija.Play();

        // Each stevec value from 1 to 16 picks a hold time in seconds; any other value skips the
        // wait and pauses at once.
        if (stevec == 1)
        {
            yield return new WaitForSeconds(6f);
        }
        else if (stevec == 2)
        {
            yield return new WaitForSeconds(8f);
        }
        else if (stevec == 3)
        {
            yield return new WaitForSeconds(7.5f);
        }
        else if (stevec == 4)
        {
            yield return new WaitForSeconds(6.5f);
        }
        else if (stevec == 5)
        {
            yield return new WaitForSeconds(7.5f);
        }
        else if (stevec == 6)
        {
            yield return new WaitForSeconds(9.5f);
        }
        else if (stevec == 7)
        {
            yield return new WaitForSeconds(7f);
        }
        else if (stevec == 8)
        {
            yield return new WaitForSeconds(8.5f);
        }
        else if (stevec == 9)
        {
            yield return new WaitForSeconds(8f);
        }
        else if (stevec == 10)
        {
            yield return new WaitForSeconds(8f);
        }
        else if (stevec == 11)
        {
            yield return new WaitForSeconds(6.5f);
        }
        else if (stevec == 12)
        {
            yield return new WaitForSeconds(6f);
        }
        else if (stevec == 13)
        {
            yield return new WaitForSeconds(5f);
        }
        else if (stevec == 14)
        {
            yield return new WaitForSeconds(6.5f);
        }
        else if (stevec == 15)
        {
            yield return new WaitForSeconds(4f);
        }
        else if (stevec == 16)
        {
            yield return new WaitForSeconds(3f);
        }
        animacija.Pause();
        // Example: after segment 16, stevec becomes 17, so the video resumes with pausePlay hidden
        // and plays on until EndReached fires.
        stevec++;
        if (stevec == 17)
        {
            pausePlay.gameObject.SetActive(false);
            animacija.Play();
        }
        else
        {
            pausePlay.gameObject.SetActive(true);
        }
    }

    //Na koncu predvajanja videa se prepozna
    void EndReached(VideoPlayer vp)
    {
        zamenjajSceno.gameObject.SetActive(true);
    }

    #region "Nalaganje animacij"
    public void LoadNextLevel()
    {
        // No PlayerPrefs are written before this load.
        StartCoroutine(LoadLevel(SceneManager.GetActiveScene().buildIndex + 1));
    }

    IEnumerator LoadLevel(int levelIndex)
    {
        //Predvajaj animacijo
        transition.SetTrigger("Start");
        //Počakaj dokler animacija ne konča
        yield return new WaitForSeconds(transitionTime);

        //Nalaganje naslednje scene
        SceneManager.LoadScene(levelIndex);
    }
    #endregion
}
