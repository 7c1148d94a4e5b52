using System.Collections.Generic;

/// <summary>
/// The parameters handed from one scene to the next; the table outlives scene loads.
/// </summary>
public static class SceneChangeParameters
{
    public static Dictionary<string, object> _parameters = new Dictionary<string, object>();
}
