using UnityEngine;

/// <summary>
/// The game's short log calls (Log.Error, Log.Warning), written to the engine's log. In the global
/// namespace: its callers sit in both Program.* and UI.* and share no other namespace.
/// </summary>
public static class Log
{
    public static void Warning(string message)
    {
        Debug.LogWarning(message);
    }

    public static void Error(string message)
    {
        Debug.LogError(message);
    }
}
