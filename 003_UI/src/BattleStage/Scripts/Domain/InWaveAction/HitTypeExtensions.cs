/*
 * Counts a hit type as damaging when its enum value is at most CriticalAvoid's.
 */
namespace BattleStage.Scripts.Domain.InWaveAction
{
    public static class HitTypeExtensions
    {
        public static bool CauseDamage(this HitType hitType)
        {
            return (int)hitType <= (int)HitType.CriticalAvoid;
        }
    }

}
