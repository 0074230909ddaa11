using UnityEngine;

/// <summary>
/// Holds the in-memory player data for each save slot, one entry per Slot value.
/// </summary>
public class MasterSave
{
    // Datas per slot 
    private PlayerData[] playerDatas;

    // on game start this is setup first before player profile is loaded 
    /// <summary>
    /// Set up All slots with there data
    /// Players - 3
    /// </summary>
    public MasterSave()
    {
        // Array size follows Slot.Count, so adding a slot before Count grows storage
        // automatically.
        playerDatas = new PlayerData[(int)Slot.Count];
        
        // This is to make sure all players are zeroed out on game setup
        for (int i = 0; i < playerDatas.Length; i++)
        {
            playerDatas[i] = null;
        }
        
        // Slots with no readable file stay null.
        LoadAllSaves();
    }

    /// <summary>
    /// Find  file through slot and save data to UI
    /// </summary>
    /// <param name="slot"></param>
    /// <returns></returns>
    public PlayerData GetSave(int slot)
    {
        // Out-of-range slots return null instead of throwing.
        if (slot >= (int)Slot.Count || slot < 0)
        {
            return null;
        }

        return playerDatas[slot];
    }
    
    /// <summary>
    /// Find file save 
    /// </summary>
    /// <param name="slot"></param>
    /// <param name="data"></param>
    public void SaveToSlot(int slot, PlayerData data)
    {
        // Out-of-range slots and null data are ignored.
        if (slot >= (int)Slot.Count || slot < 0)
        {
            return;
        }

        if (data == null)
        {
            return;       
        }

        playerDatas[slot] = data;
    }

    /// <summary>
    /// eases save to slots per set
    /// </summary>
    /// <param name="slot"></param>
    public void ClearSave(int slot)
    {
        if (slot >= (int)Slot.Count || slot < 0)
        {
            return;
        }

        // A cleared slot becomes an empty PlayerData, not null, then is written to disk.
        playerDatas[slot] = new PlayerData(null);
        SaveSystem.SavePlayerData(slot);
    }

    /// <summary>
    /// Loads all save games in slots
    /// </summary>
    public void LoadAllSaves()
    {
        for (int i = 0; i < playerDatas.Length; i++)
        {
            PlayerData loadedPlayer = SaveSystem.LoadPlayerData(i);
            if (loadedPlayer != null)
            {
                playerDatas[i] = loadedPlayer;
            }
        }
    }


    /// <summary>
    /// used for Save slots on UI and tracking account data
    /// </summary>
    public enum Slot
    {
        Slot1,
        Slot2,
        Slot3,

        /// <summary>
        /// Must stay last: its value is the number of real slots.
        /// </summary>
        Count,
    }

}
