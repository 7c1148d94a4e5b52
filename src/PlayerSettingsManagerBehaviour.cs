using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Reads and writes the save slots 0, 1 and 2 in PlayerPrefs. A slot is read once and the same
/// object is handed out until it is deleted, so callers change it and then call SaveSlot.
/// </summary>
public class PlayerSettingsManagerBehaviour : MonoBehaviour
{
    private Dictionary<int, PlayerSlotSettings> _slots = new Dictionary<int, PlayerSlotSettings>();

    public PlayerSlotSettings GetSlot(int id)
    {
        PlayerSlotSettings slot;
        if (!_slots.TryGetValue(id, out slot))
        {
            // a slot never saved reads as new: level 0 and all zeros
            slot = new PlayerSlotSettings();
            slot._level = PlayerPrefs.GetInt(Key(id, "_level"));
            slot._coins = PlayerPrefs.GetInt(Key(id, "_coins"));
            slot._gas = PlayerPrefs.GetInt(Key(id, "_gas"));
            slot._retries = PlayerPrefs.GetInt(Key(id, "_retries"));
            _slots[id] = slot;
        }
        return slot;
    }

    public void SaveSlot(int id)
    {
        PlayerSlotSettings slot = GetSlot(id);
        PlayerPrefs.SetInt(Key(id, "_level"), slot._level);
        PlayerPrefs.SetInt(Key(id, "_coins"), slot._coins);
        PlayerPrefs.SetInt(Key(id, "_gas"), slot._gas);
        PlayerPrefs.SetInt(Key(id, "_retries"), slot._retries);
        PlayerPrefs.Save();
    }

    public void DeleteSlot(int id)
    {
        PlayerPrefs.DeleteKey(Key(id, "_level"));
        PlayerPrefs.DeleteKey(Key(id, "_coins"));
        PlayerPrefs.DeleteKey(Key(id, "_gas"));
        PlayerPrefs.DeleteKey(Key(id, "_retries"));
        PlayerPrefs.Save();
        _slots.Remove(id);
    }

    private static string Key(int id, string field)
    {
        return "playerSlot" + id + field;
    }
}
