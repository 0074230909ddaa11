/*
 * Saves and loads PlayerData as JSON files named by slot under Application.persistentDataPath.
 * Saving takes a snapshot of DataManager's high scores, overwrites the file and also hands the
 * data to the master save; loading returns null when the file is missing or its JSON cannot be
 * parsed.
 */
using UnityEngine;
using System.IO;

/// <summary>
/// Create save easier 
/// </summary>
public static class SaveSystem 
{
    // for savings file.

    public static void SavePlayerData(int slot)
    {
        //  BALD for cool naming 
        string playerSaveName = "/meatBald" + slot.ToString() + ".BALD";
        // FileMode.Create empties any existing file for the slot before writing.
        FileStream stream = new FileStream(Application.persistentDataPath + playerSaveName, FileMode.Create);

        PlayerData data = new PlayerData(DataManager.Instance);

        StreamWriter writer = new StreamWriter(stream);
        writer.Write(JsonUtility.ToJson(data));
        writer.Close();
        
        DataManager.Instance.GetMasterSave().SaveToSlot(slot, data);

    }
    
    
    // find save and returning null if the file was not found
    public static PlayerData LoadPlayerData(int slot)
    {
        string playerSaveName = "/meatBald" + slot.ToString() + ".BALD";
        string partialPath = Application.persistentDataPath + playerSaveName;

        if (File.Exists(partialPath))
        {
            FileStream stream = new FileStream(partialPath, FileMode.Open);
            StreamReader reader = new StreamReader(stream);

            PlayerData data = new PlayerData(null);
            try
            {
                // Starting from an empty PlayerData means any field missing from the file keeps
                // the defaults of a fresh instance.
                JsonUtility.FromJsonOverwrite(reader.ReadToEnd(), data);
            }
            catch (System.ArgumentException)
            {
                data = null;
            }
            reader.Close();
            return data;
        }
        else
        {
            return null;
        }
    }
    
}
