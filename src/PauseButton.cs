/*
 * Handles the in-level pause menu. Pausing freezes time, shows the menu and blocks the book
 * button; resuming reverses each step. Quitting restores time, asks LevelCoins to save, then loads
 * the main menu. The pause button stays off for the first five seconds of the scene.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class PauseButton : MonoBehaviour
{
    public Button resume;
    public Button quit;
    public Button pause;
    public GameObject pauseScreen;
    public GameObject outline;
    public GameObject outline1;
    public Button bookButton;
    public LevelCoins levelCoins;
    public bool quitter;

    public void Start(){
        pause.interactable = false;
        pause.image.raycastTarget = false;
        StartCoroutine("pauseActivation");
    }
    
    public void pauseGame(){
        Time.timeScale = 0;
        pauseScreen.SetActive(true);
        outline.SetActive(true);
        outline1.SetActive(true);
        resume.gameObject.SetActive(true);
        quit.gameObject.SetActive(true);
        bookButton.image.raycastTarget = false;
    }

    public void resumeGame(){
        Time.timeScale = 1;
        pause.interactable = true;
        pause.image.raycastTarget = true;
        pauseScreen.SetActive(false);
        outline.SetActive(false);
        outline1.SetActive(false);
        resume.gameObject.SetActive(false);
        quit.gameObject.SetActive(false);
        bookButton.image.raycastTarget = true;
    } 

    public void quitGame(){
        // Time is restored first because WaitForSeconds in quitSave runs on scaled time and would
        // never finish at scale 0.
        Time.timeScale = 1;
        StartCoroutine("quitSave");
    }

    IEnumerator quitSave(){
        levelCoins.quitSave();
        yield return new WaitForSeconds(.1f);
        SceneManager.LoadScene("Main Menu"); 
    }

    IEnumerator pauseActivation(){
        yield return new WaitForSeconds(5f);
        pause.interactable = true;
        pause.image.raycastTarget = true;
    }
}
