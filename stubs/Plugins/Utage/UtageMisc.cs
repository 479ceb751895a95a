// Stand-in for the Utage adventure engine (namespace Utage): its Hide attribute (a plain inspector
// marker here) and FilePathUtil.Combine.
using System;
using System.IO;

namespace Utage
{
    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property)]
    public class HideAttribute : Attribute
    {
    }

    public static class FilePathUtil
    {
        public static string Combine(params string[] paths)
        {
            string result = string.Empty;
            foreach (var path in paths)
            {
                if (string.IsNullOrEmpty(path))
                {
                    continue;
                }
                result = result.Length == 0 ? path : Path.Combine(result, path);
            }
            // Utage paths use forward slashes on every platform.
            return result.Replace('\\', '/');
        }
    }
}
