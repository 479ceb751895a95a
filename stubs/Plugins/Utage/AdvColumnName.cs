// Stand-in for the Utage adventure engine (namespace Utage): the scenario sheet's column names the
// scripts read, and QuickToString, the name of such a value as a column header.
using System;
using System.Collections.Generic;

namespace Utage
{
    public enum AdvColumnName
    {
        Label,
        Command,
        Arg1,
        Arg2,
        Arg3,
        Arg4,
        Arg5,
        Arg6,
        Text,
        Type,
        Value,
        FileName,
        AssetBundleName,
        AssetName,
    }

    public static class AdvColumnNameExtensions
    {
        private static readonly Dictionary<Enum, string> _names = new Dictionary<Enum, string>();

        // Enum.ToString is slow on Unity's old runtime, so names are cached.
        public static string QuickToString(this Enum value)
        {
            string name;
            if (!_names.TryGetValue(value, out name))
            {
                name = value.ToString();
                _names.Add(value, name);
            }
            return name;
        }
    }
}
