using System;

/// <summary>
/// A key and value handed on to the next scene through SceneChangeParameters.
/// </summary>
[Serializable]
public class LevelChangeParameters
{
    public string _key;
    public string _value;

    public LevelChangeParameters(string key, string value)
    {
        _key = key;
        _value = value;
    }
}
