/*
 * Models one battle participant: it wraps a live status, its skills and drop group, and turns HP
 * changes into alive/dead transitions. Damage, Heal, Revive (with nonzero HP) and Dead all work by
 * adding an HP variation. The constructor subscribes OnHPChanged to HP modifier additions.
 * OnHPChanged compares the previous alive flag with the event, consults the
 * SetExistFlag/UnsetExistFlag hooks, fires Event_UnitHPChange and then runs OnDead or OnRevived.
 * Hookable fields let other code decide whether damage, healing or state changes apply. One
 * CompositeDisposable owns the subscriptions, Status and anything attached, and Dispose releases
 * them together.
 */
using System.Diagnostics;
using System.Linq;
using BattleStage.Scripts.Controller;
using BattleStage.Scripts.Debug;
using BattleStage.Scripts.Domain.Item;
using BattleStage.Scripts.Domain.Models;
using BattleStage.Scripts.Domain.Models.Core;
using BattleStage.Scripts.Domain.Models.Events;
using BattleStage.Scripts.Domain.Models.Skill;
using BattleStage.Scripts.Domain.Models.Status;
using BattleStage.Scripts.Domain.Models.Timeline;
using BattleStage.Scripts.Hookable;
using Program.Scripts.Domains.Battle;
using UniRx;
using UnityEngine;
using Vexe.Runtime.Extensions;
using Vexe.Runtime.Types;

namespace BattleStage.Scripts.Domain.Models
{
    // The namespace Domain.BattleUnit hides the BattleUnit component class here.
    using BattleUnit = BattleStage.Scripts.Controller.BattleUnit;
    /// <summary>
    /// The debugger shows each unit through GetDebuggerDisplayString: name, side, level and
    /// current/max HP.
    /// </summary>
    [DebuggerDisplay("{GetDebuggerDisplayString()}")]
    public class CharacterUnit : System.IDisposable
    {
        // HPのみを対象とした暫定的Dummyクラス
        [System.Obsolete]
        public class StatusDummy
        {
            readonly DyamicCharacterStatus Status;

            internal StatusDummy(DyamicCharacterStatus status)
            {
                Status = status;
            }

            /// <summary>
            /// Reads through the live status on each access, so it reports the current HP upper
            /// limit rather than a value fixed at creation.
            /// </summary>
            [System.Obsolete("InitilalSate.HP -> Status.HP.UpperLimit")]
            public float HP => Status.HP.UpperLimit;
        }

        [Whitespace(0, Left = -10f)]
        public readonly UnitID UnitID;

        /// <summary>
        /// Created lazily by InitialStatus on first access and reused afterwards.
        /// </summary>
        StatusDummy _statusDummy;

        /// <summary>
        /// Alive flag; assigned only in the constructor, OnHPChanged and the zero-HP branch of
        /// Revive, and read through Exists.
        /// </summary>
        bool _exist;

        /// <summary>
        /// Owns the agility and HP subscriptions, Status itself and anything passed to Attach.
        /// </summary>
        CompositeDisposable _disposable = new CompositeDisposable();

        public CharacterUnit(UnitID unitID,
                             CharacterMasterData master,
                             System.Collections.Generic.List<ISkillMaster> skills,
                             ICharacterStatus status,
                             DropGroup dropGroup
            )
        {
            UnitID       = unitID.Clone();

            MasterData   = master;
            CharacterSkills = new CharacterSkills(skills);
            Status       = new DyamicCharacterStatus(status);

            // Each persistent agility modifier change calls TimelineModel.RecalcOnAgilityChange
            // for this unit.
            var dispose = Status.Agility.PersitentModifireChangeObservable.Subscribe(NotifyAgilityChangedToTimelienModel);

            _disposable.Add(dispose);
            _disposable.Add(Status);

            DropGroup = dropGroup;

            // A unit created with HP of zero or less starts out dead, and OnDead does not run for
            // it.
            _exist = Status.HP > 0;

            // With these default hooks, a detected revival sets the alive flag to true and a
            // detected death sets it to false.
            SetExistFlag = new Hookable<ConsumableParameterValiationAddedEvent, bool>(_ => true);
            UnsetExistFlag = new Hookable<ConsumableParameterValiationAddedEvent, bool>(_ => false);

            // The defaults read Exists at call time, so a dead unit refuses both damage and
            // healing unless the hooks are replaced.
            CanGetDamage = new Hookable<ISkillBehaviour, bool>(x => Exists);
            CanHeal = new Hookable<ISkillBehaviour, bool>(x => Exists);

            // HP modifiers reported by Status.HP arrive at OnHPChanged, where existence
            // transitions are decided.
            _disposable.Add(Status.HP.ModifierAddedObservable.Subscribe(OnHPChanged));
            CanStateChange = new Hookable<ISkillEffectSet, bool>(CanStateChageDefault);

            // By default the resistance is the status's BadStateResistRate, read anew on each
            // call.
            _getBadStateResistance = new Hookable<SkillProcessData, float>(d => Status.BadStateResistRate);
        }

        [Show]
        [Whitespace(0, Left = -10f)]
        public CharacterMasterData MasterData { get; private set; }
        public DropGroup DropGroup { get; private set; }

        public StatusDummy InitialStatus
        {
            get
            {
                if (_statusDummy == null)
                {
                    _statusDummy = new StatusDummy(Status);
                }
                return _statusDummy;
            }
        }
        [Show]
        [Whitespace(0, Left = -10f)]
        public DyamicCharacterStatus Status { get; private set; }

        [Show]
        [Whitespace(0, Left = -10f)]
        public CharacterSkills CharacterSkills { get; private set; }

        /// <summary>
        /// The Conditional attribute keeps calls to this method only in editor builds; elsewhere
        /// the calls and their arguments are dropped.
        /// </summary>
        [Conditional("UNITY_EDITOR")]
        public void SetSkillController(CharacterSkills controller)
        {
            CharacterSkills = controller;
        }

        /// <summary>
        /// Current HP divided by the HP upper limit obtained through InitialStatus. For example, 30
        /// of 120 gives 0.25.
        /// </summary>
        public float RemainHpRate => Status.HP / InitialStatus.HP;

        public void AddEffect(IPersistentState persistentState)
        {
            Status.PersistentStateCollection.Add(this, persistentState);
        }

        public void DeleteBadEffects()
        {
            Status.PersistentStateCollection.DeleteBadEffects(this);
        }

        /// <summary>
        /// A removal with a trigger is recorded as Eliminated; without a trigger the reason is
        /// Unknown.
        /// </summary>
        public void DeleteStatusEffect(IPersistentState deleteStatus, ISkillEffectSet trigger)
        {
            if (trigger != null)
            {
                Status.PersistentStateCollection.Delete(this, deleteStatus, trigger, StateEndReason.Eliminated);
            }
            else
            {
                Status.PersistentStateCollection.Delete(this, deleteStatus, StateEndReason.Unknown);
            }
        }

        public bool CheckStatusChanged()
        {
            return Status.PersistentStateCollection.CheckStatusChanged(this);
        }

        public void UpdateStatusEffect()
        {
            Status.PersistentStateCollection.UpdateApply(this);
        }

        public void InitStatusEffect()
        {
            // Replaces the collection with a new, empty one.
            Status.PersistentStateCollection = new PersistentStateCollection();
        }

        void NotifyAgilityChangedToTimelienModel(OccasionID occasionID)
        {
            TimelineModel.Instance.RecalcOnAgilityChange(this);
        }

        /// <summary>
        /// Effect sets without a PersistentState always pass. An Immortal state applies even to a
        /// dead unit, and any other state applies only while the unit exists.
        /// </summary>
        bool CanStateChageDefault(ISkillEffectSet effectSet)
        {
            if (effectSet.PersistentState == null)
            {
                return true;
            }

            var immortal = effectSet.PersistentState != null && effectSet.PersistentState.Immortal;

            return immortal || Exists;
        }

        void OnHPChanged(ConsumableParameterValiationAddedEvent hpChangeEvent)
        {
            // If an HP event is still in progress when another arrives, the pending one is first
            // reported with the same alive flag on both sides.
            if (_processingEvent != null)
            {
                // 再帰的に呼び出されているようだ
                EventCenter.Fire(new Event_UnitHPChange(_processingEvent, _exist, _exist));
            }

            // Stamps the event with this unit and marks it as in progress, so a nested call can
            // detect it.
            hpChangeEvent.Target = this;
            _processingEvent = hpChangeEvent;

            // Captured before any hook runs, so Dead and Revive judge against the state before
            // this event.
            var prevExist = _exist;

            bool Dead()
            {
                return prevExist && hpChangeEvent.IsExhausted;
            }

            bool Revive()
            {
                return !prevExist && hpChangeEvent.IsRevived;
            }

            // For example, a living unit whose event reports IsExhausted calls UnsetExistFlag, and
            // with the default hook _exist becomes false.
            if (Dead())
            {
                _exist = UnsetExistFlag.Invoke(hpChangeEvent);
            }

            if (Revive())
            {
                _exist = SetExistFlag.Invoke(hpChangeEvent);
            }

            var currentExist = _exist;
            // Fired before OnDead/OnRevived, so listeners see the HP change ahead of the death or
            // revival notices.
            EventCenter.Fire(new Event_UnitHPChange(hpChangeEvent, prevExist, currentExist));

            _processingEvent = null;

            // If a hook refuses the transition or the event changes nothing, the method ends here
            // without death or revival handling.
            if (prevExist == currentExist)
            {
                return;
            }

            if (currentExist)
            {
                OnRevived();
            }
            else
            {
                OnDead();
            }
        }

        public bool Exists => _exist;

        ConsumableParameterValiationAddedEvent _processingEvent;

        /// <summary>
        /// Damage and Heal consult CanGetDamage and CanHeal respectively, and return false when
        /// these hooks say no.
        /// </summary>
        public readonly Hookable<ISkillBehaviour, bool> CanGetDamage;
        public readonly Hookable<ISkillBehaviour, bool> CanHeal;
        public readonly Hookable<ISkillEffectSet, bool> CanStateChange;
        /// <summary>
        /// These hooks set the new alive flag when a death or revival is detected; Revive's zero-HP
        /// path also uses SetExistFlag.
        /// </summary>
        public Hookable<ConsumableParameterValiationAddedEvent, bool> UnsetExistFlag;
        public Hookable<ConsumableParameterValiationAddedEvent, bool> SetExistFlag;

        readonly Hookable<SkillProcessData, float> _getBadStateResistance;

        public Hookable<SkillProcessData, float> BadStateResistRateHookable => _getBadStateResistance;

        /// <summary>
        /// Selects which party FellowParty and OpponentParty return.
        /// </summary>
        public bool IsEnemy { get; internal set; }

        /// <summary>
        /// When the hook refuses, neither HP nor statistics change. Otherwise the requested value
        /// is recorded as damage before it is subtracted from HP.
        /// </summary>
        public bool Damage(ISkillBehaviour behaviour, int value)
        {
            if (!CanGetDamage.Invoke(behaviour))
            {
                return false;
            }

            ModelRoot.Instance.Statistics.NotifyDamage(this, value);

            Status.HP.AddVariation(behaviour, -value);
            return true;
        }

        public bool Heal(ISkillBehaviour behaviour, int value)
        {
            if (!CanHeal.Invoke(behaviour))
            {
                return false;
            }

            Status.HP.AddVariation(behaviour, value);

            return true;
        }

        public bool FullDamage(ISkillBehaviour behaviour)
        {
            // Rounds current HP up so fractional HP is fully removed. For example, 12.3 HP becomes
            // 13 damage.
            return Damage(behaviour, Mathf.CeilToInt(Status.HP));
        }

        public bool FullHeal(ISkillBehaviour behaviour)
        {
            // Heals the rounded-up gap to MaxHP. For example, MaxHP 100 and HP 40.5 heal 60.
            return Heal(behaviour, Mathf.CeilToInt((float)Status.MaxHP - (float)Status.HP));
        }

        public void ReviveOnContinue()
        {
            // Before HP is restored, recast turns are reset and states marked for removal on
            // continue are cleared.
            CharacterSkills.ResetRecastTurns();
            Status.PersistentStateCollection.RemoveAllOnContinute(this);

            // The first behaviour of the first effect set of the full-revive skill is the source
            // of the HP change.
            var skillBehavior = Program.Scripts.Domains.Battle.SkillMasterFactory.FullReviveSkill.EffectSets.First().Behaviours
        .First();

            // Revives to MaxHP cast to int.
            Revive(skillBehavior, (int)Status.MaxHP);
        }

        public bool Revive(ISkillBehaviour behaviour, int newHP)
        {
            // Only a dead unit can be revived; a living one returns false and nothing changes.
            if (Exists)
            {
                return false;
            }

            // With newHP 0 no HP is added. A zero-variation event goes to SetExistFlag, and if
            // that hook returns true, OnRevived runs directly; no Event_UnitHPChange is fired on
            // this path.
            if (newHP == 0)
            {
                var hpChangeEvent = new ConsumableParameterValiationAddedEvent(
                    0,
                    0,
                    OccasionID.New(),
                    behaviour);

                _exist = SetExistFlag.Invoke(hpChangeEvent);
                if (!_exist)
                {
                    return false;
                }

                OnRevived();

                return true;
            }
            // Adds the gap between the target (at least 1) and the unadjusted HP. For example, a
            // target of 50 over 0 adds 50. The result is then read back from Exists, which this
            // branch does not set itself.
            int revieHp = Mathf.CeilToInt((float)(Mathf.Max(1, newHP) - Status.HP.NonAdjustedValue));
            Status.HP.AddVariation(behaviour, revieHp);

            return Exists;
        }

        /// <summary>
        /// Subtracts the rounded-up current HP; a unit that is already dead returns false.
        /// </summary>
        public bool Dead(ISkillBehaviour behaviour)
        {
            if (!Exists)
            {
                return false;
            }

            int value = Mathf.CeilToInt(Status.HP);
            Status.HP.AddVariation(behaviour, -value);

            return true;
        }

        /// <summary>
        /// Runs on each alive-to-dead transition: statistics, Event_UnitDied, party reset, removal
        /// of states cleared on death, timeline processing, and finally freezing recast turns.
        /// </summary>
        void OnDead()
        {
            ModelRoot.Instance.Statistics.NotifyDead(this);

            EventCenter.Fire(new Event_UnitDied(this));

            FellowParty.ResetOnUnitDeath(this);
            Status.PersistentStateCollection.RemoveAllOnDeath(this);

            TimelineModel.Instance.ProcessDeadUnit(this);

            SetFreezeSkillRecastTurns(true);
        }

        /// <summary>
        /// Counterpart of OnDead for revival: it announces the revival, reapplies party-wide
        /// states, redeploys the unit into the timeline and unfreezes recast turns.
        /// </summary>
        void OnRevived()
        {
            EventCenter.Fire(new Event_UnitRevived(this));

            FellowParty.ApplyPartyPersistentStates(this);
            TimelineModel.Instance.ProcessInWaveDeploy(this);

            SetFreezeSkillRecastTurns(false);
        }

        /// <summary>
        /// Only non-basic usable active skills are affected, so their recast freeze follows the
        /// unit's alive state.
        /// </summary>
        void SetFreezeSkillRecastTurns(bool isFreeze)
        {
            CharacterSkills.NonBasicUsableActiveSkills
                .Foreach(skill =>
                         {
                             skill.RecastTurnIsFreezed = isFreeze;
                         });
        }

        public void Attach(System.IDisposable disposable)
        {
            // After Dispose, an attached disposable is disposed at once instead of being kept.
            if (IsDisposed)
            {
                disposable.Dispose();
                return;
            }

            _disposable.Add(disposable);
        }

        public void Dispose()
        {
            // Repeat calls return here. Persistent states are disposed first, while Status, which
            // _disposable owns, is still undisposed.
            if (_disposable.IsDisposed)
            {
                return;
            }

            Status.PersistentStateCollection.Dispose(this);
            _disposable.Dispose();
        }

        public bool IsDisposed => _disposable.IsDisposed;

        /// <summary>
        /// The cast gives both branches of the conditional the common Party type.
        /// </summary>
        public Party OpponentParty =>
            IsEnemy
                ? ModelRoot.Instance.PlayerParty
                : (Party)ModelRoot.Instance.EnemyParty;

        public Party FellowParty =>
            IsEnemy
                ? ModelRoot.Instance.EnemyParty
                : (Party)ModelRoot.Instance.PlayerParty;

        public string GetDebuggerDisplayString()
        {
            // 敵 marks an enemy and 自 the player's side.
            var groupName = IsEnemy ? "敵" : "自";
            return $"{MasterData.Name} [{groupName}, Lv={Status.Level}, HP={Status.HP.Value}/{Status.MaxHP.Value}]";
        }

        /// <summary>
        /// 通常攻撃を
        /// </summary>
        public void NotifyCountOfUseBasicSkill()
        {
            // Each call is also forwarded to the fellow party.
            _useBasicSkillCount++;
            FellowParty.NotifyCountOfUseBasicSkill();
        }

        public void NotifyNotUsedBasicSkill()
        {
            // Resets the count to 0 and forwards the reset to the fellow party.
            _useBasicSkillCount = 0;
            FellowParty.NotifyNotUsedBasicSkill();
        }

        /// <summary>
        /// True once a basic skill has been counted since the last reset.
        /// </summary>
        public bool IsUsedBasicSkill => _useBasicSkillCount > 0;

        int _useBasicSkillCount;
    }

    public static class CharacterUnitExtensions
    {
        [System.Obsolete("リファクタ途中の一時凌ぎ、ビュー・モデル分離で使わなくて済むようにする")]
        public static PartyController MyPartyController(this CharacterUnit unit)
        {
            // Reads the scene's BattleController singleton and picks the party controller for the
            // unit's side.
            var controller = SingletonMonoBehaviour<BattleController>.Instance;

            return unit.IsEnemy ? controller.EnemyPartyController : controller.PlayerPartyController;
        }

        [System.Obsolete("リファクタ途中の一時凌ぎ、ビュー・モデル分離で使わなくて済むようにする")]
        public static BattleUnit ToBattleUnit(this CharacterUnit unit)
        {
            var par = MyPartyController(unit);
            // Indexes that party controller by UnitID to get the scene component for this unit.
            return par[unit.UnitID];
        }
    }
}
