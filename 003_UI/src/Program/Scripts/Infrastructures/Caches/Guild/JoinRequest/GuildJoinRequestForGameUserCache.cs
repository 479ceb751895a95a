/*
 * Declares a class with no fields or methods; it holds no state.
 */
using UnityEngine;

namespace Program.Scripts.Infrastructures.Caches.Guild.JoinRequest
{
    public class GuildJoinRequestForGameUserCache
    {
    }
}
