/*
 * Holds the working state of one skill effect application: its owner, element, effect set and
 * skill master, the target units, and the hit results for each unit. Instances come from
 * CreateNew. When a battle controller and a current phase situation both exist, CreateNew also
 * registers the new instance with that situation. Callers fill TargetUnits, record results with
 * AddEffectValue or SetEffectValueForAllTargets, and read them back with GetValues or ValuesMap.
 * ProcessingTargetUnits narrows the targets to those whose persistent state from this effect set
 * began in the current turn.
 */
using System.Collections.Generic;
using System.Linq;
using BattleStage.Scripts.Controller;
using BattleStage.Scripts.Domain.BattleUnit;
using BattleStage.Scripts.Domain.InWaveAction;
using BattleStage.Scripts.Domain.Models.Core;
using BattleStage.Scripts.Domain.Models.Status;
using BattleStage.Scripts.Utils;
using Vexe.Runtime.Extensions;

namespace BattleStage.Scripts.Domain.Models.Skill {
    public class SkillProcessData : ISkillProcessData {
        /// <summary>
        /// The skill master, effect set and owner are held through WeakReference wrappers, read
        /// with GetTarget and written with SetTarget, not as direct fields.
        /// </summary>
        private readonly WeakReference<SkillMaster> _skillMaster = new WeakReference<SkillMaster>(null);
        private readonly WeakReference<ISkillEffectSet> _effectSet = new WeakReference<ISkillEffectSet>(null);
        private readonly WeakReference<CharacterUnit> _owner = new WeakReference<CharacterUnit>(null);

        private SkillProcessData(
            CharacterUnit owner,
            Element element,
            ISkillEffectSet skillEffectSet
        ) {
            InitializeParameter(owner, element, skillEffectSet);
        }

        public SkillMaster SkillMaster {
            get => this._skillMaster.GetTarget();
            set => this._skillMaster.SetTarget(value);
        }

        public ISkillEffectSet EffectSet {
            get => this._effectSet.GetTarget();
            set => this._effectSet.SetTarget(value);
        }

        public CharacterUnit OwnerUnit {
            get => this._owner.GetTarget();
            set => this._owner.SetTarget(value);
        }

        public IEnumerable<CharacterUnit> TargetUnits { get; set; }

        /// <summary>
        /// Without a persistent state on the effect set this returns TargetUnits itself. Otherwise
        /// it keeps only targets holding an effect whose EffectSet ID equals this one's and whose
        /// BeginTurn equals ModelRoot.Director.CurrentTurn. The filtered result is materialized
        /// once with ToList.
        /// </summary>
        public IEnumerable<CharacterUnit> ProcessingTargetUnits {
            get {
                if (EffectSet.PersistentState == null) {
                    return TargetUnits;
                } else {
                    var result = TargetUnits.Where(x =>
                        x.Status.PersistentStateCollection.GetEffectList()
                            .Where(y => y.EffectSet != null)
                            .Any(y => y.EffectSet.ID == EffectSet.ID && y.BeginTurn == ModelRoot.Director.CurrentTurn)
                    ).ToList();
                    return result;
                }
            }
        }

        public IDomainEvent DomainEvent { get; set; }

        /// <summary>
        /// Returns DomainEvent cast to T, or default(T) when the event is null or of another type.
        /// </summary>
        public T GetDomainEvent<T>() where T : IDomainEvent => DomainEvent is T ? (T) DomainEvent : default(T);

        private Dictionary<UnitID, List<HitData>> _valuesMap;

        /// <summary>
        /// Exposes the backing dictionary itself, not a copy.
        /// </summary>
        public IDictionary<UnitID, List<HitData>> ValuesMap => _valuesMap;

        private Element _element;

        public Element Element => _element;

        public bool IsAfterStateEnd { get; set; }

        public static SkillProcessData CreateNew(
            Element element,
            ISkillEffectSet skillEffectSet,
            CharacterUnit owner = null) {
            // Without a BattleController instance or a current phase situation, the data is
            // returned unregistered and the owner is left as passed.
            if (SingletonMonoBehaviour<BattleController>.Instance == null ||
                !TurnSituation.TryGetCurrentPhaseSituation(out var situation)) {
                return new SkillProcessData(owner, element, skillEffectSet);
            }

            // A null owner is filled from the situation's Operator only during an active skill
            // situation; other situations keep it null.
            if (owner == null && situation is ActiveSkillSituation) {
                owner = ((ActiveSkillSituation) situation).Operator;
            }

            var result = new SkillProcessData(owner, element, skillEffectSet);
            // Registers the new data with the situation so the situation can reach it later.
            situation.AddSkillProcessData(result);
            return result;
        }

        public IList<HitData> GetValues(UnitID unitID) {
            if (_valuesMap == null || !_valuesMap.ContainsKey(unitID)) {
                // A missing unit yields a fresh empty list, so adding to it does not touch the
                // map. A found unit returns the stored list, and changes to that list show up in
                // the map.
                return new List<HitData>();
            }

            return _valuesMap[unitID];
        }

        public void AddEffectValue(UnitID unitID, HitData data) {
            if (_valuesMap == null) {
                _valuesMap = new Dictionary<UnitID, List<HitData>>();
            }

            // Appends rather than replaces, so repeated hits on one unit accumulate in call order,
            // and duplicates are kept.
            var exists = _valuesMap.TryGetValue(unitID, out var hitDatas);
            if (exists) {
                _valuesMap[unitID].Add(data);
            } else {
                _valuesMap[unitID] = new List<HitData> {data};
            }
        }

        public void SetEffectValueForAllTargets(float v) {
            var dataType = EffectSet.GetDefaultHitDataType();
            // One template is built with the effect set's default data type and Normal advantage
            // and hit type. Each target then gets its own CloneWithHPRate result.
            var data = new HitData(v, DamageAdvantageType.Normal, dataType, HitType.Normal);
            // Iterates TargetUnits, not ProcessingTargetUnits, so every assigned target receives a
            // value.
            foreach (var target in TargetUnits) {
                AddEffectValue(target.UnitID, data.CloneWithHPRate(target));
            }
        }

        public HitDataType GetDefaultHitDataType(ISkillBehaviour behaviour) {
            var result = EffectSet.GetDefaultHitDataType();
            // Only TemporalMain is adjusted. It stays TemporalMain for behaviours triggered on use
            // and becomes TemporalOther for all others, and any other type passes through
            // unchanged.
            if (result != HitDataType.TemporalMain) {
                return result;
            }

            return behaviour.IsTriggerdOnUse() ? result : HitDataType.TemporalOther;
        }


        private void InitializeParameter(
            CharacterUnit owner,
            Element element,
            ISkillEffectSet skillEffectSet
        ) {
            OwnerUnit = owner;
            // TargetUnits starts as an empty list, so enumerating it before targets are assigned
            // yields nothing.
            TargetUnits = new List<CharacterUnit>();
            _valuesMap = new Dictionary<UnitID, List<HitData>>();
            _element = element;
            // SkillMaster is set only for the concrete SkillEffectSet type; other ISkillEffectSet
            // implementations leave it unset.
            if (skillEffectSet is SkillEffectSet set) {
                SkillMaster = set.SkillMaster;
            }

            EffectSet = skillEffectSet;
        }
    }
}
