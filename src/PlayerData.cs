/// <summary>
/// Serializable snapshot for saves, filled by one constructor per source: LevelCoins supplies
/// acquired flags and its coin count, and MuseumCoins supplies unlock flags, coins and the transfer
/// flag; other fields stay default.
/// </summary>
[System.Serializable]
public class PlayerData
{
    public bool[] acquired;
    public bool[] acquired1;
    public bool[] acquired2;
    public bool[] unlockedArtifacts;
    public bool coinObtained;
    public int coinMuseum;
    public int coinLevel;
    public int coinLevel1;
    public int coinLevel2;
    public int currentLevel;

    public PlayerData(LevelCoins levelCoins){
        acquired = levelCoins.acquired;
        coinLevel = levelCoins.museumCoins;

        
    }   

    public PlayerData(MuseumCoins museumCoins){
        unlockedArtifacts = museumCoins.unlocked;
        coinMuseum = museumCoins.coinAmount;
        coinObtained = museumCoins.coinObtained;
    }
}
