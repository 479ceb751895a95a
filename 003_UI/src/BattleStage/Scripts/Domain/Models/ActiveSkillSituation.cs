/*
 * Collects the state of one skill activation. The attack action is held by weak reference and
 * supplies the active skill and its operator, while the main targets are weak references set from
 * outside. Process data is sorted into main and extra lists by skill ID, and domain events are
 * buffered until harvested. Temporal states created during the activation are ended together in
 * CloseSituation, which should run after all state changes are applied. Two shared sentinel
 * instances mark activations skipped by oracle assist or by lottery; they report no skill,
 * operator or targets and refuse target changes.
 */
using BattleStage.Scripts.Domain.InWaveAction;
using BattleStage.Scripts.Domain.Models.Core;
using BattleStage.Scripts.Domain.Models.Skill;
using BattleStage.Scripts.Domain.Models.Status;
using BattleStage.Scripts.Utils;
using System.Collections.Generic;
using System.Linq;
using Vexe.Runtime.Extensions;

namespace BattleStage.Scripts.Domain.Models
{
    /// <summary>
    /// スキル発動におけるドメインロジック。
    /// </summary>
    public class ActiveSkillSituation : IPhaseSituation
    {
        private bool _inactivated;

        /// <summary>
        /// 変更を受け付けないActiveSkillSituation
        /// </summary>
        public static readonly ActiveSkillSituation SkippedByOracleAssist = new UnchangeableSituation();

        /// <summary>
        /// 変更を受け付けないActiveSkillSituation
        /// </summary>
        public static readonly ActiveSkillSituation SkippedByLottery = new UnchangeableSituation();

        public ActiveSkillSituation()
        {
        }

        public static bool IsSkipped(ActiveSkillSituation situation)
        {
            // Reference comparison, so only the two shared sentinel instances count as skipped.
            return situation == SkippedByLottery || situation == SkippedByOracleAssist;
        }

        /// <summary>
        /// 直前に休眠効果がスキル発動を阻害したか
        /// </summary>
        public bool Inactivated
        {
            get
            {
                return _inactivated;
            }

            set
            {
                _inactivated = value;
            }
        }

        /// <summary>
        /// Null until MainTargets is first assigned, so MainTargets must be set before it is read.
        /// </summary>
        private List<WeakReference<CharacterUnit>> _trgets;
        /// <summary>
        /// Starts with no target, so ActiveSkill and Operator stay null until SetAttackAction is
        /// called.
        /// </summary>
        private readonly WeakReference<AttackActionBase> _refAction = new WeakReference<AttackActionBase>(null);

        private AttackActionBase Action
        {
            get
            {
                return _refAction.GetTarget();
            }
        }

        public void SetAttackAction(AttackActionBase action)
        {
            _refAction.SetTarget(action);
        }

        public virtual ActiveSkill ActiveSkill
        {
            get
            {
                return Action != null ? Action.SelectedActiveSkill : null;
            }
        }

        public virtual CharacterUnit Operator
        {
            get
            {
                return Action != null ? Action.OperatorUnit : null;
            }
        }

        public virtual IEnumerable<CharacterUnit> MainTargets
        {
            get
            {
                // Resolved lazily on each enumeration: references that no longer resolve give null
                // and are filtered out, so the result can shrink between reads.
                return _trgets.Select(x => x.GetTarget()).Where(x => x != null);
            }

            set
            {
                var refs = value.Select(x => new WeakReference<CharacterUnit>(x));
                // The List constructor enumerates the references at once, so later changes to the
                // source sequence do not affect the stored targets.
                _trgets = new List<WeakReference<CharacterUnit>>(refs);
            }
        }

        private HitTypeMap _hitTypeMap = new HitTypeMap();

        public HitTypeMap HitTypeMap
        {
            get
            {
                return _hitTypeMap;
            }
        }

        private List<ISkillProcessData> _skillProcessDataSet = new List<ISkillProcessData>();

        public virtual IEnumerable<ISkillProcessData> SkillProcessDataSet
        {
            get
            {
                return _skillProcessDataSet;
            }
        }

        private List<ISkillProcessData> _extraSkillProcessDataSet = new List<ISkillProcessData>();

        public virtual IEnumerable<ISkillProcessData> ExtraSkillProcessDataSet
        {
            get
            {
                return _extraSkillProcessDataSet;
            }
        }

        public void AddSkillProcessData(SkillProcessData processData)
        {
            // Data whose SkillMaster ID equals the active skill's ID goes to the main list, and
            // data with no SkillMaster or from another skill goes to the extra list. A non-null
            // SkillMaster means ActiveSkill is read here, so an action with a selected skill must
            // already be set.
            var isSameSkill = processData.SkillMaster != null && processData.SkillMaster.ID == ActiveSkill.Skill.ID;

            if (isSameSkill)
            {
                _skillProcessDataSet.Add(processData);
            }
            else
            {
                _extraSkillProcessDataSet.Add(processData);
            }
        }

        public bool HasExtraData
        {
            get
            {
                return _extraSkillProcessDataSet.Count > 0;
            }
        }

        private List<IDomainEvent> _events = new List<IDomainEvent>();

        public List<IDomainEvent> HarvestEvents()
        {
            // Swaps in an empty list, so each recorded event is returned by exactly one harvest
            // and the caller owns the returned list.
            var events = _events;
            _events = new List<IDomainEvent>();
            return events;
        }

        public void RecordEvent(IDomainEvent ev)
        {
            // Null events are ignored rather than recorded.
            if (ev == null)
            {
                return;
            }

            _events.Add(ev);
        }

        /// <summary>
        /// 保持しているすべてのTemporalStateを破棄する。
        /// 全ての状態変更を反映した後に呼び出されるべきメソッド。
        /// </summary>
        public void CloseSituation()
        {
            _temporalStates.Foreach(x =>
            {
                CharacterUnit target = x.Value;
                IPersistentState state = x.Key;
                // Each state is ended as expired against the unit it was created for.
                state.EndApply(target, StateEndReason.Expired, null);
            });

            // Clearing keeps a later call from ending the same states again.
            _temporalStates.Clear();
        }

        Dictionary<IPersistentState, CharacterUnit> _temporalStates = new Dictionary<IPersistentState, CharacterUnit>();

        public IPersistentState CreateTemporalState(
            SkillProcessData processData, CharacterUnit target)
        {
            Category category = processData.EffectSet.Category;
            // The effect set goes through an 'as' cast, so one that is not a SkillEffectSet
            // arrives as null.
            var state =
                new TemporalState(
                    target, processData.OwnerUnit, category,
                    processData.EffectSet as SkillEffectSet);

            // Registering the state here is what lets CloseSituation end it later.
            _temporalStates[state] = target;

            return state;
        }

        /// <summary>
        /// Sentinel type whose getters return null whatever action is set, and whose MainTargets
        /// setter throws InvalidOperationException. Its HitTypeMap, process data and event lists
        /// are not overridden and stay writable on the shared instances.
        /// </summary>
        private class UnchangeableSituation : ActiveSkillSituation
        {
            public UnchangeableSituation() : base()
            {
            }

            public override ActiveSkill ActiveSkill
            {
                get
                {
                    return null;
                }
            }

            public override CharacterUnit Operator
            {
                get
                {
                    return null;
                }
            }

            public override IEnumerable<CharacterUnit> MainTargets
            {
                get
                {
                    return null;
                }

                set
                {
                    throw new System.InvalidOperationException("Cannot change.");
                }
            }
        }
    }
}
