namespace Program.Scripts.Utils
{
    /// <summary>
    /// The game's log, written to the engine's console.
    /// </summary>
    public static class Log
    {
        public static void Warning(string message)
        {
            UnityEngine.Debug.LogWarning(message);
        }

        public static void Error(string message)
        {
            UnityEngine.Debug.LogError(message);
        }
    }
}
