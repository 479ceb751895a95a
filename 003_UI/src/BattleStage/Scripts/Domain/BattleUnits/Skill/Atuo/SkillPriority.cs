/*
 * Priorities for auto skill selection: S is 100, and A through E run from 50 down to 10.
 */
namespace BattleStage.Scripts.Domain.BattleUnits.Skill.Atuo
{
    public enum SkillPriority
    {
        /// <summary>
        /// 絶対最優秀賞
        /// </summary>
        S = 100,
        // ↓は適当です、今は。
        A = 50, B = 40, C = 30, D = 20, E = 10
    }
}
