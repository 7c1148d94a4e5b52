/// <summary>
/// The progress saved in one slot. Level 0 means the slot is new.
/// </summary>
public class PlayerSlotSettings
{
    public int _level;
    public int _coins;
    public int _gas;
    public int _retries;
}
