/*
 * Whether damage was normal, element-advantaged or element-disadvantaged, with a Display label for
 * each.
 */
using Program.Scripts.Utils;

namespace BattleStage.Scripts.Domain.InWaveAction
{
    public enum DamageAdvantageType
    {
        [Display(Name = "通常ダメージ")] Normal,
        [Display(Name = "属性有利ダメージ")] Advantageous,
        [Display(Name = "属性不利ダメージ")] Disadvantagions
    }
}
