/*
 * Explicit values 1, 2, 3 and 99; the default of 0 matches no member.
 */
namespace Program.Scripts.Domains.Quest
{
    public enum NoticeType
    {
        Chapter = 1,
        Normal = 2,
        Hard = 3,
        AllClear = 99,
    }
}
