/*
 * Kinds of hit result, each with a Display label: normal, critical, blocked and critical-avoided
 * damage, then heal, resurrection and miss. Values run from 0 to 6 in declaration order.
 */
using Program.Scripts.Utils;

namespace BattleStage.Scripts.Domain.InWaveAction
{
    public enum HitType
    {
        [Display(Name = "通常ダメージ")]
        Normal,

        [Display(Name = "クリティカルダメージ")]
        Critical,

        [Display(Name = "ブロックダメージ")]
        Block,

        // Still a damaging hit; the last one that CauseDamage counts.
        [Display(Name = "クリティカル回避ダメージ")]
        CriticalAvoid,

        [Display(Name = "回復")]
        Heal,

        [Display(Name = "蘇生")]
        Resurrection,

        [Display(Name = "ミス")]
        Miss,
    }
}
