/*
 * Counts countdownTimer down by the frame time, never below zero, and shows it as minutes and
 * zero-padded seconds. Once it reaches zero, the player's health is set to 0 on every frame.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Timer : MonoBehaviour
{
    public Text timerText;

    public float countdownTimer = 500.0f;
    private int minutes;
    private int seconds;
   

    private string timeString;
    
    public PlayerHealth playHealth;

    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        if(countdownTimer > 0)
        {
            countdownTimer = Mathf.Max(countdownTimer - Time.deltaTime, 0);

            // Example: 125.7 s gives minutes 2 and seconds floor(5.7) = 5, shown as 2:05; the
            // starting 500 s shows as 8:20.
            minutes = Mathf.FloorToInt(countdownTimer /60);
            seconds = Mathf.FloorToInt(countdownTimer - minutes * 60);

            timeString = string.Format("{0:0}:{1:00}", minutes, seconds);
            timerText.text = timeString;
        }

        if(countdownTimer <= 0)
        {
            playHealth.health = 0f;
        }

    }
}
