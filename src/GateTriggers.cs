/*
 * Ends a level when the player enters this trigger: coin progress is saved through levelCoin, then
 * after 0.1 seconds the Main Menu scene loads.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class GateTriggers : MonoBehaviour
{
    public GameObject victoryScreen;
    public LevelCoins levelCoin;
    public bool victory;
    void Start()
    {
        victory = false;
        victoryScreen.SetActive(false);
    }

    private void OnTriggerEnter2D(Collider2D col)
    {
        // Set before the coroutine starts, because LevelCoins.save records coins only while this
        // is true.
        victory  = true;
        if(col.gameObject.tag == "Player")
        {
            StartCoroutine("Victory");
        }
    }
    IEnumerator Victory()
    {
        levelCoin.save();
        yield return new WaitForSeconds(0.1f);
        SceneManager.LoadScene("Main Menu");
    }
}
