/*
 * Declares a class with no members, so on its own it caches nothing.
 */
using UnityEngine;

namespace Program.Scripts.Infrastructures.Caches.Guild.History
{
    public class GuildHistoryCache
    {
    }
}
