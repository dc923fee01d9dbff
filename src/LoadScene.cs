/*
 * Menu actions: loadLevel clears the museum script's coinObtained flag and calls its savePlayer1
 * before switching to the named scene, and exitLevel quits the application.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class LoadScene : MonoBehaviour
{
    public MuseumCoins museumScript;
    public void loadLevel(string level)
    {
        museumScript.coinObtained = false;
        museumScript.savePlayer1();
        SceneManager.LoadScene(level);
    }
    public void exitLevel()
    {
        Application.Quit();
    }
}
