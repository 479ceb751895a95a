/*
 * Holds one effect set of a skill: its target selector, its behaviours (each made of parts and a
 * trigger handler factory) and an optional persistent state with expirators. When a state starts,
 * OnBeginState first lets every behaviour's parts react. It then either runs the behaviour at once
 * for on-use triggers or attaches a trigger handler to the state, and finally starts the
 * expirators. OnBeforeStateEnd follows the same order: parts first, then expirators. Expired asks
 * the expirators whether a state is over, and the Find helpers search parts and expirators by
 * type.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using BattleStage.Scripts.Domain.BattleUnits.Skill.Atuo;
using BattleStage.Scripts.Domain.Models;
using BattleStage.Scripts.Domain.Models.Events;
using BattleStage.Scripts.Domain.Models.Selector;
using BattleStage.Scripts.Domain.Models.Skill.Behaviours;
using BattleStage.Scripts.Domain.Models.Skill.Expirators;
using BattleStage.Scripts.Domain.Models.Skill.TriggerHandlers;
using BattleStage.Scripts.Domain.Models.Status;
using BattleStage.Scripts.Effect.ExtraState;
using BattleStage.Scripts.Utils;
using Vexe.Runtime.Extensions;
using Vexe.Runtime.Types;

namespace BattleStage.Scripts.Domain.Models.Skill
{
    [DebuggerDisplay("{ID.Value}, instance#{InstanceID.Value}")]
    public class SkillEffectSet : ISkillEffectSet, IDebugDescriptable
    {
        /// <summary>
        /// Shared sentinel selector that is compared by reference, here in
        /// HasOverrideTargetSelector and in SkillInvoker, so an effect set built without its own
        /// selector takes the skill's main targets.
        /// </summary>
        [Hide] public static readonly TargetSelector Inherit = new TargetSelector(null, new List<ITargetFilter>(), "Inherit");
        public const double PRIORITY_UNKNWON = Double.NaN;
        private readonly BattleStage.Scripts.Utils.WeakReference<SkillMaster> _skillMaster;
        
        /// <summary>
        /// Each construction draws a new instance ID, so two sets with the same ID still get
        /// separate target lists in SkillInvoker, which keys them by this value.
        /// </summary>
        private readonly EffectSetInstanceID _instanceId = EffectSetInstanceID.New();
        [Show] private double _triggerPriority;

        public SkillEffectSet(
            EffectSetID id,
            SkillMaster master,
            Category category,
            IEnumerable<string> tags,
            ActivateEffectSetting extraEffect,
            IEnumerable<ISkillBehaviour> behaviours,
            float accuracy,
            double priority,
            bool isDelay,
            TargetSelector selector = null,
            MasterPersistentState state = null,
            string description = null)
        {
            ID = id;
            _skillMaster = new BattleStage.Scripts.Utils.WeakReference<SkillMaster>(master);
            Category = category;
            CategoryTags = new StringTagCollection(tags);
            ExtraEffectSetting = extraEffect;
            AccuracyRate = accuracy;
            _triggerPriority = priority;
            // Copies the passed sequence into a new list, so later changes to the caller's
            // collection do not affect this set.
            Behaviours = new List<ISkillBehaviour>(behaviours);
            // A null selector becomes Inherit, which is why HasOverrideTargetSelector is false for
            // sets built without one.
            TargetSelector = selector ?? Inherit;
            PersistentState = state;
            IsDelay = isDelay;
        }

        [Show]
        public EffectSetInstanceID InstanceID => _instanceId;

        public SkillMaster SkillMaster => _skillMaster.GetTarget();

        [Show]
        public IEnumerable<ISkillBehaviour> Behaviours { get; }

        [Show] public ActivateEffectSetting ExtraEffectSetting { get; }
        [Show] public MasterPersistentState PersistentState { get; }
        [Show] public TargetSelector TargetSelector { get; }

        [Hide] public bool HasOverrideTargetSelector => TargetSelector != Inherit;
        [Show] public EffectSetID ID { get; }
        [Show] public Category Category { get; }
        [Show, Paragraph] public StringTagCollection CategoryTags { get; }
        [Show] public float AccuracyRate { get; }
        /// <summary>
        /// Exposes the stored double boxed as IComparable, so callers compare priorities without
        /// knowing the numeric type.
        /// </summary>
        [Hide] public IComparable TriggerPriority => _triggerPriority;

        [Show] public bool IsDelay { get; }

        public T FindFirstPart<T>() where T : ISkillBehaviourPart
        {
            // Flattens the parts of all behaviours in behaviour order and returns the first one of
            // type T, or default when none matches.
            return (T)Behaviours
                .SelectMany((behaviour) => behaviour.Parts)
                .FirstOrDefault((part) => part is T);
        }
        
        /// <summary>
        /// The filter only sees parts already known to be of type T, and the first one it accepts
        /// is returned.
        /// </summary>
        public T FindFirstPart<T>(Func<T, bool> filter) where T : ISkillBehaviourPart
        {
            return Behaviours
                .SelectMany((behaviour) => behaviour.Parts)
                .Where((part) => part is T)
                .Cast<T>()
                .FirstOrDefault((part) => filter(part));
        }
        
        public T FindFirstExpirator<T>() where T : IPersistentStateExpirator
        {
            // With no persistent state there are no expirators, so the search yields default.
            if (PersistentState == null)
            {
                return default(T);
            }

            return (T)PersistentState.Expirators.FirstOrDefault((x) => x is T);
        }
        
        public T FindFirstExpirator<T>(Func<T, bool> filter) where T : IPersistentStateExpirator
        {
            if (PersistentState == null)
            {
                return default(T);
            }

            return PersistentState.Expirators
                .Where((part) => part is T)
                .Cast<T>()
                .FirstOrDefault((part) => filter(part));
        }

        public IEnumerable<ISkillBehaviour> GetBehavioursUnderTrigger<T>() where T : ISkillTriggerHandlerFactory
        {
            // Matches on the runtime type of each behaviour's trigger handler factory, so a
            // subclass of T also matches.
            return Behaviours.Where((x) => x.TriggerHandlerFactory is T);
        }

        public void OnBeginState(SkillProcessData processData, CharacterUnit target, IPersistentState state)
        {
            Behaviours.Foreach((behaviour) =>
            {
                // Parts are notified before any handler is created, so their setup is in place
                // when the behaviour can first fire.
                behaviour.Parts.Foreach((part) => part.OnBeginState(behaviour, target, state, processData));
                // The cast requires each behaviour to be a concrete SkillBehaviour, otherwise an
                // InvalidCastException is thrown.
                var processor = new SkillBehaviourProcessor(target, state, this, ((SkillBehaviour) behaviour));
                
                //OnUseの場合、ここで登録すると発動済みになるタイミングが生じてしまうのですぐ処理してしまう
                if (behaviour.TriggerHandlerFactory is Factory_OnUseHandler)
                {
                    // The behaviour is processed right away with a dummy on-use event, and the
                    // return skips attaching a handler for it.
                    processor.TestAndProcess(DummyEvent_OnUse.ActiveSkill, processData);
                    return;
                }
                //通常の処理
                var handler = behaviour.TriggerHandlerFactory.NewHandler(processor);
                // Every other trigger gets a handler attached to the state, so the behaviour
                // reacts to later events for as long as the state lives.
                state.Attach(handler);
            });

            if (PersistentState == null)
            {
                //常時効果ではないので処理を中断
                return;
            }
            
            //効果解除リスナーの適用
            PersistentState.Expirators.ForEach((expirator) =>
            {
                // Expirators start only after all behaviours have been set up.
                expirator.OnBeginState(target, state, processData);
            });
        }

        public void OnBeforeStateEnd(
            CharacterUnit target,
            IPersistentState state,
            StateEndReason reason,
            ISkillEffectSet trigger = null)
        {
            Behaviours.Foreach((behaviour) =>
            {
                // Parts hear about the end first, with the reason and the optional effect set that
                // caused it.
                behaviour.Parts.Foreach((part) => part.OnBeforeStateEnd(behaviour, target, state, reason, trigger));
            });

            if (PersistentState == null)
            {
                //常時効果ではないので処理を中断
                return;
            }

            PersistentState.Expirators.Foreach((expirator) =>
            {
                expirator.OnBeforeStateEnd(target, state, reason, trigger);
            });
        }

        public bool Expired(PersistentState persistentState)
        {
            if (persistentState == null)
            {
                // A missing state counts as already expired.
                return true;
            }
            
            // The state is over as soon as any one expirator reports it; for example, with a
            // turn-count expirator that returns false and a removal expirator that returns true,
            // the result is true.
            return PersistentState
                .Expirators
                .Any((x) => x.Expired(persistentState));
        }

        public string DebugDescription => this.ToString();
    }
}
