/*
 * Tracks which coins tagged "Coin" the player collects in a level, keeping flags in acquired
 * (loaded ones included) and coinsGet (this run only). Start gathers the coins in name order; when
 * LevelCoins.epic exists under persistentDataPath, it loads flags from SaveSystem and hides coins
 * already taken, and otherwise it calls savePlayer. At the level's end, save counts this run's
 * pickups into museumCoins if the gate reports victory, while quitSave zeroes museumCoins. Both
 * then call savePlayer, and acquiredCoin lets only the first of them run and ends pickups.
 */
using System.Linq;
using UnityEngine;


public class LevelCoins1: MonoBehaviour
{
    public GameObject[] coins;
    public bool[] acquired;
    public bool[] coinsGet;
    public GateTriggers gateTrigger;
    public int museumCoins;
    bool acquiredCoin;
    void Start()
    {
        // Sorting by name gives each coin the same index on every load so loaded flags line up; it
        // is string order, so "Coin10" sorts before "Coin2".
        coins = GameObject.FindGameObjectsWithTag("Coin").OrderBy(tile => tile.name).ToArray();
        acquired = new bool[coins.Length];
        coinsGet = new bool[coins.Length];
        if (System.IO.File.Exists(Application.persistentDataPath + "/LevelCoins.epic"))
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
                // Worked: taking 3 of 4 coins this run gives museumCoins 3, whatever flags were
                // loaded.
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
        for (int x = 0; x < coins.Length; x++)
        {
            if (acquired[x])
            {
                coins[x].SetActive(false);
            }
        }
    }
    public void savePlayer()
    {
        Debug.Log("saved levelCoins1");
    }
    public void loadPlayer()
    {
        PlayerData data = SaveSystem.loadPlayer();
        // Flags come from the shared save, which another level may have written for fewer or
        // more coins; it grows to fit the coins found here and keeps the flags past them.
        acquired = data.acquired;
        System.Array.Resize(ref acquired, Mathf.Max(acquired.Length, coins.Length));
        museumCoins = data.coinLevel;
        setActivation();
        Debug.Log("loaded levelCoins1");
    }
}
