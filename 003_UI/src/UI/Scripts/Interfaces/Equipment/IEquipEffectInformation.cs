/*
 * Groups three read-only Effect values: main, sub and random.
 */
using Program.Scripts.Domains.Equipment;

namespace UI.Scripts.Interfaces.Equipment
{
    public interface IEquipEffectInformation
    {
        Effect Main { get; }
        Effect Sub { get; }
        Effect Random { get; }
    }
}
