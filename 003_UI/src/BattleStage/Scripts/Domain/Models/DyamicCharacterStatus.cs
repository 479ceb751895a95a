/*
 * Holds a battle unit's live status: its level, an HP value with reservations, fifteen
 * ParameterBase stats, and the persistent states applied to the unit. It is built from an
 * ICharacterStatus snapshot, can be cloned, and turns back into a PlainCharacterStatus snapshot
 * through an implicit operator. DoForActionEnd commits pending HP reservations and drops temporal
 * modifiers from every stat. Both filling constructors register the stat objects with one
 * CompositeDisposable, so Dispose releases them together.
 */
using System;
using System.Linq;
using BattleStage.Scripts.Domain.BattleUnit.Skill;
using BattleStage.Scripts.Domain.Models.Skill;
using BattleStage.Scripts.Domain.Models.Status;
using BattleStage.Scripts.Hookable;
using UniRx;
using UnityEngine;
using Vexe.Runtime.Types;

namespace BattleStage.Scripts.Domain.Models
{
    public class DyamicCharacterStatus : IDisposable
    {
        private int _level;
        /// <summary>
        /// HP is the only stat not registered with _disposable, so Dispose does not reach it; its
        /// upper limit is what MaxHP returns.
        /// </summary>
        private ConsumableParameter _hp;
        [Show, Whitespace(Left = -15f)]
        private ParameterBase _attack;
        [Show, Whitespace(Left = -15f)]
        private ParameterBase _defence;
        [Show, Whitespace(Left = -15f)]
        private ParameterBase _agility;
        [Show, Whitespace(Left = -15f)]
        private ParameterBase _hate;
        [Show, Whitespace(Left = -15f)]
        private ParameterBase _badStateAffectRate;
        [Show, Whitespace(Left = -15f)]
        private ParameterBase _badStateResistRate;
        [Show, Whitespace(Left = -15f)]
        private ParameterBase _evadeRate;
        [Show, Whitespace(Left = -15f)]
        private ParameterBase _blockRate;
        [Show, Whitespace(Left = -15f)]
        private ParameterBase _criticalAttackRate;
        [Show, Whitespace(Left = -15f)]
        private ParameterBase _criticalDamageMultipleRate;
        [Show, Whitespace(Left = -15f)]
        private ParameterBase _additionalAttackRate;
        [Show, Whitespace(Left = -15f)]
        private ParameterBase _suddenAttackRate;
        [Show, Whitespace(Left = -15f)]
        private ParameterBase _counterAttackRate;
        [Show, Whitespace(Left = -15f)]
        private ParameterBase _changeAttackRatio;
        [Show, Whitespace(Left = -15f)]
        private ParameterBase _changeDefenceRatio;

        /// <summary>
        /// Handed out as-is by OnChangeStatusAsObservable, so subscribers see whatever is pushed
        /// into this subject.
        /// </summary>
        private Subject<PersistentStateCollection> _onChangeStatusSubject = new Subject<PersistentStateCollection>();
        
        /// <summary>
        /// Starts empty for every instance, clones included, because neither filling constructor
        /// copies it; the PersistentStateCollection property can replace it.
        /// </summary>
        private PersistentStateCollection _persistentStateCollection = new PersistentStateCollection();

        /// <summary>スタッグ中確認</summary>
        public Hookable<bool> IsInactivity = new Hookable<bool>(() => false);

        /// <summary>行動開始時に選択したアクティブスキルの状態</summary>
        public SelectActiveSkillState SelectActiveSkillState = new SelectActiveSkillState();

        /// <summary>
        /// Owns the ParameterBase stats added with AddTo in both filling constructors; its disposed
        /// flag also backs IsDisposed.
        /// </summary>
        private CompositeDisposable _disposable = new CompositeDisposable();
        
        /// <summary>
        /// Leaves every stat field null, so members such as DoForActionEnd need an instance made by
        /// one of the other two constructors.
        /// </summary>
        public DyamicCharacterStatus()
        {
        }

        /// <summary>
        /// Clones each ParameterBase of source and registers the clone with this instance's own
        /// _disposable rather than the source's; HP is cloned but not registered. Persistent
        /// states, IsInactivity and SelectActiveSkillState are not copied, so the copy gets fresh
        /// ones from the field initializers.
        /// </summary>
        private DyamicCharacterStatus(DyamicCharacterStatus source)
        {
            _level = source.Level;
            _hp = source._hp.Clone();
            _attack = source.Attack.Clone().AddTo(_disposable);
            _defence =source.Defence.Clone().AddTo(_disposable);
            _hate = source.Hate.Clone().AddTo(_disposable);
            _blockRate = source.BlockRate.Clone().AddTo(_disposable);
            _criticalAttackRate = source.CriticalAttackRate.Clone().AddTo(_disposable);
            _criticalDamageMultipleRate = source.CriticalDamageMultipleRate.Clone().AddTo(_disposable);
            _additionalAttackRate = source.AdditionalAttackRate.Clone().AddTo(_disposable);
            _suddenAttackRate = source.SuddenAttackRate.Clone().AddTo(_disposable);
            _counterAttackRate = source.CounterAttackRate.Clone().AddTo(_disposable);
            _agility = source.Agility.Clone().AddTo(_disposable);
            _badStateAffectRate = source.BadStateAffectRate.Clone().AddTo(_disposable);
            _badStateResistRate = source.BadStateResistRate.Clone().AddTo(_disposable);
            _evadeRate = source.EvadeRate.Clone().AddTo(_disposable);
            _changeAttackRatio = source.ChangeAttackRatio.Clone().AddTo(_disposable);
            _changeDefenceRatio = source.ChangeDefenceRatio.Clone().AddTo(_disposable);
        }

        /// <summary>
        /// Wraps each base value of the snapshot in a new ParameterBase registered for disposal; HP
        /// becomes a ConsumableParameter built from source.HP and 0.
        /// </summary>
        public DyamicCharacterStatus(ICharacterStatus source)
        {
            _level = source.Level;
            _hp = new ConsumableParameter(source.HP, 0);
            _attack = new ParameterBase(source.Attack).AddTo(_disposable);
            _defence = new ParameterBase(source.Defence).AddTo(_disposable);
            _hate = new ParameterBase(source.Hate).AddTo(_disposable);
            _blockRate = new ParameterBase(source.BlockRate).AddTo(_disposable);
            _criticalAttackRate = new ParameterBase(source.CriticalAttackRate).AddTo(_disposable);
            _criticalDamageMultipleRate = new ParameterBase(source.CriticalDamageMultipleRate).AddTo(_disposable);
            _additionalAttackRate = new ParameterBase(source.AdditionalAttackRate).AddTo(_disposable);
            _suddenAttackRate = new ParameterBase(source.SuddenAttackRate).AddTo(_disposable);
            _counterAttackRate = new ParameterBase(source.CounterAttackRate).AddTo(_disposable);
            _agility = new ParameterBase(source.Agility).AddTo(_disposable);
            _badStateAffectRate = new ParameterBase(source.BadStateAffectRate).AddTo(_disposable);
            _badStateResistRate = new ParameterBase(source.BadStateResistRate).AddTo(_disposable);
            _evadeRate = new ParameterBase(source.EvadeRate).AddTo(_disposable);
            // The two ratio stats are not read from the source: both start from 0f with fixed
            // extra arguments, (-1f, 100f) and (-100f, 1f). They are also left out of the
            // PlainCharacterStatus conversion, so a round trip through ToIcCharacterStatus and
            // this constructor resets them to these values.
            _changeAttackRatio = new ParameterBase(0f,   -1f, 100f).AddTo(_disposable);
            _changeDefenceRatio = new ParameterBase(0f, -100f,  1f).AddTo(_disposable);
        }

        /// <summary>
        /// Commits HP reservations first, then clears temporal modifiers on all fifteen
        /// ParameterBase stats; a modifier added as temporal is therefore gone after the next call.
        /// </summary>
        public void DoForActionEnd()
        {
            _hp.CommitAllReservations();

            _attack.ClearTemporalModifiers();
            _defence.ClearTemporalModifiers();
            _hate.ClearTemporalModifiers();
            _blockRate.ClearTemporalModifiers();
            _criticalAttackRate.ClearTemporalModifiers();
            _criticalDamageMultipleRate.ClearTemporalModifiers();
            _additionalAttackRate.ClearTemporalModifiers();
            _suddenAttackRate.ClearTemporalModifiers();
            _counterAttackRate.ClearTemporalModifiers();
            _agility.ClearTemporalModifiers();
            _badStateAffectRate.ClearTemporalModifiers();
            _badStateResistRate.ClearTemporalModifiers();
            _evadeRate.ClearTemporalModifiers();
            _changeAttackRatio.ClearTemporalModifiers();
            _changeDefenceRatio.ClearTemporalModifiers();
        }
        [Show, Whitespace(Left = -15f)]
        public int Level => _level;
        [Show, Whitespace(Left = -15f)]
        public ConsumableParameter HP => _hp;
        /// <summary>
        /// Not a separate stat: each read returns _hp.UpperLimit.
        /// </summary>
        [Show, Whitespace(Left = -15f)]
        public ParameterBase MaxHP => _hp.UpperLimit;
        public ParameterBase Attack => _attack;
        public ParameterBase Defence => _defence;
        public ParameterBase Agility => _agility;
        public ParameterBase Hate => _hate;
        public ParameterBase BadStateAffectRate => _badStateAffectRate;
        public ParameterBase BadStateResistRate => _badStateResistRate;
        public ParameterBase EvadeRate => _evadeRate;
        public ParameterBase BlockRate => _blockRate;
        public ParameterBase CriticalAttackRate => _criticalAttackRate;
        public ParameterBase CriticalDamageMultipleRate => _criticalDamageMultipleRate;
        public ParameterBase AdditionalAttackRate => _additionalAttackRate;
        public ParameterBase SuddenAttackRate => _suddenAttackRate;
        public ParameterBase CounterAttackRate => _counterAttackRate;
        public ParameterBase ChangeAttackRatio => _changeAttackRatio;
        public ParameterBase ChangeDefenceRatio => _changeDefenceRatio;
        [Show, Whitespace(Left = -15f)]
        public PersistentStateCollection PersistentStateCollection
        {
            get => _persistentStateCollection;
            // Setting a new collection redirects FindByBehaviourID and IsDebuffStatus to it; the
            // old one is neither copied nor disposed here.
            set => _persistentStateCollection = value;
        }

        #region スキル効果検索
        /// <summary>
        /// Returns the first state, in GetEffectList order, whose effect set holds a behaviour with
        /// the given ID; states without an effect set are skipped, and null comes back when none
        /// match.
        /// </summary>
        public IPersistentState FindByBehaviourID(SkillBehaviourID id)
        {
            IPersistentState state = PersistentStateCollection.GetEffectList()
                .Where(s => s.EffectSet != null)
                .Where(s => s.EffectSet.Behaviours.Any(behaviour => behaviour.ID == id))
                .FirstOrDefault();
            return state;
        }
        #endregion
        
        /// <summary>
        /// Returns the subject itself typed as an observable, so every caller subscribes to the
        /// same stream.
        /// </summary>
        public UniRx.IObservable<PersistentStateCollection> OnChangeStatusAsObservable()
        {
            return _onChangeStatusSubject;
        }

        /// <summary>
        /// デバフ状態かどうか判定
        /// </summary>
        /// <returns></returns>
        public bool IsDebuffStatus()
        {
            // Only unexpired states count: one expired bad state plus one live state of another
            // category gives false.
            return _persistentStateCollection.HasAny(x => x.IsNotExpired && x.Category.IsBadState());
        }

        /// <summary>
        /// Goes through the implicit conversion below, so the result is a new snapshot that carries
        /// neither the two ratio stats nor the persistent states.
        /// </summary>
        public ICharacterStatus ToIcCharacterStatus()
        {
            return (PlainCharacterStatus)this;
        }

        public DyamicCharacterStatus Clone()
        {
            // Uses the private copy constructor; see its notes on what is not copied.
            return new DyamicCharacterStatus(this);
        }
        
        /// <summary>
        /// Builds a new PlainCharacterStatus and assigns each stat to the property of the same
        /// name; ChangeAttackRatio and ChangeDefenceRatio have no counterpart here.
        /// </summary>
        public static implicit operator PlainCharacterStatus(DyamicCharacterStatus from)
        {
            return new PlainCharacterStatus()
            {
                Level = from.Level,
                HP = from.HP,
                Attack = from.Attack,
                Defence = from.Defence,
                Agility = from.Agility,
                BlockRate = from.BlockRate,
                CriticalAttackRate = from.CriticalAttackRate,
                AdditionalAttackRate = from.AdditionalAttackRate,
                SuddenAttackRate = from.SuddenAttackRate,
                CounterAttackRate = from.CounterAttackRate,
                CriticalDamageMultipleRate = from.CriticalDamageMultipleRate,
                Hate = from.Hate,
                BadStateAffectRate = from.BadStateAffectRate,
                EvadeRate = from.EvadeRate,
                BadStateResistRate = from.BadStateResistRate
            };
        }

        public void Dispose()
        {
            // A second call returns early; IsDisposed is already true after the first.
            if (_disposable.IsDisposed)
            {
                return;
            }
            _disposable.Dispose();
        }

        public bool IsDisposed => _disposable.IsDisposed;
    }
}
