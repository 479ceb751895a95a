/*
 * Keeps the record of one phase of a turn: extra skill process data queued during the phase, the
 * domain events raised so far, and the temporal states created for targets. Events are handed out
 * once through HarvestEvents. Temporal states live only until CloseSituation ends each of them
 * with the Expired reason and forgets them.
 */
using BattleStage.Scripts.Controller;
using BattleStage.Scripts.Domain.Models.Core;
using BattleStage.Scripts.Domain.Models.Skill;
using BattleStage.Scripts.Domain.Models.Status;
using System.Collections.Generic;
using Vexe.Runtime.Extensions;
using Vexe.Runtime.Types;

namespace BattleStage.Scripts.Domain.Models
{
    /// <summary>
    /// ターン内の、あるフェーズの状況を記録するクラス。
    /// </summary>
    public class IntervalSituation : IPhaseSituation
    {
        #region 変数

        List<ISkillProcessData> _extraSkillProcessDataSet = new List<ISkillProcessData>();

        List<IDomainEvent> _events = new List<IDomainEvent>();

        Dictionary<IPersistentState, CharacterUnit> _temporalStates = new Dictionary<IPersistentState, CharacterUnit>();

        #endregion 変数

        #region プロパティ

        public IEnumerable<ISkillProcessData> ExtraSkillProcessDataSet => _extraSkillProcessDataSet;

        #endregion プロパティ

        #region SkillProcessData 関連

        public void AddSkillProcessData(SkillProcessData processData) => _extraSkillProcessDataSet.Add(processData);

        public bool HasExtraData => _extraSkillProcessDataSet.Count > 0;

        #endregion

        #region イベント関連

        public List<IDomainEvent> HarvestEvents()
        {
            // The caller gets a copy and the field gets a fresh list, so each event is handed out
            // at most once and events recorded later go into the new list.
            var result = new List<IDomainEvent>(_events);
            _events = new List<IDomainEvent>();
            return result;
        }

        public void RecordEvent(IDomainEvent ev)
        {
            // A null event is ignored rather than stored.
            if (ev == null) return;
            _events.Add(ev);
        }

        #endregion

        #region TemporalState 関連

        public IPersistentState CreateTemporalState(SkillProcessData processData, CharacterUnit target)
        {
            var category = processData.EffectSet.Category;
            var state = new TemporalState(target, processData.OwnerUnit, category, processData.EffectSet as SkillEffectSet);
            // Each state is mapped to its target so that CloseSituation can end it on the right
            // unit.
            _temporalStates[state] = target;
            return state;
        }

        public void CloseSituation()
        {
            // Every state created in this phase is ended as Expired with no extra argument, and
            // the map is then cleared.
            _temporalStates.Foreach(x => x.Key.EndApply(x.Value, StateEndReason.Expired, null));
            _temporalStates.Clear();
        }
        #endregion
    }
}
