using System.Collections.Generic;

/// <summary>
/// The game's level list.
/// </summary>
public class LevelSettings
{
    public List<LevelMapSetting> _levelSettings = new List<LevelMapSetting>();
}
