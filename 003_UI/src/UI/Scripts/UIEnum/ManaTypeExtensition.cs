/*
 * Maps each ManaType to a resource ID string. Any value outside the six named cases, such as a
 * cast unnamed number, returns null, so callers must handle a missing ID.
 */
namespace UI.Scripts.UIEnum
{
    public static class ManaTypeExtensition
    {
        public static string ToResourceID(this ManaType mana)
        {
            switch (mana)
            {
                case ManaType.Red:
                    return "Umai0001";
                case ManaType.Blue:
                    return "Umai0002";
                case ManaType.Green:
                    return "Umai0003";
                case ManaType.Black:
                    return "Umai0004";
                case ManaType.White:
                    return "Umai0005";
                case ManaType.Normal:
                    return "Umai0006";
                // Null marks a value with no resource.
                default:
                    return null;
            }
        }
    }
}
