/*
 * Points in a turn at which an attack animation can be inserted, numbered 0 to 6.
 */
namespace BattleStage.Scripts.Domain.InWaveAction
{
    public enum AttackAnimationTiming
    {
        BeginTurn,
        AfterAction,
        BeforeExtraStateEffect,
        AfterExtraStateEffect,
        BeforeEndTurn,
        AfterUnitDead,
        // 同じダメージ指定キーのダメージ間に入る演出
        SameDamageKey,
    }
}
