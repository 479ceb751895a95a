/*
 * Builds a state with no counted duration: it is never immortal, counts as expired once disposed
 * and active until then, reports no remaining count, and shows who gave it and from which skill in
 * the debugger.
 */
using System.Diagnostics;
using BattleStage.Scripts.Domain.Models.Skill;
using BattleStage.Scripts.View;

namespace BattleStage.Scripts.Domain.Models.Status
{
    /// <summary>
    /// 即時的な効果を扱うことを想定してつくる
    /// この効果は、スキルの条件で使われる
    /// コンストラクタのみで他に処理を行わない状態
    ///
    /// <para>効果が残る「行動直前演出」を付与した結果</para>
    /// <para>当初TemporalStateだと思っていたが、今はそうではない（期間や回数がある）ので別物だが</para>
    /// <para>今後それ以外に効果が変わる可能性があるので、スキルマスター</para>
    /// <para>に持たせた　EffectSetInfoAndTemporalState　を共用することとした。</para>
    /// </summary>
    [DebuggerDisplay("{GetDebuggerDisplayString()}")]
    public class TemporalState : PersistentState
    {
        public TemporalState(CharacterUnit target, CharacterUnit owner, Category category,
            SkillEffectSet skillEffectSet)
            : base(target, owner, category, skillEffectSet)
        {
        }

        public override bool IsImmortal => false;

        /// <summary>
        /// Expiry depends only on disposal, so an expiry sweep such as DeleteExpired removes it
        /// only after it has been disposed.
        /// </summary>
        public override bool IsExpired => IsDisposed;

        public override bool IsActive => !IsDisposed;

        public override PersistentStateRemainCountInfo GetRemainCount()
        {
            return PersistentStateRemainCountInfo.Nothing;
        }

        public override string GetDebuggerDisplayString()
        {
            // A missing origin unit shows as "<null>"; the skill name is read from the effect set
            // without a null check.
            var unitName = OriginUnit != null
                ? OriginUnit.MasterData.Name
                : "<null>";
            var skillName = EffectSet.SkillMaster.Name;
            return $"即時効果 [付与者={unitName}, スキル:{skillName}]";
        }
    }
}
