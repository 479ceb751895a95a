using System;

namespace Program.Scripts.Utils
{
    /// <summary>
    /// The string an enum member stands for, read by EnumExtensions.ToStringValue.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)]
    public class StringValueAttribute : Attribute
    {
        public string Value { get; set; }
    }
}
