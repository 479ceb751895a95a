/*
 * Holds the members of one side of a battle and their placement into five active slots and one
 * reserve slot. Each slot stores a nullable index into the member list, not the unit itself.
 * ResetMembers rebuilds the member list, the slots and the ID map. TryFillVacantSlots then moves a
 * living reserve unit into the first empty or dead active slot. Each move fires pending auto
 * skills and applies party persistent states. Pending auto skills are tracked per unit, so each
 * unit's auto skills fire once until RefreshAutoSkill re-arms them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Vexe.Runtime.Extensions;
using Vexe.Runtime.Types;
using BattleStage.Scripts.Domain.Models.Skill;
using BattleStage.Scripts.Domain.Models.Selector;
using BattleStage.Scripts.Domain.Models.Status;
using BattleStage.Scripts.Domain.Models.Timeline;
using Assets.BattleStage.Scripts.Utils;

namespace BattleStage.Scripts.Domain.Models
{
    public abstract class Party
    {
        /// <summary>
        /// Used only as the initial capacity of the member list; nothing here enforces it as a
        /// limit.
        /// </summary>
        public const int MAX_MEMBER_NUM = 6;

        /// <summary>
        /// Slot indices 0 to 4 are active slots; index 5 is the single reserve slot.
        /// </summary>
        public const int ACTIVE_SLOT_NUM = 5;

        #region フィールド

        /// <summary>
        /// 全メンバーの内部リスト
        /// </summary>
        [SerializeField, Header("全メンバーの内部リスト")]
        List<CharacterUnit> _members = new(MAX_MEMBER_NUM);

        /// <summary>
        /// Keyed by a clone of each member's UnitID and rebuilt on every ResetMembers.
        /// </summary>
        Dictionary<UnitID, CharacterUnit> _memberIDmap = new();

        /// <summary>
        /// Each entry is an index into _members, or null for an empty slot.
        /// </summary>
        [SerializeField, Header("メイン枠ユニット(内部リストのindex)")]
        private List<int?> _activeSlots = new(ACTIVE_SLOT_NUM);

        [SerializeField, Header("サブ枠ユニット(内部リストのindex)")]
        private List<int?> _reserveSlots = new(1);

        // 内部処理

        /// <summary>
        /// 初期パーティ編成
        /// </summary>
        private List<int?> _initialOrder;

        /// <summary>
        /// Units whose auto skills have not fired yet. InvokeAutoSkills removes a unit once its
        /// skills run, and RefreshAutoSkill refills the list with every member.
        /// </summary>
        private readonly List<CharacterUnit> _autoSkillNotInvokedUnits;

        [SerializeField, Header("パーティー対象のステータス変化コレクション")]
        public readonly PersistentStateCollectionForParty PersistentStates;

        /// <summary>
        /// Written to every member's IsEnemy flag in ResetMembers.
        /// </summary>
        protected abstract bool IsEnemy { get; }

        #endregion

        #region OracleAssist 実装

        public OracleAssist OracleAssist { get; private set; }

        public OracleAssistSlot OracleAssistSlot { get; private set; }

        /// <summary>
        /// Incremented by NotifyCountOfUseBasicSkill and reset to 0 by NotifyNotUsedBasicSkill.
        /// </summary>
        public int ContinueCountOfUseBasicSkill { get; private set; }

        public void NotifyCountOfUseBasicSkill() => this.ContinueCountOfUseBasicSkill++;

        public void NotifyNotUsedBasicSkill() => this.ContinueCountOfUseBasicSkill = 0;

        #endregion


        #region コンストラクタ

        /// <summary>
        /// ResetMembers runs before _autoSkillNotInvokedUnits and PersistentStates are assigned.
        /// Any slot exchange made during construction therefore hits the null check in ExchangeSlot
        /// and skips auto skills and persistent states.
        /// </summary>
        public Party(IEnumerable<CharacterUnit> membersInOrder, OracleAssist oracleAssist)
        {
            ResetMembers(membersInOrder);
            _autoSkillNotInvokedUnits = new(_members);
            PersistentStates = new PersistentStateCollectionForParty(this);

            // Without an oracle assist, OracleAssist and OracleAssistSlot stay null.
            if (oracleAssist == null)
            {
                return;
            }

            OracleAssist = oracleAssist;
            OracleAssistSlot = new OracleAssistSlot(OracleAssist);
        }

        /// <summary>
        /// Only active units, meaning deployed and existing, that are still pending fire their auto
        /// skills. Each skill is wrapped in a SkillInvoker and processed, and the unit is then
        /// removed so it does not fire again until a refresh.
        /// </summary>
        public void InvokeAutoSkills()
        {
            this.ActiveUnits.Foreach(unit =>
            {
                if (!_autoSkillNotInvokedUnits.Contains(unit))
                {
                    return;
                }

                unit.CharacterSkills.AutoSkills.Select(skill => new SkillInvoker(skill, unit)).Foreach(x => x.SelectAndProcess());
                _autoSkillNotInvokedUnits.Remove(unit);
            });
        }

        public void RefreshAutoSkill()
        {
            _autoSkillNotInvokedUnits.Clear();
            // All members are re-armed, including reserve and dead ones; they fire only once they
            // are active.
            _autoSkillNotInvokedUnits.AddRange(new List<CharacterUnit>(_members));
        }

        public void RestartAutoSkills()
        {
            RefreshAutoSkill();
            InvokeAutoSkills();
        }

        void Clear()
        {
            _members.Clear();
            _activeSlots.Clear();
            _reserveSlots.Clear();
            _memberIDmap.Clear();
        }

        /// <summary>
        /// ToList runs the lookup before ResetMembers calls Clear, which empties the _members list
        /// that the lookup reads. Empty initial positions come back as null.
        /// </summary>
        public void ResetMembers()
        {
            var members = _initialOrder.Select(i => i != null ? _members[i.Value] : null).ToList();
            ResetMembers(members);
        }

        /// <summary>
        /// Null entries are dropped from _members but kept as null in _initialOrder, so slot
        /// positions survive. For example, [A, null, B] gives _members [A, B], _initialOrder [0,
        /// null, 1] and active slots [0, null, 1]. Duplicate units resolve to the first index.
        /// Dictionary.Add throws if two cloned IDs compare equal.
        /// </summary>
        public void ResetMembers(IEnumerable<CharacterUnit> membersInOrder)
        {
            Clear();

            _members.AddRange(membersInOrder.Where(x => x != null));
            _initialOrder = membersInOrder.Select(x => x != null ? _members.IndexOf(x) : (int?)null).ToList();

            // パーティーメンバー
            _activeSlots.AddRange(_initialOrder.Take(Party.ACTIVE_SLOT_NUM));
            // Entries past the sixth position get no slot but remain members.
            _reserveSlots.AddRange(_initialOrder.Skip(Party.ACTIVE_SLOT_NUM).Take(1)); // サブは１スロットだけ

            _members.ForEach(x => _memberIDmap.Add(x.UnitID.Clone(), x));

            foreach (var character in this.GetAllUnits())
            {
                character.IsEnemy = IsEnemy;
            }
            // Runs last, so units placed in the reserve can immediately fill empty or dead active
            // slots.
            TryFillVacantSlots();
        }

        /// <summary>
        /// パーティ内部リスト数
        /// </summary>
        public int MemberNum => _members.Count;

        #endregion

        #region indexer

        /// <summary>
        /// A null index means an empty slot and yields null.
        /// </summary>
        private CharacterUnit FindByInternalIndex(int? internalIndex)
        {
            if (!internalIndex.HasValue) return null;
            return _members[internalIndex.Value];
        }

        /// <summary>
        /// パーティインターフェイスインデックサ
        /// BattleUnitIDを引数に、パーティメンバーから特定のユニットを返す。
        /// </summary>
        public CharacterUnit this[UnitID unitID] => _memberIDmap[unitID];

        /// <summary>
        /// スロットID0, 1, 2, 3, 4が戦闘スロット、5がサブスロットで、それぞれの戦闘スロットにいるBattleUnit参照を返す。
        /// 空きスロットにアクセスするとnullを返す。
        /// </summary>
        public CharacterUnit this[int index]
        {
            get
            {
                // Indices below 5 read the active slots; others are shifted into the reserve list.
                // Index 5 reads reserve entry 0, and index 6 reads entry 1, which is beyond the
                // list, so it returns null.
                if (index < Party.ACTIVE_SLOT_NUM)
                {
                    if (_activeSlots.Count <= index)
                    {
                        return null;
                    }
                    if (_activeSlots[index] == null)
                    {
                        return null;
                    }
                    return FindByInternalIndex(_activeSlots[index]);
                }
                var reserveIndex = index - Party.ACTIVE_SLOT_NUM;
                if (_reserveSlots.Count <= reserveIndex)
                {
                    return null;
                }
                if (_reserveSlots[reserveIndex] == null)
                {
                    return null;
                }
                return FindByInternalIndex(_reserveSlots[reserveIndex]);
            }
            // Stores the unit's position in _members, or null. The target slot must already exist
            // in its list, because List indexers do not grow the list.
            private set
            {
                int? i;
                if (value == null)
                {
                    i = null;
                }
                else
                {
                    i = _members.IndexOf(value);
                }

                if (index < Party.ACTIVE_SLOT_NUM)
                {
                    _activeSlots[index] = i;
                }
                else
                {
                    _reserveSlots[index - Party.ACTIVE_SLOT_NUM] = i;
                }
            }
        }

        #endregion

        #region IEnumerable

        public IEnumerable<CharacterUnit> GetAllUnits() => _members;

        #endregion

        #region アクセサ

        public CharacterUnit Leader
        {
            get
            {
                // The first member in the internal list, which is the first non-null unit given to
                // ResetMembers. It is not necessarily the unit in slot 0, and an empty party
                // throws.
                var charaUnit = _members[0];
                return charaUnit;
            }
        }

        /// <summary>
        /// Maps a unit to its internal index and then to a slot position. For example, with
        /// _members [A, B, C] and active slots [2, 0], A has internal index 0 and sits at slot 1. A
        /// unit in the reserve gets 5 plus its reserve position. Non-members and unslotted members
        /// return -1.
        /// </summary>
        public int IndexOfCharacterUnit(CharacterUnit unit)
        {
            var i = _members.IndexOf(unit);
            var ai = _activeSlots.IndexOf(i);
            if (ai >= 0)
            {
                return ai;
            }

            var ri = _reserveSlots.IndexOf(i);
            if (ri >= 0)
            {
                return ri + Party.ACTIVE_SLOT_NUM;
            }

            return -1;
        }

        /// <summary>
        /// This includes reserve members, not only active ones.
        /// </summary>
        public IEnumerable<CharacterUnit> AliveUnits => _members.Where(x => x.Exists);

        /// <summary>
        /// Dead units still sitting in active slots are included; ActiveUnits removes them.
        /// </summary>
        public IEnumerable<CharacterUnit> DeployedUnits => _activeSlots.Where(x => x.HasValue).Select(x => _members[x.Value]);
        public IEnumerable<CharacterUnit> NonDeployedUnits => _reserveSlots.Where(x => x.HasValue).Select(x => _members[x.Value]);

        /// <summary>
        /// 現在戦闘に参加しているユニットを列挙する。
        /// </summary>
        public IEnumerable<CharacterUnit> ActiveUnits => DeployedUnits.Where(x => x.Exists);

        /// <summary>
        /// 交代可能なユニットを列挙する。
        /// </summary>
        public IEnumerable<CharacterUnit> ExchangeableUnits => this.NonDeployedUnits.Where(x => x.Exists);
        
        public IEnumerable<CharacterUnit> DeadUnits => _members.Where(x => !x.Exists);

        [Obsolete("ActiveUnitsを使う")]
        public List<CharacterUnit> TargetableCharacterUnits => this.ActiveUnits.ToList();

        public bool IsMember(UnitID unitID) => _memberIDmap.ContainsKey(unitID);

        /// <summary>
        /// True for any unit occupying an active slot, alive or dead.
        /// </summary>
        public bool IsDeployied(CharacterUnit unit)
        {
            var i = _members.IndexOf(unit);
            var ai = _activeSlots.IndexOf(i);
            return ai >= 0;
        }

        /// <summary>
        /// True while at least one member exists, including reserve members.
        /// </summary>
        public bool Exists => this.GetAllUnits().Count(unit => unit.Exists) != 0;

        /// <summary>
        /// Each unit's HP is truncated to int before summing, whereas MaxHP is rounded up per unit.
        /// </summary>
        public int TotalHP => this.GetAllUnits().Sum(unit => (int)unit.Status.HP);

        public int TotalMaxHP => this.GetAllUnits().Sum(unit => Mathf.CeilToInt(unit.Status.MaxHP));

        public float TotalAttack => this.GetAllUnits().Sum(unit => unit.Status.Attack.Value);
        #endregion

        #region スロット探索

        /// <summary>
        /// 交代が必要かどうかを判定する。
        /// </summary>
        public bool ShouldExchangeSlot
        {
            // The result is false when all five active slots hold living units. Otherwise it is
            // true when a living reserve unit exists. For example, four living active units and
            // one living reserve unit give true.
            get
            {
                var deployedCount = this.ActiveUnits.Count();
                if (deployedCount == ACTIVE_SLOT_NUM)
                {
                    return false;
                }

                return this.ExchangeableUnits.Any();
            }
        }

        /// <summary>
        /// より前にある枠で権限があるキャラをより前の枠に繰り上げる
        /// </summary>
        public void TryFillVacantSlots()
        {
            // The pre-decrement from 5 caps the loop at four exchanges.
            var max = ACTIVE_SLOT_NUM;

            // 無限ループ（バグ）対策
            while (--max > 0)
            {
                var vacantSlotIndex = this.FindFirstVacantSlotIndex();
                // 空いてるスロットがなければやめる
                if (vacantSlotIndex < 0) break;

                var replacement = this.ExchangeableUnits.FirstOrDefault();
                // 代わりのユニットがなければやめる
                if (replacement == null) break;

                // 交換
                ExchangeSlot(vacantSlotIndex, replacement);
            }
        }

        /// <summary>
        /// パーティメンバー配置を非破壊的に（それぞれのキャラが参加するかどうかの権限を書き換えることなく）、最初に空いている戦闘スロットを探す。
        /// </summary>
        public int FindFirstVacantSlotIndex()
        {
            // A slot counts as vacant when it is empty or its occupant no longer exists; the
            // result is -1 when none is vacant.
            return _activeSlots.FindIndex(x => x == null || !_members[x.Value].Exists);
        }

        /// <summary>
        /// Swaps the occupants of two slots. For example, if slot 2 holds dead C and reserve slot 5
        /// holds D, D moves to slot 2 and C moves to slot 5. An empty slot swaps in as null.
        /// </summary>
        void ExchangeSlot(int slotIndex, CharacterUnit newUnit)
        {
            var newUnitIndex = IndexOfCharacterUnit(newUnit);
            if (newUnitIndex == slotIndex)
            {
                return;
            }

            var displacedUnit = this[slotIndex];
            this[slotIndex] = newUnit;
            this[newUnitIndex] = displacedUnit;

            // This is null only during construction, which also means PersistentStates is not
            // assigned yet.
            if (_autoSkillNotInvokedUnits == null)
            {
                return;
            }

            // 交換したユニットの発動可能なオートスキルを発動
            this.InvokeAutoSkills();
            // 相性状態発動対応
            this.ApplyPartyPersistentStates(newUnit);
        }

        public void ApplyPartyPersistentStates(CharacterUnit unit)
        {
            this.PersistentStates.ApplyWhenNotYetApplied(unit);
        }

        public void ResetOnUnitDeath(CharacterUnit characterUnit)
        {
            this.PersistentStates.DeleteForDeadUnit(characterUnit);
        }
        #endregion
    }
}
