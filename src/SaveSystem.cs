/*
 * Saves and loads PlayerData snapshots with BinaryFormatter in Application.persistentDataPath.
 * Level coins go to LevelCoins.epic and museum coins to LevelCoins.epic1. Every save replaces the
 * whole earlier snapshot. Every load returns the deserialized PlayerData, or null with a logged
 * error when the file is missing, so callers must handle null.
 */
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using UnityEngine;

public static class SaveSystem
{
    public static void SavePlayer(LevelCoins levelCoins)
    {
        BinaryFormatter pangalan = new BinaryFormatter();
        string location = Application.persistentDataPath + "/LevelCoins.epic";
        // FileMode.Create truncates an existing file or creates a new one, so only the latest save
        // survives.
        FileStream try1 = new FileStream(location, FileMode.Create);

        PlayerData data = new PlayerData(levelCoins); 
        pangalan.Serialize(try1, data);
        try1.Close();
    }
    public static void SavePlayer(PlayerData data)
    {
        BinaryFormatter pangalan = new BinaryFormatter();
        // This writes to the same file as the LevelCoins overload, so whichever of the two ran
        // last decides what loadPlayer returns.
        FileStream try1 = new FileStream(Application.persistentDataPath + "/LevelCoins.epic", FileMode.Create);
        pangalan.Serialize(try1, data);
        try1.Close();
    }
    public static PlayerData loadPlayer()
    {
        string location = Application.persistentDataPath + "/LevelCoins.epic";
        if (File.Exists(location))
        {
            BinaryFormatter pangalan = new BinaryFormatter();
            using FileStream try1 = new FileStream(location, FileMode.Open);

            // The as cast gives null instead of throwing when the file holds an object of another
            // type.
            PlayerData data = pangalan.Deserialize(try1) as PlayerData;
            try1.Close();

            return data;
        }
        else
        {
            Debug.LogError("Save file not found in " + location);
            return null;
        }
    }

    public static void SavePlayerMuseum(MuseumCoins museumCoins)
    {
        BinaryFormatter pangalan = new BinaryFormatter();
        // The museum snapshot has its own file, so saving it leaves the level save untouched.
        string location = Application.persistentDataPath + "/LevelCoins.epic1";
        FileStream try1 = new FileStream(location, FileMode.Create);

        PlayerData data = new PlayerData(museumCoins);
        pangalan.Serialize(try1, data);
        try1.Close();
    }
    public static PlayerData loadPlayerMuseum()
    {
        string location = Application.persistentDataPath + "/LevelCoins.epic1";
        if (File.Exists(location))
        {
            BinaryFormatter pangalan = new BinaryFormatter();
            using FileStream try1 = new FileStream(location, FileMode.Open);

            PlayerData data = pangalan.Deserialize(try1) as PlayerData;
            try1.Close();

            return data;
        }
        else
        {
            Debug.LogError("Save file not found in " + location);
            return null;
        }
    }
}
