/*
 * Equipment effect kinds with implicit values: Main is 0, Sub 1 and Random 2.
 */
#nullable enable

namespace Program.Scripts.Domains.Equipment
{
    public enum EffectType
    {
        Main,
        Sub,
        Random,
    }
}
