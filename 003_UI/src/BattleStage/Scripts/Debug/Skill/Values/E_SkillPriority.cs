/*
 * Debug skill priorities: S is 100, and A through E step down by 10 from 50.
 */
using Program.Scripts.Utils;

namespace BattleStage.Scripts.Debug.Skill.Values
{
    public enum E_SkillPriority
    {
        /// <summary>
        /// 絶対最優秀賞
        /// </summary>
        S = 100,

        // ↓は適当です、今は。
        A = 50, B = 40, C = 30, D = 20, E = 10,
    }
}
