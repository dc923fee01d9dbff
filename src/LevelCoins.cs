/*
 * Tracks which coins tagged "Coin" the player collects in a level and persists the flags through
 * SaveSystem. Start gathers the coins in name order, then either loads saved flags and hides coins
 * already taken, or writes a first save when LevelCoins.epic is absent under persistentDataPath.
 * GateTriggers calls save at the level's end, which counts this run's pickups into museumCoins and
 * saves; quitSave instead saves with museumCoins at zero. The acquiredCoin flag lets only the
 * first of the two run, and it also stops further pickups.
 */
using System.Linq; 
using UnityEngine;


public class LevelCoins : MonoBehaviour
{
    public GameObject[] coins;
    /// <summary>
    /// acquired also holds flags loaded from the save, while coinsGet holds only this run's pickups
    /// and is what museumCoins counts.
    /// </summary>
    public bool[] acquired;
    public bool[] coinsGet;
    public GateTriggers gateTrigger;
    public int museumCoins;
    bool acquiredCoin;
    void Start()
    {
        // Sorting by name gives each coin the same index on every load so saved flags line up; it
        // is string order, so "Coin10" sorts before "Coin2".
        coins = GameObject.FindGameObjectsWithTag("Coin").OrderBy(tile => tile.name).ToArray();
        acquired = new bool[coins.Length];
        coinsGet = new bool[coins.Length];
        if(System.IO.File.Exists(Application.persistentDataPath + "/LevelCoins.epic"))
        {
            loadPlayer();
        }
        else
        {
            savePlayer();
        }
    }
    public void save()
    {
        if (!acquiredCoin)
        {
            acquiredCoin = true;
            if (gateTrigger.victory)
            {
                museumCoins = 0;
                // Worked: taking 2 of 5 coins this run gives museumCoins 2, whatever was loaded.
                for (int x = 0; x < coinsGet.Length; x++)
                {
                    if (coinsGet[x])
                    {
                        museumCoins += 1;
                        Debug.Log(museumCoins);
                    }
                }
                savePlayer();
            }
        }
    }
    public void quitSave()
    {
        if (!acquiredCoin)
        {
            acquiredCoin = true;
            museumCoins = 0;
            savePlayer();
        }
    }
    public void OnTriggerEnter2D(Collider2D col)
    {
        if (col.gameObject.tag == "Coin")
        {
            for (int x = 0; x < coins.Length; x++)
            {
                // Matches by name, so two coins sharing a name would both be marked. After save or
                // quitSave, no further pickup is recorded.
                if (col.gameObject.name == coins[x].gameObject.name && !acquiredCoin)
                {
                    acquired[x] = true;
                    coinsGet[x] = true;
                    col.gameObject.SetActive(false);
                }
            }
        }
    }
    /// <summary>
    /// Indexing acquired up to coins.Length relies on loadPlayer having resized it first.
    /// </summary>
    void setActivation()
    {
        for(int x = 0; x < coins.Length; x++)
        {
            if (acquired[x])
            {
                coins[x].SetActive(false);
            }
        }
    }
    public void savePlayer()
    {
        SaveSystem.SavePlayer(this);
        Debug.Log("saved levelCoins");
    }
    public void loadPlayer()
    {
        PlayerData data = SaveSystem.loadPlayer();
        // Loaded array replaces the sized one; a save written for fewer coins grows to fit these,
        // and flags past them are kept.
        acquired = data.acquired;
        System.Array.Resize(ref acquired, Mathf.Max(acquired.Length, coins.Length));
        museumCoins = data.coinLevel;
        setActivation();
        Debug.Log("loaded levelCoins");
    }
}
