/*
 * Reads the Unity application version string and forwards the deprecation flag held by
 * DomainResolver.
 */
using Program.Scripts.Components.Communication.TellMeDomain;
using UnityEngine;

namespace Program.Scripts.Utils
{
    public static class VersionUtil
    {
        public static string Version => Application.version;

        public static bool IsDeprecated()
        {
            return DomainResolver.IsDeprecated;
        }
    }
}
