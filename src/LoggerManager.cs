using UnityEngine;

/// <summary>
/// Writes the game's log lines with their level.
/// </summary>
public static class LoggerManager
{
    public static void Info(string message)
    {
        Debug.Log("INFO: " + message);
    }

    public static void Warning(string message)
    {
        Debug.Log("WARNING: " + message);
    }

    public static void Error(string message)
    {
        Debug.Log("ERROR: " + message);
    }
}
