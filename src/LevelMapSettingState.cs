/// <summary>
/// The state of a level on the level map. LOCKED comes first, so a new level is locked.
/// </summary>
public enum LevelMapSettingState
{
    LOCKED,
    ACTIVE,
    DONE
}
