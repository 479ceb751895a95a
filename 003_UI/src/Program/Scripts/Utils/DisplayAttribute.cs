using System;

namespace Program.Scripts.Utils
{
    /// <summary>
    /// The name shown for an enum member, read by EnumExtensions.ToDisplayName.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)]
    public class DisplayAttribute : Attribute
    {
        public string Name { get; set; }
    }
}
