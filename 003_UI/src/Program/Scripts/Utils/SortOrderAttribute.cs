using System;

namespace Program.Scripts.Utils
{
    /// <summary>
    /// The fixed number an enum member sorts by, read by EnumExtensions.ToSortOrder.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)]
    public class SortOrderAttribute : Attribute
    {
        public SortOrderAttribute(int order)
        {
            Order = order;
        }

        public int Order { get; private set; }
    }
}
