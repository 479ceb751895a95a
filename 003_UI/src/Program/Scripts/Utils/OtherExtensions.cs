using System;

namespace Program.Scripts.Utils
{
    public static class OtherExtensions
    {
        /// <summary>
        /// Whether every bit of flag is set in value (Enum.HasFlag, which .NET 3.5 lacks).
        /// </summary>
        public static bool HasFlag(this Enum value, Enum flag)
        {
            var bits = Convert.ToUInt64(flag);
            return (Convert.ToUInt64(value) & bits) == bits;
        }
    }
}
