using UnityEngine;

namespace TORVATRA.Unity
{
    /// <summary>
    /// Stand-in for the SDK's data platform report (on a device, sent by the platform's Android
    /// app). Nothing is sent from here: each reported spend goes to the log.
    /// </summary>
    public static class DMP
    {
        /// <summary>
        /// Reports money the user spent in the game, in the store's local price.
        /// </summary>
        public static void Spend(double amount)
        {
            Debug.LogFormat("TORVATRA DMP: spend {0}", amount);
        }
    }
}
